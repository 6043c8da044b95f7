/*
 * Shows one one-time report (a Check) for the current location and checklist as a table form, lets
 * the user edit, link and photograph it, and saves it to the web service or to on-device data.
 * OnCreate prepares the shared ActivityHelper state and snapshots the check; ContinueOnCreate
 * wires tap handling and, for a check opened through a link, loads that check. GetListItems
 * fetches the list's root lists, after which CreateTableItems fills the table groups and
 * RefreshData redraws them. The task and person link screens report back through ActivityHelper
 * events, which copy the on-screen values into the check and rebuild the table. HandleSave
 * validates the input, uses TaakIsChanged against the snapshot, then stores the check offline or
 * sends PerformChecks, and resends with Overwrite when the server reports a conflict.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Widget;
using SolmeVo.AppContext;
using SolmeVo.Helper;
using SolmeVo.Helper.DataTable;
using Java.IO;
using MobileService.Interface.Check;
using MobileService.Interface.CheckList;
using MobileService.Interface.Location;
using Environment = Android.OS.Environment;
using File = Java.IO.File;
using Uri = Android.Net.Uri;

namespace SolmeVo.Screens
{
    /// <summary>
    /// SingleTop reuses the running instance when it is already on top instead of stacking a second
    /// copy, and the screen stays in portrait whatever the device orientation.
    /// </summary>
    [Activity(Label = "Melding doen", LaunchMode = LaunchMode.SingleTop, Theme = "@style/customTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MeldingenScreen : BaseActivity
    {
        /// <summary>
        /// Request code passed to StartActivityForResult in GoCamera; OnActivityResult only treats
        /// results carrying this code as camera results.
        /// </summary>
        private const int CAMERA_ACTIVITY = 1;
        /// <summary>
        /// The groups BasicTableForm renders. CreateTableItems clears and refills this same list,
        /// so _source keeps the instance it was given. Groups are read by position: 0 header, 1
        /// link button and description, 2 date, info and photo buttons, then the OK/NOK or
        /// list-select group when present, the summary group, the person group and a trailing empty
        /// group.
        /// </summary>
        private readonly List<BasicTableViewItemGroup> _tableItems = new List<BasicTableViewItemGroup>();
        private string Header { get; set; }
        /// <summary>
        /// Index of the table group holding the OK/NOK switches or, for a new task on a composed
        /// list, the list dropdown. Starts at 2, is raised in OnCreate for existing checks and set
        /// by CreateTableItems when it adds the list dropdown.
        /// </summary>
        private int ok_nok_Index = 2;
        /// <summary>
        /// Index of the summary group: Items[0] is the summary text and, for an existing check,
        /// Items[1] is the handled switch. Every assignment shown keeps it at ok_nok_Index + 1 (2
        /// and 3 at start, 3 and 4 for an existing check).
        /// </summary>
        private int klaarIndex = 3;
        /// <summary>
        /// The form that turns _tableItems into views; _view is the ScrollView that hosts them and
        /// is emptied and refilled by RefreshData.
        /// </summary>
        private BasicTableForm _source;
        private ScrollView _view;
        /// <summary>
        /// Target file for the camera app, created by GoCamera, then read and deleted in
        /// OnActivityResult. _dir is the folder such files go into.
        /// </summary>
        private File _file;
        private File _dir;
        /// <summary>
        /// JPEG bytes of a photo taken during this visit. It stays null until OnActivityResult
        /// fills it, and a successful online save resets it.
        /// </summary>
        private byte[] _foto;
        /// <summary>
        /// These flags record changes that the compared fields in TaakIsChanged cannot show: a
        /// photo taken or deleted, a person or a task linked. A successful online save clears all
        /// four.
        /// </summary>
        private bool _fotoGemaakt;
        private bool _fotoVerwijderd;
        private bool _persoonGekoppeld;
        private bool _taakGekoppeld;
        private bool _orgineelGekoppeld;

        /// <summary>
        /// A composed list is one whose CheckList has children. This decides whether a new task
        /// gets the list-select group and which CheckListId a save uses.
        /// </summary>
        private bool SamengesteldeLijst
        {
            get { return ActivityHelper.CheckList.HasChildren; }
        }
        
        
        /// <summary>
        /// The order matters: the check and list must exist before they are snapshotted, the
        /// indexes must be set before any table access, and the form must be in place before
        /// GetListItems fills it.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // A new one-time task always starts from a blank Check, even when a check from an
            // earlier screen is still held in ActivityHelper.
            if (ActivityHelper.Check == null || ActivityHelper.NewOneTimeTask)
            {
                ActivityHelper.Check = new MobileService.Interface.Check.Check();
            }

            // An empty CheckList object keeps later reads of CheckList.Id and CheckList.Name from
            // failing when no list was chosen.
            if (ActivityHelper.CheckList == null)
            {
                ActivityHelper.CheckList = new MobileService.Interface.CheckList.CheckList();
            }

            // Clears a task or person attached during an earlier visit, so SaveData and
            // CreateTableItems do not pick up a stale link.
            if (ActivityHelper.AttachOneTimeTaskTo != null)
            {
                ActivityHelper.AttachOneTimeTaskTo = null;
            }

            if (ActivityHelper.AttachPersonToTask != null)
            {
                ActivityHelper.AttachPersonToTask = null;
            }
            
            
            // Snapshot of the check before editing; TaakIsChanged compares against it and the
            // offline save copies its values into the Uol* fields. A check opened through a link
            // is snapshotted again once it is loaded.
            ActivityHelper.OriginalCheck = (MobileService.Interface.Check.Check)ActivityHelper.Check.Clone();

            // omdat het voor oneT mogelijk is om e.e.a. in te kunnen vullen
            if (!ActivityHelper.NewOneTimeTask)
            {
                // An existing check gets the OK/NOK group right after group 2, which moves both
                // indexes one place on: OK/NOK from 2 to 3 and the summary from 3 to 4.
                ok_nok_Index++;
                klaarIndex++;
            }

            // The folder has to exist before GoCamera builds a file path inside it.
            CreateDirectoryForPictures();
            
            _view = new ScrollView(this) {Id = 99};
            SetLayout(_view);
            SetTitleBar();
            // ContinueOnCreate runs first so the tap handler is wired and a linked check can start
            // loading; GetListItems then builds the table. Until then _tableItems is empty and the
            // form shows nothing.
            ContinueOnCreate();

            GetListItems();
        }

        /// <summary>
        /// A new task shows the activity's own Title, an existing check a fixed heading. The left
        /// button is hidden, so leaving goes through the device back key and OnBackPressed.
        /// </summary>
        protected void SetTitleBar()
        {
            if (ActivityHelper.NewOneTimeTask)
            {
                Window.FindViewById<TextView>(Resource.Id.topbar_title).Text = Title;
            }
            else
            {
                Window.FindViewById<TextView>(Resource.Id.topbar_title).Text = "Melding beheren";
            }

            var titleBarBack = Window.FindViewById<Button>(Resource.Id.btn_left);
            titleBarBack.Visibility = ViewStates.Gone;

            var titleBarRight = Window.FindViewById<Button>(Resource.Id.btn_right);
            titleBarRight.Text = Resources.GetString(Resource.String.titleBarSave);
            titleBarRight.Visibility = ViewStates.Visible;
            // The right title-bar button saves. It is subscribed once per OnCreate, and SingleTop
            // keeps repeated launches on top from creating another instance.
            titleBarRight.Click += HandleSave;
        }

        protected void ContinueOnCreate()
        {
            // The form receives the live _tableItems list, which is still empty here; later fills
            // appear once RefreshData reloads it.
            _source = new BasicTableForm(this, _tableItems, _view);
            var v = _source.GetView();
            v.Focusable = true;
            v.FocusableInTouchMode = true;

            _view.AddView(v);
            
            // Every tap arrives here and is dispatched on e.Name, the item's display name from
            // resources. Renaming an item therefore changes its action, as OnActivityResult and
            // Instance_DeletePhotoDone do when they swap the photo button between viewing and
            // taking a photo.
            _source.DataChanged += (sender, e) =>
                                       {
                                           // Turning either switch clears the other when it is on.
                                           // Since CreateTableItems starts them as an exclusive
                                           // pair, at most one of OK and NOK is on when SaveData
                                           // or HandleSave reads them.
                                           if (e.Name == Resources.GetString(Resource.String.ok))
                                           {
                                               if (_tableItems[ok_nok_Index].Items[1].Bool.GetValueOrDefault())
                                               {
                                                   _tableItems[ok_nok_Index].Items[1].Bool = false;
                                               }
                                           }
                                           if (e.Name == Resources.GetString(Resource.String.nok))
                                           {
                                               if (_tableItems[ok_nok_Index].Items[0].Bool.GetValueOrDefault())
                                               {
                                                   _tableItems[ok_nok_Index].Items[0].Bool = false;
                                               }
                                           }
                                           if (e.Name == Resources.GetString(Resource.String.checkInfo))
                                           {
                                               // Opens WebshopUrl in whatever app handles a view
                                               // intent. The button only exists when the URL is not
                                               // blank.
                                               var intent = new Intent(Intent.ActionView, Uri.Parse(ActivityHelper.Check.WebshopUrl));
                                               StartActivity(intent);
                                           }
                                           if (e.Name == Resources.GetString(Resource.String.aanvullendeInformatie))
                                           {
                                               // The additional-info button is only added when
                                               // AdditionalInfo is not blank, so the alert always
                                               // has text to show.
                                               ShowAlert(ActivityHelper.Check.AdditionalInfo);
                                               
                                           }
                                           if (e.Name == Resources.GetString(Resource.String.fotoToevoegen))
                                           {
                                               // Photo taking goes through GoCamera, which first
                                               // checks that a camera app is installed.
                                               GoCamera();
                                           }
                                           if(e.Name == Resources.GetString(Resource.String.koppelTaak) ||
                                              e.Name == Resources.GetString(Resource.String.loskoppelTaak))
                                           {
                                               // Removed before it is added and again in the
                                               // handler, so a link screen left with back leaves
                                               // no second subscription behind.
                                               ActivityHelper.TaakGekoppeldEvent -= ActivityHelper_TaakGekoppeldEvent;
                                               ActivityHelper.TaakGekoppeldEvent += ActivityHelper_TaakGekoppeldEvent;
                                               // When the list is not among the cached root lists,
                                               // or is composed, the user first picks a list;
                                               // otherwise the task screen opens directly on the
                                               // list's single root list.
                                               if (!Data.Instance.RootCheckLists.Any(x => x.CheckListId == ActivityHelper.CheckList.Id) || SamengesteldeLijst)
                                               {
                                                   var intent = new Intent(this, typeof(MeldingKoppelenLijstScreen));
                                                   StartActivity(intent);
                                               }
                                               else
                                               {
                                                   // A list that is not composed has its one root
                                                   // list here, so its tasks open at once.
                                                   ActivityHelper.AttachOneTimeTaskToListId =
                                                       Data.Instance.RootCheckLists.First(
                                                           x => x.CheckListId == ActivityHelper.CheckList.Id).Id;

                                                   var intent = new Intent(this, typeof(MeldingKoppelenTaakScreen));
                                                   StartActivity(intent);
                                               }
                                           }
                                           if(e.Name == Resources.GetString(Resource.String.persoonKoppelen))
                                           {
                                               // Same remove-then-add pattern as for the task link,
                                               // so only one handler is attached when the person
                                               // screen reports back.
                                               ActivityHelper.PersoonGekoppeldEvent -= ActivityHelper_PersoonGekoppeldEvent;
                                               ActivityHelper.PersoonGekoppeldEvent += ActivityHelper_PersoonGekoppeldEvent;
                                               var intent = new Intent(this, typeof(PersoonKoppelenScreen));
                                               StartActivity(intent);
                                           }
                                           if (e.Name == Resources.GetString(Resource.String.foto))
                                           {
                                               // A photo taken during this visit is shown before
                                               // the stored one; only when neither is in memory is
                                               // the image fetched from the service.
                                               if(_foto != null || ActivityHelper.Check.Foto != null)
                                               {
                                                   ShowFoto(_foto ?? ActivityHelper.Check.Foto);
                                               }
                                               else if (ActivityHelper.Check.Foto == null)
                                               {
                                                   // Fetched by document, check and location id;
                                                   // Service_GetCheckImageCompleted removes its own
                                                   // subscription, so each tap adds exactly one
                                                   // handler.
                                                   Config.StartNetworkCall();
                                                   StartLoading(Resources.GetString(Resource.String.fotoLaden));
                                                   Config.Service.GetCheckImageCompleted += Service_GetCheckImageCompleted;
                                                   Config.Service.GetCheckImageAsync(new GetCheckImageRequest()
                                                                                                         {
                                                                                                             DocumentId = ActivityHelper.Check.FotoDocumentId
                                                                                                             , CheckId = ActivityHelper.Check.Id
                                                                                                             , LocationId = ActivityHelper.Check.LocationId
                                                                                                         });
                                               }
                                           }
                                       };

            
            // achterhalen van de parameters
            if (ActivityHelper.LinkCheckId != null)
            {
                // Prepares the loading of a check opened through a link, identified by
                // LinkCheckId, LinkCheckListId and LinkLocationId.
                GetChecksRequest request;
                // Online, all checks of the linked list and location are requested and
                // ServiceOnGetChecksCompleted picks the one with LinkCheckId.
                if (Config.InternetAvailable)
                {
                    request = new GetChecksRequest
                                               {
                                                   CheckListId = ActivityHelper.LinkCheckListId.GetValueOrDefault(),
                                                   LocationId = ActivityHelper.LinkLocationId.GetValueOrDefault()
                                               };
                    
                    Config.Service.GetChecksCompleted += ServiceOnGetChecksCompleted;
                    Config.StartNetworkCall();
                    StartLoading(Resources.GetString(Resource.String.meldingZoeken));
                    Config.Service.GetChecksAsync(request);
                }
                else
                {
                    // Offline, the linked check is looked up in the checks kept on the device.
                    ActivityHelper.Check = Data.Instance.Checks.FirstOrDefault(x => x.Id == ActivityHelper.LinkCheckId.GetValueOrDefault());
                    if (ActivityHelper.Check == null)
                    {
                        // All three link ids are cleared, so no later screen tries to open this
                        // missing check again; NavigateAway runs once the alert is closed.
                        ActivityHelper.LinkCheckId = null; 
                        ActivityHelper.LinkCheckListId = null;
                        ActivityHelper.LinkLocationId = null;
                        ShowAlert(Resources.GetString(Resource.String.locationCheckNotFound), NavigateAway);
                    }
                    else
                    {
                        // The list object is rebuilt from the check's list name and
                        // LinkCheckListId, which therefore has to be read before it is cleared
                        // below.
                        ActivityHelper.CheckList = new MobileService.Interface.CheckList.CheckList
                                                                   {
                                                                       Name = ActivityHelper.Check.CheckListName
                                                                       , Id = ActivityHelper.LinkCheckListId.GetValueOrDefault()
                                                                   };
                        // The snapshot taken in OnCreate was of an empty check; TaakIsChanged and
                        // the offline save need the loaded check's values.
                        ActivityHelper.OriginalCheck = (MobileService.Interface.Check.Check)ActivityHelper.Check.Clone();
                        CreateTableItems();
                        RefreshData();
                    }

                    // LinkCheckId itself stays set, which later makes NavigateAway go to the home
                    // screen instead of back.
                    ActivityHelper.LinkCheckListId = null; 
                }
            }
        }

        /// <summary>
        /// Runs when the task link screen reports a linked task.
        /// </summary>
        protected void ActivityHelper_TaakGekoppeldEvent(object sender, EventArgs e)
        {
            // Unsubscribes first, so one link action triggers this handler only once.
            ActivityHelper.TaakGekoppeldEvent -= ActivityHelper_TaakGekoppeldEvent;

            // gegevens bewaren
            SaveData(true);
            // SaveData(true) has just copied the on-screen values into the check, so the rebuilt
            // table keeps them; reload keeps the chosen list in the dropdown and skips the person
            // lookup.
            CreateTableItems(true);
            RefreshData();
            
            // Marks the screen as changed, because linking may leave every compared field equal to
            // the snapshot.
            _taakGekoppeld = true;
        }

        protected void ActivityHelper_PersoonGekoppeldEvent(object sender, EventArgs e)
        {
            // Unsubscribes first for the same reason as the task handler.
            ActivityHelper.PersoonGekoppeldEvent -= ActivityHelper_PersoonGekoppeldEvent;

            // gegevens bewaren
            SaveData(false);
            // SaveData(false) just before keeps the typed description, since only a task link may
            // replace it; the rebuilt table shows the person from
            // ActivityHelper.AttachPersonToTask.
            CreateTableItems(true);
            RefreshData();

            _persoonGekoppeld = true;
        }

        /// <summary>
        /// Copies the current table values into ActivityHelper.Check so that CreateTableItems,
        /// which builds from the check, does not lose them. taakGekoppeld says a task was just
        /// linked, which keeps the task's description and may merge it into the summary.
        /// </summary>
        private void SaveData(bool taakGekoppeld)
        {
            bool? ok = null;
            bool? nok = null;
            bool? klaar = null;

            // A new one-time task has no OK/NOK or handled switches, so the three values stay
            // null, giving BooleanValue null and Checked false.
            if (!ActivityHelper.NewOneTimeTask)
            {
                ok = _tableItems[ok_nok_Index].Items[0].Bool;
                nok = _tableItems[ok_nok_Index].Items[1].Bool;
                klaar = _tableItems[klaarIndex].Items[1].Bool;
            }

            var samenvatting = _tableItems[klaarIndex].Items[0].Value;
            var omschrijving = _tableItems[1].Items[1].Value;

            // OK wins over NOK and neither gives null: OK on gives true, OK off with NOK on gives
            // false, both off gives null.
            var booleanvalue = ok.GetValueOrDefault()
                                   ? (bool?) true
                                   : nok.GetValueOrDefault() ? (bool?) false : null;

            var isChecked = klaar.GetValueOrDefault();
            // Blank or whitespace-only text is stored as null rather than as an empty string.
            var xcomment = string.IsNullOrWhiteSpace(samenvatting) ? null : samenvatting;
            var description = string.IsNullOrWhiteSpace(omschrijving) ? null : omschrijving;

            // ok - nok
            ActivityHelper.Check.BooleanValue = booleanvalue;
            ActivityHelper.Check.Checked = isChecked;
            
            _orgineelGekoppeld = ActivityHelper.OriginalCheck.IsCoupled;

            //  taak toe te voegen
            if (ActivityHelper.AttachOneTimeTaskTo != null)
            {
                // A linked task lends the check its description and sequence number;
                // SequenceNumber is narrowed to short to fit the check's field.
                ActivityHelper.Check.Description = ActivityHelper.AttachOneTimeTaskTo.Description;
                ActivityHelper.Check.SequenceNumber = (short) ActivityHelper.AttachOneTimeTaskTo.SequenceNumber;
                ActivityHelper.Check.IsCoupled = true;
            }
            
            // checklist
            if (Data.Instance.RootCheckLists.Any() && SamengesteldeLijst)
            {
                // For a composed list the item at ok_nok_Index is the list dropdown, and the
                // chosen text is matched to a root list by Description. No match, as with the
                // placeholder, leaves CheckListId unchanged.
                var dropdownValue = _tableItems[ok_nok_Index].Items[0].Value;
                var rootList = Data.Instance.RootCheckLists.FirstOrDefault(x => x.CheckListId == ActivityHelper.CheckList.Id && x.Description == dropdownValue);
                if (rootList != null)
                {
                    ActivityHelper.Check.CheckListId = rootList.Id;    
                }
            }
            
            // Right after a task link, the description taken from the task is kept instead of the
            // text field.
            if (ActivityHelper.Check.Description != description && !taakGekoppeld)
            {
                ActivityHelper.Check.Description = description;
            }

            // omschrijveing alleen invullen wanneer taak gekoppeld wordt mits de omschrijving niet leeg is, er vanuit gegaan dat het gelijk
            // aan_ de omschrijving is van de gekoppelde meldingen
            if (taakGekoppeld && _tableItems[klaarIndex].Items[0].Type == BasicTableViewItem.BasicTableCellType.TextLarge && !string.IsNullOrWhiteSpace(description) && ActivityHelper.AttachOneTimeTaskTo != null)
            {
                // Merges the description into the summary: description "Lamp kapot" with summary
                // "zie foto" becomes "Lamp kapot", two CRLF line breaks, then "zie foto"; a null
                // summary leaves the description followed by the line breaks.
                ActivityHelper.Check.Xcomment = description + "\r\n\r\n" + xcomment;
            }
            else
            {
                ActivityHelper.Check.Xcomment = xcomment;
            }
        }

        /// <summary>
        /// Removes its own subscription before doing anything else, so one request is handled once.
        /// </summary>
        protected void Service_GetCheckImageCompleted(object sender, GetCheckImageCompletedEventArgs e)
        {
            Config.Service.GetCheckImageCompleted -= Service_GetCheckImageCompleted;

            // The views and dialogs touched here must be changed on the UI thread.
            RunOnUiThread(() =>
                              {
                                  Config.EndNetworkCall();
                                  DoneLoading();

                                  if (e.Error != null)
                                  {
                                      Config.HandleException(this, e.Error);
                                      return;
                                  }

                                  // A result without image data shows nothing and raises no alert.
                                  if (e.Result.ImageData != null)
                                  {

                                      ShowFoto(e.Result.ImageData);
                                  }
                              });
        }


        /// <summary>
        /// Hands the bytes to FotoTonenScreen through ActivityHelper and allows deleting them
        /// there; a deletion comes back through DeletePhotoDone.
        /// </summary>
        private void ShowFoto(byte[] foto)
        {
            // Removed before it is added, so repeated views leave one handler.
            AlriZoContext.Instance.DeletePhotoDone -= Instance_DeletePhotoDone;
            // Removed before it is added, so repeated views leave a single handler.
            AlriZoContext.Instance.DeletePhotoDone += Instance_DeletePhotoDone;
            ActivityHelper.Foto = foto;
            ActivityHelper.FotoDeleteable = true;

            var intent = new Intent(this, typeof(FotoTonenScreen));
            StartActivity(intent);
        }

        protected void Instance_DeletePhotoDone(object sender, EventArgs e)
        {
            // Group 2 holds the photo button; giving it the add-photo name makes the next tap open
            // the camera instead of the viewer.
            var item = _tableItems[2].Items.FirstOrDefault(x => x.Name == this.Resources.GetString(Resource.String.foto));
            if (item != null)
            {
                item.Name = this.Resources.GetString(Resource.String.fotoToevoegen);
            }

            // The deletion counts as a change in TaakIsChanged and makes the offline save clear
            // the stored photo.
            _fotoVerwijderd = true;
            _fotoGemaakt = false;
            RefreshData();
        }

        private bool IsThereAnAppToTakePictures()
        {
            var intent = new Intent(MediaStore.ActionImageCapture);
            // MatchDefaultOnly counts only activities that accept the default category, the ones
            // StartActivity could actually launch for this intent.
            IList<ResolveInfo> availableActivities =
                    PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }

        /// <summary>
        /// Starts the camera app so it writes the picture into a new file in _dir; the result
        /// returns in OnActivityResult.
        /// </summary>
        private void GoCamera()
        {
            if (!IsThereAnAppToTakePictures())
            {
                ShowAlert(Resources.GetString(Resource.String.cameraAppNotAvailable));
                return;
            }

            var intent = new Intent(MediaStore.ActionImageCapture);
            // Requires ActivityHelper.LocationId to be set and found in Data.Instance.Locations;
            // otherwise First throws.
            var location =
                Data.Instance.Locations.First(
                    x => x.Id == ActivityHelper.LocationId.GetValueOrDefault() && ActivityHelper.LocationId != null);
            // Location "Hal" and list "Brand" give a name like "Hal-Brand-" followed by a new Guid
            // and ".jpg", so each photo gets its own file.
            _file = new File(_dir, string.Format("{0}-{1}-{2}.jpg", location.Name, ActivityHelper.CheckList.Name, Guid.NewGuid()));
            // ExtraOutput tells the camera app to write the full-size image to this file;
            // OnActivityResult reads it from _file.Path.
            intent.PutExtra(MediaStore.ExtraOutput, Uri.FromFile(_file));
            intent.PutExtra("android.intent.extra.screenOrientation", ScreenOrientation.Portrait.ToString());
            StartActivityForResult(intent, CAMERA_ACTIVITY);
        }

        private void ServiceOnGetChecksCompleted(object sender, GetChecksCompletedEventArgs e)
        {
            // Removes its own subscription, so a later GetChecks call does not run this handler
            // again.
            Config.Service.GetChecksCompleted -= ServiceOnGetChecksCompleted;

            RunOnUiThread(() =>
                              {
                                  Config.EndNetworkCall();
                                  DoneLoading();

                                  if (e.Error != null)
                                  {
                                      Config.HandleException(this, e.Error);
                                      return;
                                  }

                                  if (e.Result.Success)
                                  {
                                      // The reply covers the whole list and location; only the
                                      // check with LinkCheckId is used.
                                      ActivityHelper.Check =
                                          e.Result.Checks.FirstOrDefault(
                                              x => x.Id == ActivityHelper.LinkCheckId.GetValueOrDefault());

                                      if (ActivityHelper.Check == null)
                                      {
                                          ActivityHelper.LinkCheckId = null;
                                          ActivityHelper.LinkCheckListId = null;
                                          ActivityHelper.LinkLocationId = null;
                                          ShowAlert(Resources.GetString(Resource.String.locationCheckNotFound), NavigateAway);
                                      }
                                      else
                                      {
                                          ActivityHelper.CheckList = new MobileService.Interface.CheckList.CheckList
                                                                                    {
                                                                                        Name = ActivityHelper.Check.CheckListName
                                                                                        , Id = ActivityHelper.LinkCheckListId.GetValueOrDefault()
                                                                                    };
                                          ActivityHelper.OriginalCheck = (MobileService.Interface.Check.Check)ActivityHelper.Check.Clone();
                                          CreateTableItems();
                                          RefreshData();
                                      }

                                      // Cleared whether or not the check was found; LinkCheckId
                                      // keeps the link state for NavigateAway.
                                      ActivityHelper.LinkCheckListId = null;
                                  }
                                  else
                                  {
                                      // A failed reply shows the service message and leaves the
                                      // table unbuilt.
                                      ShowAlert(e.Result.Message);
                                  }
                              });
        }

        /// <summary>
        /// The form view is taken out and added again after ReloadData, so the ScrollView shows the
        /// rebuilt groups and the view can take focus.
        /// </summary>
        private void RefreshData()
        {
            _view.RemoveAllViews();
            _source.ReloadData();
            var v = _source.GetView();
            v.Focusable = true;
            v.FocusableInTouchMode = true;
            _view.AddView(v);
        }
        
        /// <summary>
        /// Offline, the table is built at once from the root lists cached in Data.Instance.
        /// </summary>
        private void GetListItems()
        {
            if (!Config.InternetAvailable)
            {
                CreateTableItems();
                RefreshData();
            }
            else
            {
                // Uses LinkCheckListId when set and otherwise the current list's Id; LocationId
                // falls back to 0 when unset.
                var request = new GetRootCheckListRequest
                                  {
                                      CheckListId = ActivityHelper.LinkCheckListId.GetValueOrDefault(ActivityHelper.CheckList.Id)
                                      , LocationId = ActivityHelper.LocationId.GetValueOrDefault()
                                  };

                Config.Service.GetRootCheckListCompleted += ServiceOnGetRootCheckListCompleted;
                Config.StartNetworkCall();
                StartLoading(Resources.GetString(Resource.String.rootlistGetting));
                Config.Service.GetRootCheckListAsync(request);
            }
        }

        private void ServiceOnGetRootCheckListCompleted(object sender, GetRootCheckListCompletedEventArgs e)
        {
            Config.Service.GetRootCheckListCompleted -= ServiceOnGetRootCheckListCompleted;

            RunOnUiThread(() =>
                              {
                                  Config.EndNetworkCall();

                                  if (e.Error != null)
                                  {
                                      DoneLoading();
                                      Config.HandleException(this, e.Error);
                                  }
                                  else if (e.Result.Success)
                                  {
                                      // Replaces the cached root lists of this checklist with the
                                      // fresh ones and persists the result, so an offline visit
                                      // later finds them.
                                      Data.Instance.RootCheckLists.RemoveAll(
                                          x => x.CheckListId == ActivityHelper.CheckList.Id);
                                      Data.Instance.RootCheckLists.AddRange(e.Result.ListItems);
                                      Data.Instance.SaveListItems();
                                  }
                                  else
                                  {
                                      ShowAlert(e.Result.Message);
                                  }

                                  // The table is built after every outcome, so after an error or a
                                  // failed reply the screen still works with whatever root lists
                                  // are cached.
                                  CreateTableItems();
                                  RefreshData();
                                  DoneLoading();
                              });
        }

        /// <summary>
        /// Rebuilds every table group from ActivityHelper.Check and the shared state; reload is
        /// true when coming back from a link screen.
        /// </summary>
        private void CreateTableItems(bool reload = false)
        {
            // Clears in place, because _source holds this same list instance.
            _tableItems.Clear();

            // Requires ActivityHelper.LocationId to match a known location, otherwise First
            // throws.
            var location = Data.Instance.Locations.First(x => x.Id == ActivityHelper.LocationId.GetValueOrDefault() && ActivityHelper.LocationId != null);
            // Location "Hal" and list "Brand" give the header "Hal: Brand".
            Header = string.Format("{0}: {1}", location.Name, ActivityHelper.CheckList.Name);

            var tableItemGroup = new BasicTableViewItemGroup
                                     {
                                         Name = Header
                                     };

            _tableItems.Add(tableItemGroup);

            tableItemGroup = new BasicTableViewItemGroup { Name = Resources.GetString(Resource.String.meldingViaSlider) };
            // The same button links or unlinks, its label chosen by IsCoupled; DataChanged handles
            // both labels alike.
            tableItemGroup.Items.Add(new BasicTableViewItem
                                         {
                                             Header = "Optioneel"
                                             , Name = Resources.GetString(!ActivityHelper.Check.IsCoupled ? Resource.String.koppelTaak : Resource.String.loskoppelTaak)
                                             , Type = BasicTableViewItem.BasicTableCellType.UrlButton
                                         });

            // omdat de koppel knop apart staat
            if (ActivityHelper.Check.IsCoupled)
            {
                // A coupled check shows its description read-only, since that text comes from the
                // linked task.
                tableItemGroup.Items.Add(new BasicTableViewItem
                                             {
                                                 Hint = Resources.GetString(Resource.String.description)
                                                 , Value = ActivityHelper.Check.Description
                                                 , Type = BasicTableViewItem.BasicTableCellType.LabelSingle
                                             });
            }
            else
            {
                // The editable field allows 40 characters, and the stored description is passed
                // through SubstringMax with the same limit.
                tableItemGroup.Items.Add(new BasicTableViewItem
                                         {
                                             Hint = Resources.GetString(Resource.String.description),
                                             Value = ActivityHelper.Check.Description.SubstringMax(40),
                                             Type = BasicTableViewItem.BasicTableCellType.TextWide,
                                             MaxLength = 40
                                         });
            }
            _tableItems.Add(tableItemGroup);

            tableItemGroup = new BasicTableViewItemGroup { Name = "" };
            // A new task shows today's date; an existing one shows its EndInterval, or the default
            // DateTime date when that is null.
            tableItemGroup.Items.Add(new BasicTableViewItem
            {
                Name = Resources.GetString(Resource.String.toegevoegdeOp),
                Value =  ActivityHelper.NewOneTimeTask ? DateTime.Now.ToShortDateString() : ActivityHelper.Check.EndInterval.GetValueOrDefault().ToShortDateString(),
                Type = BasicTableViewItem.BasicTableCellType.Label
            });
            
            // The info button is only added when there is a URL for the view intent to open.
            if(!string.IsNullOrWhiteSpace(ActivityHelper.Check.WebshopUrl))
            {
                tableItemGroup.Items.Add(new BasicTableViewItem
                                                    {
                                                        Name = Resources.GetString(Resource.String.checkInfo),
                                                        Value = ActivityHelper.Check.WebshopUrl,
                                                        Type = BasicTableViewItem.BasicTableCellType.UrlButton
                                                    });
            }
            
            if(!string.IsNullOrWhiteSpace(ActivityHelper.Check.AdditionalInfo))
            {
                tableItemGroup.Items.Add(new BasicTableViewItem
                                             {
                                                 Name = Resources.GetString(Resource.String.aanvullendeInformatie)
                                                 , Type = BasicTableViewItem.BasicTableCellType.UrlButton
                                             });
            }

            // The photo button reads "foto" when the check has a photo or one was taken this
            // visit, otherwise "fotoToevoegen"; the name decides whether a tap views or takes a
            // photo.
            if (ActivityHelper.Check.FotoIngevoegd || _foto != null )
            {
                tableItemGroup.Items.Add(new BasicTableViewItem
                                             {
                                                 Name = Resources.GetString(Resource.String.foto)
                                                 , Type = BasicTableViewItem.BasicTableCellType.UrlButton
                                             });    
            }
            else
            {
                tableItemGroup.Items.Add(new BasicTableViewItem
            {
                Name = Resources.GetString(Resource.String.fotoToevoegen),
                Type = BasicTableViewItem.BasicTableCellType.UrlButton
            });
            }
           
            _tableItems.Add(tableItemGroup);

            if (!ActivityHelper.NewOneTimeTask)
            {
                // Existing checks get the OK/NOK pair in the group at ok_nok_Index.
                tableItemGroup = new BasicTableViewItemGroup(){Name = Resources.GetString(Resource.String.overdrachtsgorep)};
                
                // Initial states from BooleanValue: true gives OK on and NOK off, false gives OK
                // off and NOK on, null gives both off.
                tableItemGroup.Items.Add(new BasicTableViewItem
                {
                    Name = Resources.GetString(Resource.String.ok),
                    Bool = ActivityHelper.Check.BooleanValue.GetValueOrDefault(),
                    Type = BasicTableViewItem.BasicTableCellType.Switch
                });

                tableItemGroup.Items.Add(new BasicTableViewItem
                {
                    Name = Resources.GetString(Resource.String.nok),
                    Bool = !ActivityHelper.Check.BooleanValue.GetValueOrDefault(true),
                    Type = BasicTableViewItem.BasicTableCellType.Switch
                });

                _tableItems.Add(tableItemGroup);

            }
            else
            {
                // A new task on a composed list with cached root lists gets a list-select group in
                // place of OK/NOK.
                if (Data.Instance.RootCheckLists.Any())
                {
                    var lists = Data.Instance.RootCheckLists.Where(x => x.CheckListId == ActivityHelper.CheckList.Id);

                    if (SamengesteldeLijst && lists.Any())
                    {
                        tableItemGroup = new BasicTableViewItemGroup { Name = this.Resources.GetString(Resource.String.lijstSelecteren) };

                        // With several root lists the user must pick one, unless the check is
                        // based on a list item, in which case the list chosen on the link screen
                        // is shown read-only.
                        if (lists.Count() > 1)
                        {
                            if (ActivityHelper.Check.BasedOnListItemSevId != 0)
                            {
                                tableItemGroup.Items.Add(new BasicTableViewItem
                                                             {
                                                                 Name = ""
                                                                 , Type = BasicTableViewItem.BasicTableCellType.LabelSingle
                                                                 , Options =
                                                                     lists.OrderBy(y => y.Id).Select(x => x.Description)
                                                                     .ToList()
                                                                 , Value =
                                                                     (lists.FirstOrDefault(
                                                                     x =>
                                                                     x.Id ==
                                                                     ActivityHelper.
                                                                         AttachOneTimeTaskToListId) ?? new ListItem()).
                                                                     Description
                                                             });    
                            }
                            else
                            {
                                // Placeholder shown until a list is chosen; HandleSave compares
                                // against this exact text to block saving without a choice.
                                var sel = "Selecteer een lijst";
                                var rootList = lists.FirstOrDefault(x => x.Id == ActivityHelper.Check.CheckListId);
                                if (rootList != null)
                                {
                                    // Only on a rebuild after a link screen does the dropdown show
                                    // the list already saved into the check.
                                    if (reload)
                                    {
                                        sel = rootList.Description;
                                    }
                                }

                                tableItemGroup.Items.Add(new BasicTableViewItem
                                                             {
                                                                 Name = ""
                                                                 , Type = BasicTableViewItem.BasicTableCellType.DropdownWide
                                                                 , Options =
                                                                     lists.OrderBy(y => y.Id).Select(x => x.Description)
                                                                     .ToList()
                                                                 , Value = sel
                                                             });    
                            }
                        }
                        else if (lists.Count() == 1)
                        {
                            // A single root list is chosen automatically and shown read-only.
                            ActivityHelper.AttachOneTimeTaskToListId = lists.First().Id;

                            tableItemGroup.Items.Add(new BasicTableViewItem
                                                         {
                                                             Name = ""
                                                             , Type = BasicTableViewItem.BasicTableCellType.LabelSingle
                                                             , Options =
                                                                 lists.OrderBy(y => y.Id).Select(x => x.Description)
                                                                 .ToList()
                                                             , Value =
                                                                 (lists.FirstOrDefault(
                                                                     x =>
                                                                     x.Id ==
                                                                     ActivityHelper.
                                                                         AttachOneTimeTaskToListId) ?? new ListItem()).
                                                                 Description
                                                         });  
                        }
                        
                        // The list-select group comes in front of the summary group, so both
                        // indexes point one further.
                        ok_nok_Index = _tableItems.Count;
                        klaarIndex = ok_nok_Index + 1;
                        _tableItems.Add(tableItemGroup);
                    }
                }
            }

            // The summary group, found at klaarIndex.
            tableItemGroup = new BasicTableViewItemGroup { Name = ""};
            tableItemGroup.Items.Add(new BasicTableViewItem
            {
                Name = Resources.GetString(Resource.String.samenvatting),
                Value = ActivityHelper.Check.Xcomment,
                Type = BasicTableViewItem.BasicTableCellType.TextLarge
            });

            if (!ActivityHelper.NewOneTimeTask)
            {
                // Only existing checks get the handled switch, which HandleSave reads as Items[1]
                // of this group.
                tableItemGroup.Items.Add(new BasicTableViewItem
                                             {
                                                 Name = Resources.GetString(Resource.String.taakAfgehandeld)
                                                 , Bool = ActivityHelper.Check.Checked
                                                 , Type = BasicTableViewItem.BasicTableCellType.Switch
                                             });
            }

            // An existing check with a reporter name shows that name; new tasks and checks without
            // one show the signed-in user.
            tableItemGroup.Items.Add(new BasicTableViewItem
                                         {
                                             Name = Resources.GetString(Resource.String.peronalia)
                                             , Value = !ActivityHelper.NewOneTimeTask && !string.IsNullOrEmpty(ActivityHelper.Check.MelderNaam) ? ActivityHelper.Check.MelderNaam : Config.PersonFullName
                                             , Type = BasicTableViewItem.BasicTableCellType.Label
                                         });

            _tableItems.Add(tableItemGroup);

            if (ActivityHelper.AttachPersonToTask == null || reload)
            {
                // persoon opzoeken als deze overeenkomen
                if (ActivityHelper.Check.PersoonId > 0 &&
                    ActivityHelper.AttachPersonToTask == null && !reload)
                {
                    var location1 = Data.Instance.Locations.FirstOrDefault(x => x.Id == ActivityHelper.LocationId.GetValueOrDefault() && ActivityHelper.LocationId != null);
                    if (location1 != null)
                    {
                        // The location's own persons come before the global ones, so the first
                        // match with that Id wins from the location.
                        var persons = new List<MobileService.Interface.Location.Person>(location1.Persons);
                        persons.AddRange(Data.Instance.Persons);
                        ActivityHelper.AttachPersonToTask = persons.FirstOrDefault(x => x.Id == ActivityHelper.Check.PersoonId);   
                    }
                }
            }

            tableItemGroup = new BasicTableViewItemGroup { Name = "Persoon" };
            tableItemGroup.Items.Add(new BasicTableViewItem
                                                        {
                                                            Name = Resources.GetString(Resource.String.persoonKoppelen)
                                                            , Type = BasicTableViewItem.BasicTableCellType.UrlButton
                                                            , LastItem = ActivityHelper.AttachPersonToTask == null
                                                        });
            if (ActivityHelper.AttachPersonToTask != null)
            {
                tableItemGroup.Items.Add(new BasicTableViewItem
                                             {
                                                 Value = string.Format( "{0}", ActivityHelper.AttachPersonToTask.FullName)
                                                 , Type = BasicTableViewItem.BasicTableCellType.LabelSingleLarge
                                                 , LastItem = true
                                             });
            }

            _tableItems.Add(tableItemGroup);

            tableItemGroup = new BasicTableViewItemGroup { Name = "" };

            _tableItems.Add(tableItemGroup);
        }

        /// <summary>
        /// Reports whether anything differs from the OriginalCheck snapshot or any change flag is
        /// set; used by HandleSave and OnBackPressed.
        /// </summary>
        private bool TaakIsChanged()
        {
            bool? ok = null;
            bool? nok = null;

            // The pair and the switch are read only when their group has a second item.
            if (_tableItems[ok_nok_Index].Items.Count > 1)
            {
                ok = _tableItems[ok_nok_Index].Items[0].Bool;
                nok = _tableItems[ok_nok_Index].Items[1].Bool;
            }

            bool? klaar = null;
            if (_tableItems[klaarIndex].Items.Count > 1)
            {
                klaar = _tableItems[klaarIndex].Items[1].Bool;
            }

            var samenvatting = _tableItems[klaarIndex].Items[0].Value;
            var omschrijving = _tableItems[1].Items[1].Value;

            var booleanvalue = ok.GetValueOrDefault()
                                       ? (bool?) true
                                       : nok.GetValueOrDefault() ? (bool?) false : null;

            var isChecked = klaar.GetValueOrDefault();
            var xcomment = string.IsNullOrWhiteSpace(samenvatting) ? null : samenvatting;
            var description = string.IsNullOrWhiteSpace(omschrijving) ? null : omschrijving;

            // Blank and whitespace values count as null on both sides, so an original description
            // of "  " and an empty field count as equal.
            if (description != (string.IsNullOrWhiteSpace(ActivityHelper.OriginalCheck.Description)
                   ? null
                   : ActivityHelper.OriginalCheck.Description)
               || xcomment != (string.IsNullOrWhiteSpace(ActivityHelper.OriginalCheck.Xcomment)
                   ? null
                   : ActivityHelper.OriginalCheck.Xcomment)
               || booleanvalue != ActivityHelper.OriginalCheck.BooleanValue
               || isChecked != ActivityHelper.OriginalCheck.Checked
               || _fotoGemaakt || _fotoVerwijderd || _persoonGekoppeld || _taakGekoppeld)
            {
                return true;
            }

            return false;
        }

        // we mogen er vanuit gaan dat deze taak voldoet aan alle schema regels, zo niet dan komt dat 
        private void HandleSave(object sender, EventArgs e)
        {
            // Validates, stops when nothing changed, then saves offline in the Lite version or
            // without connectivity and through PerformChecks otherwise.
            bool? ok = null;
            bool? nok = null;
            bool? klaar = null;
                                 
            if (!ActivityHelper.NewOneTimeTask)
            {
                ok = _tableItems[ok_nok_Index].Items[0].Bool;
                nok = _tableItems[ok_nok_Index].Items[1].Bool;
                klaar = _tableItems[klaarIndex].Items[1].Bool;
            }
            
            var samenvatting = _tableItems[klaarIndex].Items[0].Value;
            var omschrijving = _tableItems[1].Items[1].Value;

            var booleanvalue = ok.GetValueOrDefault()
                                   ? (bool?) true
                                   : nok.GetValueOrDefault() ? (bool?) false : null;

            var isChecked = klaar.GetValueOrDefault();
            var xcomment = string.IsNullOrWhiteSpace(samenvatting) ? null : samenvatting;
            var description = string.IsNullOrEmpty(omschrijving) ? null : omschrijving;

            // A description is required before anything else is checked.
            if (string.IsNullOrEmpty(omschrijving))
            {
                ShowAlert(Resources.GetString(Resource.String.omschrijvingLeeg));
                return;
            }
            
            // A handled task must have OK or NOK set.
            if (isChecked && booleanvalue == null)
            {
                ShowAlert(Resources.GetString(Resource.String.klaarZetten));
                return;
            }

            if (TaakIsChanged())
            {
                // Flags AlriZoContext for a refresh whenever a change is saved.
                AlriZoContext.Instance.ForceRefresh = true;

                // Offline path: the check is stored on the device and the screen closes after the
                // alert.
                if (Config.IsLiteVersion || Reachability.InternetConnectionStatus() == NetworkStatus.NotReachable)
                {
                    var currentCheck = Data.Instance.OneTimeChecks.FirstOrDefault(x => x.Id == ActivityHelper.Check.Id);

                    // A new check (Id 0), or one not kept on the device (opened through a link after
                    // it was handled here), is not in OneTimeChecks, so the edited object itself
                    // is stored.
                    if (ActivityHelper.Check.Id == 0 || currentCheck == null)
                    {
                        currentCheck = ActivityHelper.Check;
                    }

                    // The Uol* fields get the snapshot values only on the first offline edit, so
                    // later offline edits keep the values from before the first one.
                    if (currentCheck != null && !currentCheck.UpdatedOffline)
                    {
                        currentCheck.UolBooleanValue = ActivityHelper.OriginalCheck.BooleanValue;
                        currentCheck.UolChecked = ActivityHelper.OriginalCheck.Checked;
                        currentCheck.UolXcomment = ActivityHelper.OriginalCheck.Xcomment;
                        currentCheck.UolDescription = ActivityHelper.OriginalCheck.Description;
                        currentCheck.UolBasedOnListItemSevId = ActivityHelper.OriginalCheck.BasedOnListItemSevId;
                        currentCheck.UolPersoonId = ActivityHelper.OriginalCheck.PersoonId;
                        currentCheck.UpdatedOffline = true;

                        Data.Instance.UpdatesOffline = true;
                    }

                    // The edited values are then written whether or not this is the first offline
                    // edit.
                    currentCheck.Xcomment = xcomment;
                    currentCheck.BooleanValue = booleanvalue;
                    currentCheck.Checked = isChecked;
                    currentCheck.Description = description;
                    // No attached person stores PersoonId 0.
                    currentCheck.PersoonId = ActivityHelper.AttachPersonToTask != null
                                 ? ActivityHelper.AttachPersonToTask.Id
                                 : 0;

                    currentCheck.BasedOnListItemSevId = ActivityHelper.Check.BasedOnListItemSevId;
                    
                    currentCheck.IsCoupled = ActivityHelper
                                                       .Check.IsCoupled;

                    // wanneer dit een geheel nieuwe taak betreft moet deze naar de juiste lijst worden verplaatst
                    if (ActivityHelper.Check.Id == 0)
                    {
                        // A new task is stored under the chosen root list of a composed list,
                        // otherwise under the list itself.
                        if (SamengesteldeLijst)
                        {
                            var dropdownValue = _tableItems[ok_nok_Index].Items[0].Value;
                            // Saving stops while the dropdown still shows the placeholder.
                            if (dropdownValue == "Selecteer een lijst")
                            {
                                DoneLoading();
                                ShowAlert(Resources.GetString(Resource.String.lijstLeeg));
                                return;
                            }

                            // niet sure of deze lus ooit handmatig gevuld kan worden in dat geval mogen we deze dus niet
                            // de currentCheck overschrijven
                            var rootList = Data.Instance.RootCheckLists.FirstOrDefault(
                                x =>
                                x.CheckListId == ActivityHelper.CheckList.Id &&
                                x.Description == dropdownValue);

                            // When no root list matches the chosen text, the checklist's own Id is
                            // used.
                            if (rootList != null)
                            {
                                currentCheck.CheckListId = rootList.Id;
                            }
                            else
                            {
                                currentCheck.CheckListId = ActivityHelper.CheckList.Id;
                            }
                        }
                        else
                        {
                            currentCheck.CheckListId = ActivityHelper.CheckList.Id;
                        }
                    }

                    // in offline checks
                    if (currentCheck.Id == 0)
                    {
                        // A new check takes its list name from the chosen root list when one
                        // matches, otherwise from the current checklist.
                        var list =
                            Data.Instance.RootCheckLists.FirstOrDefault(
                                x => x.Id == currentCheck.CheckListId);

                        currentCheck.CheckListName = list != null ? list.CheckListName : ActivityHelper.CheckList.Name;
                    }

                    currentCheck.IsActive = true;
                    currentCheck.IsOneTime = true;
                    currentCheck.LocationId = ActivityHelper.Location.Id;
                    // The save time becomes EndInterval, which CreateTableItems later shows as the
                    // date of an existing check.
                    currentCheck.EndInterval = DateTime.Now;

                    // A photo taken this visit is stored; a deletion clears the stored photo;
                    // otherwise the photo fields are left as they are.
                    if (_fotoGemaakt)
                    {
                        currentCheck.Foto = _foto;
                        currentCheck.FotoIngevoegd = true;
                    }
                    else if (_fotoVerwijderd)
                    {
                        currentCheck.Foto = null;
                        currentCheck.FotoIngevoegd = false;
                    }

                    // In the Lite version a handled check is removed from the device and not added
                    // back below.
                    if (Config.IsLiteVersion && currentCheck.Checked)
                    {
                        Data.Instance.Checks.Remove(currentCheck);
                        ActivityHelper.Check = null;
                    }
                    else
                    {
                        ActivityHelper.Check = currentCheck;
                    }

                    // Adds the check only when it is not yet kept, so an edit does not add a
                    // duplicate.
                    if (ActivityHelper.Check != null && !Data.Instance.Checks.Contains(currentCheck))
                    {
                        Data.Instance.Checks.Add(currentCheck);
                    }
                    
                    Data.Instance.SaveChecks();
                    // NavigateAway runs once the alert is closed.
                    ShowAlert(Config.IsLiteVersion ? Resources.GetString(Resource.String.opgeslagenLite) : Resources.GetString(Resource.String.opgeslagen), NavigateAway);
                    // A new open report adds one, an open report handled now takes one off.
                    if (ActivityHelper.NewOneTimeTask ? !isChecked : isChecked && !ActivityHelper.OriginalCheck.Checked)
                    {
                        AlriZoContext.Instance.RecalculateReportNumbers(currentCheck);
                    }
                    return;  
                }

                // Online path; as offline, the Uol* fields take the snapshot values only when the
                // check has no offline edits yet.
                if (!ActivityHelper.Check.UpdatedOffline)
                {
                    ActivityHelper.Check.UolBooleanValue = ActivityHelper.OriginalCheck.BooleanValue;
                    ActivityHelper.Check.UolChecked = ActivityHelper.OriginalCheck.Checked;
                    ActivityHelper.Check.UolXcomment = ActivityHelper.OriginalCheck.Xcomment;
                    ActivityHelper.Check.UolDescription = ActivityHelper.OriginalCheck.Description;
                    ActivityHelper.Check.UolBasedOnListItemSevId =ActivityHelper.OriginalCheck.BasedOnListItemSevId;
                    ActivityHelper.Check.UolPersoonId = ActivityHelper.OriginalCheck.PersoonId;
                }

                ActivityHelper.Check.BooleanValue = booleanvalue;
                ActivityHelper.Check.Checked = isChecked;
                ActivityHelper.Check.Xcomment = xcomment;

                // The check sent to the service carries a photo only when one was taken this
                // visit; otherwise Foto is null and FotoIngevoegd false.
                if (_fotoGemaakt)
                {
                    ActivityHelper.Check.Foto = _foto;
                    ActivityHelper.Check.FotoIngevoegd = true;
                }
                else
                {
                    ActivityHelper.Check.Foto = null;
                    ActivityHelper.Check.FotoIngevoegd = false;
                }
                
                var listItemId = ActivityHelper.Check != null
                                     ? ActivityHelper.Check.ListItemId
                                     : 0;

                // Each StartNetworkCall here is paired with EndNetworkCall in the completion
                // handler or in the early return below.
                Config.StartNetworkCall();
                StartLoading(Resources.GetString(Resource.String.titleBarSave));

                ActivityHelper.Check.LocationId = ActivityHelper.Location.Id;
                ActivityHelper.Check.ListItemId = listItemId;

                // A composed list sends SamenGesteldeCheckListId, any other list its own Id; a new
                // task on a composed list is then moved to the chosen root list.
                if (SamengesteldeLijst)
                {
                    ActivityHelper.Check.CheckListId = ActivityHelper.Check.SamenGesteldeCheckListId;
                }
                else
                {
                    ActivityHelper.Check.CheckListId = ActivityHelper.CheckList.Id;
                }

                if (ActivityHelper.Check.Id == 0 && Data.Instance.RootCheckLists.Any() && SamengesteldeLijst)
                {
                    var dropdownValue = _tableItems[ok_nok_Index].Items[0].Value;

                    if (dropdownValue == "Selecteer een lijst")
                    {
                        // StartNetworkCall has already run, so the early return must end the call
                        // and the loading state itself.
                        Config.EndNetworkCall();
                        DoneLoading();
                        ShowAlert(Resources.GetString(Resource.String.lijstLeeg));
                        return;
                    }

                    var rootList = Data.Instance.RootCheckLists.FirstOrDefault(
                                    x =>
                                    x.CheckListId == ActivityHelper.CheckList.Id &&
                                    x.Description == dropdownValue);

                    if (rootList != null)
                    {
                        ActivityHelper.Check.CheckListId = rootList.Id;
                    }
                }
                
                ActivityHelper.Check.Description = description;
                ActivityHelper.Check.Xcomment = xcomment;
                // No attached person sends PersoonId 0.
                ActivityHelper.Check.PersoonId = ActivityHelper.AttachPersonToTask != null ? ActivityHelper.AttachPersonToTask.Id : 0;
                ActivityHelper.Check.IsOneTime = true;

                // Subscribed before the request is sent, so the completion cannot be missed.
                Config.Service.PerformChecksCompleted += ServiceOnPerformChecksCompleted;
                Config.Service.PerformChecksAsync(new PerformChecksRequest { Checks = new[] { ActivityHelper.Check } });

                // Report numbers are recalculated right after sending, without waiting for the
                // result, and again in the completion handler on success.
                AlriZoContext.Instance.RecalculateReportNumbers(ActivityHelper.Check);
            }
            else
            {
                // Nothing changed, so the screen closes without saving once the alert is closed.
                ShowAlert(Resources.GetString(Resource.String.geenAanpassingen), NavigateAway);
            }
        }

        private void ServiceOnPerformChecksCompleted(object sender, PerformChecksCompletedEventArgs e)
        {
            // Removes its own subscription; a resend adds it again, keeping one handler per
            // request.
            Config.Service.PerformChecksCompleted -= ServiceOnPerformChecksCompleted;

            RunOnUiThread(() =>
                              {
                                  DoneLoading();
                                  Config.EndNetworkCall();

                                  if (e.Error != null)
                                  {
                                      Config.HandleException(this, e.Error);
                                      return;
                                  }

                                  // After success the change flags and the photo bytes are reset,
                                  // so TaakIsChanged reports no change if the screen is still
                                  // used.
                                  if (e.Result.Success)
                                  {
                                      _fotoGemaakt = false;
                                      _persoonGekoppeld = false;
                                      _taakGekoppeld = false;
                                      _fotoVerwijderd = false;

                                      _foto = null;

                                      AlriZoContext.Instance.RecalculateReportNumbers(ActivityHelper.Check);

                                      ShowAlert(Resources.GetString(Resource.String.opgeslagen), NavigateAway);
                                  }
                                  else
                                  {
                                      // The server reports conflicting changes; the user either
                                      // overwrites them or drops this edit.
                                      if (e.Result.ChecksChangedOnServer.Any())
                                      {
                                          ShowAlertWithCancel(Title, Resources.GetString(Resource.String.checkIsChanged), Resources.GetString(Resource.String.yes), Resources.GetString(Resource.String.no),
                                                        () =>
                                                            {
                                                                // Overwrite makes the resent check replace the
                                                                // server's version.
                                                                ActivityHelper.Check.Overwrite = true;

                                                                var performChecksRequest = new PerformChecksRequest
                                                                                               {
                                                                                                   Checks = new[] { ActivityHelper.Check }
                                                                                               };

                                                                Config.Service.PerformChecksCompleted += ServiceOnPerformChecksCompleted;
                                                                Config.StartNetworkCall();
                                                                StartLoading(Resources.GetString(Resource.String.titleBarSave));
                                                                Config.Service.PerformChecksAsync(performChecksRequest);
                                                            },
                                                        () =>
                                                            {
                                                                // Declining saves nothing, flags a refresh and
                                                                // closes the screen.
                                                                AlriZoContext.Instance.ForceRefresh = true;
                                                                ShowAlert(Resources.GetString(Resource.String.geenAanpassingen), NavigateAway);

                                                            });
                                      }
                                      else
                                      {
                                          // Any other failure shows the service message and keeps
                                          // the screen open with its edits.
                                          ShowAlert(e.Result.Message);
                                      }
                                  }
                              });
        }

        /// <summary>
        /// Leaving after a link-opened check clears LinkCheckId and goes home; otherwise the screen
        /// closes normally.
        /// </summary>
        private void NavigateAway()
        {
            RunOnUiThread(() =>
                                  {
                                      if (ActivityHelper.LinkCheckId != null)
                                      {
                                          ActivityHelper.LinkCheckId = null;
                                          GoHome();
                                      }
                                      else
                                      {
                                          // Calling the base method skips this class's
                                          // OnBackPressed, so leaving does not ask about unsaved
                                          // changes again.
                                          base.OnBackPressed();
                                      }
                                  });
        }

        /// <summary>
        /// Asks to save when anything changed; yes runs HandleSave, which ignores its arguments,
        /// and no leaves without saving.
        /// </summary>
        public override void OnBackPressed()
        {
            if (TaakIsChanged())
            {
                ShowAlertWithCancel(Resources.GetString(Resource.String.meldingDrukken), Resources.GetString(Resource.String.saveCurrentDoc), Resources.GetString(Resource.String.yes),
                                    Resources.GetString(Resource.String.no), () => HandleSave(null, null), NavigateAway);
            }
            else
            {
                NavigateAway();
            }
        }

        private void CreateDirectoryForPictures()
        {
            // A subfolder of the shared public Pictures directory; Mkdirs also creates missing
            // parent folders.
            _dir = new File(Environment.GetExternalStoragePublicDirectory(Environment.DirectoryPictures), "RENSANOR");
            if (!_dir.Exists())
            {
                _dir.Mkdirs();
            }
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Any camera result other than Canceled is read, since the image itself is in _file.
            if (requestCode == CAMERA_ACTIVITY && resultCode != Result.Canceled)
            {
                // Without a known target file there is no image to read, so an error alert is
                // shown.
                if (_file == null)
                {
                    RunOnUiThread(() => ShowAlert("Er is een fout opgetreden bij het maken van de foto, probeer het opnieuw"));
                    return;
                }
                // The image is loaded through BitmapHelper with 1024 as its size argument, to keep
                // the stored bytes small.
                var bitmap = BitmapHelper.LoadAndResizeBitmap(_file.Path, 1024);

                // The temporary file is deleted right after reading; from here only _foto holds
                // the picture.
                _file.Delete();

                // When no bitmap could be loaded, no photo is recorded and the table stays as it
                // was.
                if (bitmap == null)
                    return;

                var stream = new MemoryStream();
                // Compressed as JPEG at quality 100; these bytes are what a save stores or sends.
                bitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
                _foto = stream.ToArray();
                _fotoGemaakt = true;

                // The first group named "" is group 2, since groups 0 and 1 carry names; renaming
                // its add-photo button lets the next tap open the viewer.
                var item = _tableItems.First(x => x.Name == "").Items.FirstOrDefault(x => x.Name == Resources.GetString(Resource.String.fotoToevoegen));
                if(item != null)
                {
                    item.Name = this.Resources.GetString(Resource.String.foto);    
                }
                RefreshData();
            }
        }
    }
}
