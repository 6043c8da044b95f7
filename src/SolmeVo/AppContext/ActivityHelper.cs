/*
 * Static properties that hold state for the running app (a location, check list, check, photo,
 * date range and link IDs) that any code can set and read. Two static events let code announce
 * that a task or a person has been linked. Nothing here reads, checks or clears these values, so
 * each caller must set them before use and reset them itself.
 */
using System;
using MobileService.Interface.Check;
using MobileService.Interface.CheckList;

namespace SolmeVo.AppContext
{
	public class ActivityHelper
	{
		/// <summary>
		/// Starting each event with an empty delegate means it always has at least one handler, so
		/// the raise methods below can invoke it with no null check even when nothing has
		/// subscribed.
		/// </summary>
		public static event EventHandler TaakGekoppeldEvent = delegate {};
		public static event EventHandler PersoonGekoppeldEvent = delegate {};

		public static Type ViewToLoad { get; set; }

		public static bool OneTimeTasks { get; set; }
		public static bool NewOneTimeTask { get; set; }
		public static ListItemSev AttachOneTimeTaskTo { get; set; }
		public static MobileService.Interface.Location.Person AttachPersonToTask { get; set; }
		public static int AttachOneTimeTaskToListId { get; set; }
		public static bool PressedBackFromMeldingKoppelenTask { get; set; }
		public static int? LocationId { get; set; }

		public static MobileService.Interface.Location.Location Location { get; set; }
		public static CheckList CheckList { get; set; }
		public static MobileService.Interface.ListItemSev.ListItemSev ListItemSev { get; set; }
		public static Check Check { get; set; }
		public static Check OriginalCheck { get; set; }
		public static ReportCheck ReportCheck { get; set; }
		public static DateTime? StartDate { get; set; }
		public static DateTime? EndDate { get; set; }
		public static byte[] Foto { get; set; }
		public static Boolean FotoDeleteable { get; set; }

		public static int? LinkCheckId { get; set; }
		public static int? LinkCheckListId { get; set; }
		public static int? LinkLocationId { get; set; }

		/// <summary>
		/// Raises the event with a null sender because the class is static and has no instance to
		/// pass.
		/// </summary>
		public static void TaakGekoppeld()
		{
			TaakGekoppeldEvent(null, EventArgs.Empty);
		}

		public static void PersoonGekoppeld()
		{
			PersoonGekoppeldEvent(null, EventArgs.Empty);
		}
	}
}
