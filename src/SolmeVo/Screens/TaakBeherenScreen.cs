/*
 * Edits the deadline and the active flag of the task held in ActivityHelper.ListItemSev, which the
 * list screen sets before opening this one. The form is built from that shared item, and any
 * change in the form sets a dirty flag. The save button, or a confirmed back press, goes through
 * HandleSave to DoSave, which sends a ManageCheck request only when a value differs from the item.
 * On success the completion handler writes the form values into the shared item and closes the
 * screen without the unsaved-changes prompt.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using SolmeVo.AppContext;
using SolmeVo.Helper.DataTable;
using MobileService.Interface.Check;

namespace SolmeVo.Screens
{
	[Activity (Label = "Taak beheren", Theme = "@style/customTheme")]			
	public class TaakBeherenScreen : BaseActivity
	{
		private List<BasicTableViewItemGroup> _tableItems;
		/// <summary>
		/// Set by the form's DataChanged event and never cleared; OnBackPressed uses it to decide
		/// whether to ask about unsaved changes.
		/// </summary>
		private bool _dirty;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			CreateTableItems ();

			var titleText = Window.FindViewById<TextView>(Resource.Id.topbar_title);
			titleText.Text = Title;

			var leftButton = Window.FindViewById<Button>(Resource.Id.btn_left);
			leftButton.Text = Resources.GetString(Resource.String.backButton);
			leftButton.Visibility = ViewStates.Gone;

			var rightButton = Window.FindViewById<Button>(Resource.Id.btn_right);
			rightButton.Text = Resources.GetString(Resource.String.save);
			rightButton.Visibility = ViewStates.Visible;
			rightButton.Click += HandleSave;
		}

		private void CreateTableItems()
		{
			_tableItems = new List<BasicTableViewItemGroup>();

			var taskGroup = new BasicTableViewItemGroup () {
				Name = ActivityHelper.ListItemSev.Description,
			};			
			// The deadline row must stay first and the switch second, because HandleSave and the
			// completion handler read them as items 0 and 1 of group 0.
			taskGroup.Items.Add (new BasicTableViewItem () { 
				Name = Resources.GetString(Resource.String.deadline),
				Date = ActivityHelper.ListItemSev.EndDate,
				Type = BasicTableViewItem.BasicTableCellType.Date,
			});
			taskGroup.Items.Add (new BasicTableViewItem () { 
				Name = Resources.GetString(Resource.String.active), 
				Bool = ActivityHelper.ListItemSev.IsActive,
				Type = BasicTableViewItem.BasicTableCellType.Switch,
			});
			_tableItems.Add (taskGroup);

			var scrollView = new ScrollView(this);
			var formView = new BasicTableForm(this, _tableItems, scrollView);
			scrollView.AddView(formView.GetView());
			SetLayout(scrollView);

			formView.DataChanged += (sender, args) => {
				_dirty = true;
			};
		}

		private void HandleSave(object sender, EventArgs eventArgs)
		{
			var data = _tableItems[0].Items;
			// GetValueOrDefault turns an empty date into DateTime.MinValue and an empty switch
			// into false.
			var deadline = data[0].Date.GetValueOrDefault();
			var active = data[1].Bool.GetValueOrDefault();

			// Confirmation is asked only when an active task is being switched off; the cancel
			// callback does nothing, so the screen stays open with the edits.
			if (!active && ActivityHelper.ListItemSev.IsActive) {
				ShowAlertWithCancel(Title, Resources.GetString(Resource.String.deactivateConfirmationMessage), Resources.GetString(Resource.String.Yes), Resources.GetString(Resource.String.Cancel), () => {
					DoSave(deadline, false);
				}, () => { });
				return;
			}
			DoSave(deadline, active);
		}

		private void DoSave(DateTime deadline, bool active)
		{			
			// When both values equal the stored item, no request is sent and the screen stays as
			// it is.
			if (deadline != ActivityHelper.ListItemSev.EndDate || active != ActivityHelper.ListItemSev.IsActive) {
				// Force a refresh as data is updated
				AlriZoContext.Instance.ForceRefresh = true;

				// The cached item is updated only when the server confirms, so a failed save leaves
				// it as stored and a next save sends the edits again.
				var request = new ManageCheckRequest {
					ListItemSevId = ActivityHelper.ListItemSev.Id,
					LocationId = ActivityHelper.ListItemSev.LocationId,
					FrequencyId = ActivityHelper.ListItemSev.FrequencyId,
					EndDateInterval = deadline,
					Active = active,
					CheckListId = ActivityHelper.ListItemSev.CheckListId,
					ListItemId = ActivityHelper.ListItemSev.ListItemId,
				};
				// The handler is attached for each request and detached in the callback, so each
				// completion is handled once.
				Config.Service.ManageCheckCompleted += ServiceOnManageCheckCompleted;
				Config.Service.ManageCheckAsync(request);
			}
		}

		private void ServiceOnManageCheckCompleted(object sender, ManageCheckCompletedEventArgs e)
		{
			Config.Service.ManageCheckCompleted -= ServiceOnManageCheckCompleted;
			RunOnUiThread (() => {
				if (e.Error != null) {
					Config.HandleException(this, e.Error);
					return;
				}
				if (!e.Result.Success) {
					ShowAlert(e.Result.Message);
					return;
				}
				// The values are read again from the form rather than taken from the request that
				// was sent.
				ActivityHelper.ListItemSev.EndDate = _tableItems[0].Items[0].Date.GetValueOrDefault();
				ActivityHelper.ListItemSev.IsActive = _tableItems[0].Items[1].Bool.GetValueOrDefault();
				// Calls the base back handling directly, so the overridden OnBackPressed does not
				// ask about unsaved changes again.
				base.OnBackPressed();
			});
		}

		public override void OnBackPressed ()
		{
			if (_dirty) {
				// Yes saves through HandleSave, which closes the screen only after a successful
				// reply; the other button leaves without saving.
				ShowAlertWithCancel(Title, Resources.GetString(Resource.String.unsavedChanges), Resources.GetString(Resource.String.Yes), Resources.GetString(Resource.String.Cancel), 
					() => { HandleSave(this, new EventArgs()); }, 
					() => { base.OnBackPressed();});
				return;
			}
			base.OnBackPressed ();
		}
	}
}
