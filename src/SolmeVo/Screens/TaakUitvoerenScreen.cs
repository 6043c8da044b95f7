/*
 * Shows one check of a checklist at a location as an editable form, lets the user take or view a
 * photo, and saves the result either to local data (lite version or no connection) or through the
 * remote service. The check, its checklist name, the location id and any link ids come in through
 * static ActivityHelper state, and saving writes back into it. CreateTableItems fills _tableItems
 * in a fixed order, and the change handler, TaakIsChanged and HandleSave read the switches and
 * comment back by group and item index. Every service call subscribes a completion handler first;
 * that handler unsubscribes itself and finishes on the UI thread.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Widget;
using SolmeVo.AppContext;
using SolmeVo.Helper;
using SolmeVo.Helper.DataTable;
using MobileService.Interface.Check;
using MobileService.Interface.CheckList;
using MobileService.Interface.Location;
using Uri = Android.Net.Uri;
using Context = SolmeVo.AppContext;
using Java.IO;

#endregion

namespace SolmeVo.Screens
{
    /// <summary>
    /// With SingleTop, an intent for this screen while it is already on top of the stack goes to
    /// the existing instance instead of creating a new one.
    /// </summary>
    [Activity(Label = "Taak uitvoeren", Theme = "@style/customTheme", LaunchMode = LaunchMode.SingleTop)]
    public class TaakUitvoerenScreen : BaseActivity
    {
        /// <summary>
        /// Request code passed to StartActivityForResult; OnActivityResult ignores results carrying
        /// any other code.
        /// </summary>
        private const int CAMERA_ACTIVITY = 1;
        /// <summary>
        /// Group order is relied on by index elsewhere: [0] header and photo row, [1]
        /// finished/forgotten switches, [2] comment and performed switch. Reordering rows in
        /// CreateTableItems breaks the change handler, TaakIsChanged and HandleSave.
        /// </summary>
        private readonly List<BasicTableViewItemGroup> _tableItems = new List<BasicTableViewItemGroup>();
        /// <summary>
        /// Built once over the same list instance; later updates refill or edit _tableItems and
        /// then call ReloadData through RefreshData.
        /// </summary>
        private BasicTableForm _source;
        private ScrollView _view;
        /// <summary>
        /// Target file the camera app writes to; set in GoCamera and read then deleted in
        /// OnActivityResult.
        /// </summary>
        private File _file;
        private File _dir;
        /// <summary>
        /// JPEG bytes of the photo taken on this screen; takes precedence over
        /// ActivityHelper.Check.Foto when viewing and is cleared after a successful online save.
        /// </summary>
        private byte[] _foto;
        /// <summary>
        /// Both photo flags count as a change in TaakIsChanged; a delete sets _fotoVerwijderd and
        /// clears _fotoGemaakt, so at most one applies when saving.
        /// </summary>
        private bool _fotoGemaakt;
        private bool _fotoVerwijderd;
        /// <summary>
        /// Name of the first group, used to find that group again when the photo row label is
        /// switched between add and view.
        /// </summary>
        private string Header { get; set; }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Placeholders give CreateTableItems objects to read when the screen is opened from a
            // link and the real check is only known after the lookup further down.
            if (ActivityHelper.Check == null) ActivityHelper.Check = new Check();
            if (ActivityHelper.CheckList == null) ActivityHelper.CheckList = new CheckList();

            // The picture folder must exist before GoCamera points the camera app at a file inside
            // it.
            CreateDirectoryForPictures();
            // Builds rows from whatever ActivityHelper.Check holds now; the link path rebuilds
            // them once the linked check is found.
            CreateTableItems();

            _view = new ScrollView(this) { Id = 99 };
            _source = new BasicTableForm(this, _tableItems, _view);
            View sourceView = _source.GetView();
            sourceView.Focusable = true;
            sourceView.FocusableInTouchMode = true;
            _view.AddView(sourceView);
            SetLayout(_view);

            // The top bar shows the activity label given in the Activity attribute.
            Window.FindViewById<TextView>(Resource.Id.topbar_title).Text = Title;

            Button leftButton = Window.FindViewById<Button>(Resource.Id.btn_left);
            // Only the save button is shown; going back goes through OnBackPressed and its
            // unsaved-changes prompt.
            leftButton.Visibility = ViewStates.Gone;

            Button rightButton = Window.FindViewById<Button>(Resource.Id.btn_right);
            rightButton.Text = Resources.GetString(Resource.String.Save);
            rightButton.Visibility = ViewStates.Visible;
            rightButton.Click += HandleSave;

            // Rows are told apart by their display name, which comes from the same resource
            // strings CreateTableItems uses, so a renamed string changes both sides together.
            _source.DataChanged += delegate(object sender, DataChangedEventArgs e)
                                       {
                                           if (e.Name == Resources.GetString(Resource.String.FieldFinished))
                                           {
                                               // Finished and forgotten act as a pair of exclusive
                                               // options: a change on finished turns forgotten off,
                                               // and the next branch does the reverse. Both can
                                               // also be off, which maps to a null BooleanValue.
                                               if (_tableItems[1].Items[1].Bool == true)
                                                   _tableItems[1].Items[1].Bool = false;
                                           }
                                           else if (e.Name == Resources.GetString(Resource.String.FieldForgotten))
                                           {
                                               if (_tableItems[1].Items[0].Bool == true)
                                                   _tableItems[1].Items[0].Bool = false;
                                           }
                                           else if (e.Name == Resources.GetString(Resource.String.WebshopUrl))
                                           {
                                               // Opens the check's webshop address in whichever app
                                               // handles viewing that URI.
                                               var intent = new Intent(Intent.ActionView, Uri.Parse(ActivityHelper.Check.WebshopUrl));
                                               StartActivity(intent);
                                           }
                                           else if (e.Name == Resources.GetString(Resource.String.AdditionalInformation))
                                           {
                                               // The additional-information row carries no value of
                                               // its own; its text is taken from the check and
                                               // shown in an alert.
                                               ShowAlert(ActivityHelper.Check.AdditionalInfo);
                                           }
                                           else if (e.Name == Resources.GetString(Resource.String.FotoAdd))
                                           {
                                               GoCamera();
                                           }
                                           else if (e.Name == Resources.GetString(Resource.String.FotoView))
                                           {
                                               // A photo taken here wins over the one on the check;
                                               // only when neither is in memory is the image
                                               // fetched from the server.
                                               if (_foto != null || ActivityHelper.Check.Foto != null)
                                               {
                                                   ShowFoto(_foto ?? ActivityHelper.Check.Foto);
                                               }
                                               else if (ActivityHelper.Check.Foto == null)
                                               {
                                                   // Network state and loading indicator are started
                                                   // before the request and ended in
                                                   // Service_GetCheckImageCompleted.
                                                   Context.Config.StartNetworkCall();
                                                   StartLoading(Resources.GetString(Resource.String.FetchingDefinitiveData));

                                                   // Subscribing before the async call starts makes
                                                   // sure the completion cannot arrive before the
                                                   // handler is attached.
                                                   Context.Config.Service.GetCheckImageCompleted += Service_GetCheckImageCompleted;
                                                   // The image is requested by its document id together
                                                   // with the check and location it belongs to.
                                                   Context.Config.Service.GetCheckImageAsync(new GetCheckImageRequest
                                                                                                  {
                                                                                                      DocumentId = ActivityHelper.Check.FotoDocumentId,
                                                                                                      CheckId = ActivityHelper.Check.Id,
                                                                                                      LocationId = ActivityHelper.Check.LocationId
                                                                                                  });
                                               }
                                           }
                                       };

            // Vanuit link
            if (ActivityHelper.LinkCheckId != null)
            {
                // The linked check is looked up online when possible, otherwise among the checks
                // stored locally.
                GetChecksRequest request;
                if (Context.Config.InternetAvailable)
                {
                    // Missing link ids are sent as 0.
                    request = new GetChecksRequest
                                  {
                                      CheckListId = ActivityHelper.LinkCheckListId ?? 0,
                                      LocationId = ActivityHelper.LinkLocationId ?? 0
                                  };
                    // The handler is attached before the call and removes itself in
                    // ServiceOnGetChecksCompleted.
                    Context.Config.Service.GetChecksCompleted += ServiceOnGetChecksCompleted;
                    Context.Config.StartNetworkCall();
                    StartLoading(Resources.GetString(Resource.String.FetchingLastData));

                    Context.Config.Service.GetChecksAsync(request);
                }
                else
                {
                    // Zoek taak id bij taken
                    ActivityHelper.Check = Context.Data.Instance.Checks.FirstOrDefault(x => x.Id == ActivityHelper.LinkCheckId);

                    // An unknown check id ends the screen: the alert's callback navigates away,
                    // and return skips building the form for a null check.
                    if (ActivityHelper.Check == null)
                    {
                        ShowAlert(Resources.GetString(Resource.String.TaakNietGekoppeldEnNietGevonden), NavigateAway);
                        return;
                    }

                    // Only the name is filled in, which is all CreateTableItems and GoCamera read
                    // from the checklist.
                    ActivityHelper.CheckList = new CheckList { Name = ActivityHelper.Check.CheckListName };

                    // Rows are rebuilt from the found check, and the view is refreshed to show
                    // them.
                    CreateTableItems();
                    RefreshData();
                }
            }
        }

        /// <summary>
        /// Unsubscribing first means each request gets exactly one delivery to this handler, even
        /// if the photo row is tapped again later.
        /// </summary>
        private void Service_GetCheckImageCompleted(object sender, GetCheckImageCompletedEventArgs e)
        {
            Context.Config.Service.GetCheckImageCompleted -= Service_GetCheckImageCompleted;
            RunOnUiThread(() =>
                          {
                              Context.Config.EndNetworkCall();
                              DoneLoading();

                              // Errors go to the shared exception handler and nothing is shown.
                              if (e.Error != null)
                              {
                                  Context.Config.HandleException(this, e.Error);
                                  return;
                              }

                              // The fetched bytes go only to ShowFoto and are not stored on the
                              // check, so viewing again after this fetches from the server again.
                              if (e.Result.ImageData != null)
                              {
                                  ShowFoto(e.Result.ImageData);
                              }
                          });
        }

        private void ShowFoto(byte[] foto)
        {
            // Removed first, so after several views one delete runs the handler once; OnDestroy
            // removes it for good.
            AlriZoContext.Instance.DeletePhotoDone -= Instance_DeletePhotoDone;
            AlriZoContext.Instance.DeletePhotoDone += Instance_DeletePhotoDone;
            // The photo and its deletable flag reach FotoTonenScreen through static ActivityHelper
            // fields instead of the intent.
            ActivityHelper.Foto = foto;
            ActivityHelper.FotoDeleteable = true;
            var intent = new Intent(this, typeof(FotoTonenScreen));
            StartActivity(intent);
        }

        private void Instance_DeletePhotoDone(object sender, EventArgs e)
        {
            // Foto is verwijderd wijzig tekst naar foto invoegen
            BasicTableViewItem item =
                _tableItems.First(x => x.Name == Header).Items.FirstOrDefault(
                    x => x.Name == Resources.GetString(Resource.String.FotoView));
            // The row is only renamed if it currently reads as view; null means it already reads
            // as add.
            if (item != null)
            {
                item.Name = Resources.GetString(Resource.String.FotoAdd);
            }
            // Marks the deletion for TaakIsChanged and HandleSave, which then clear FotoIngevoegd
            // when saving.
            _fotoVerwijderd = true;
            _fotoGemaakt = false;
            // Only redraws from _tableItems, so switch and comment values the user already entered
            // are kept.
            RefreshData();
        }

        private bool IsThereAnAppToTakePictures()
        {
            // Returns true when at least one activity resolves the image capture intent as a
            // default handler.
            var intent = new Intent(MediaStore.ActionImageCapture);
            IList<ResolveInfo> availableActivities =
                PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }

        private void GoCamera()
        {
            // Without a camera app the intent would have nothing to start, so the user gets an
            // alert instead.
            if (!IsThereAnAppToTakePictures())
            {
                ShowAlert(Resources.GetString(Resource.String.NoCameraAvailable));
                return;
            }

            var intent = new Intent(MediaStore.ActionImageCapture);

            // First throws if ActivityHelper.LocationId has no match in the local locations.
            Location location = Context.Data.Instance.Locations.First(x => x.Id == ActivityHelper.LocationId);

            // The GUID makes every shot a new file, for example location "North" and checklist
            // "Weekly" give North-Weekly-<guid>.jpg in _dir.
            _file = new File(_dir, String.Format("{0}-{1}-{2}.jpg", location.Name, ActivityHelper.CheckList.Name, Guid.NewGuid()));
            // ExtraOutput makes the camera app write the full image to _file rather than returning
            // a thumbnail in the result intent.
            intent.PutExtra(MediaStore.ExtraOutput, Uri.FromFile(_file));
            intent.PutExtra("android.intent.extra.screenOrientation", ScreenOrientation.Portrait.ToString());
            // The outcome arrives in OnActivityResult with CAMERA_ACTIVITY as request code.
            StartActivityForResult(intent, CAMERA_ACTIVITY);
        }

        /// <summary>
        /// Same pattern as the image callback: unsubscribe, then finish on the UI thread.
        /// </summary>
        private void ServiceOnGetChecksCompleted(object sender, GetChecksCompletedEventArgs e)
        {
            Context.Config.Service.GetChecksCompleted -= ServiceOnGetChecksCompleted;

            RunOnUiThread(() =>
                              {
                                  Context.Config.EndNetworkCall();
                                  DoneLoading();
                                  if (e.Error != null)
                                  {
                                      Context.Config.HandleException(this, e.Error);
                                      return;
                                  }
                                  if (e.Result.Success)
                                  {
                                      // Picks the linked check out of all checks returned for the
                                      // linked checklist and location.
                                      ActivityHelper.Check = e.Result.Checks.FirstOrDefault(x => x.Id == ActivityHelper.LinkCheckId);

                                      if (ActivityHelper.Check == null)
                                      {
                                          ShowAlert(Resources.GetString(Resource.String.TaakNietGekoppeldEnNietGevonden), NavigateAway);
                                          return;
                                      }

                                      // Only the name is filled in, as in the offline link path.
                                      ActivityHelper.CheckList = new CheckList { Name = ActivityHelper.Check.CheckListName };

                                      CreateTableItems();
                                      RefreshData();
                                  }
                                  else
                                  {
                                      // On an unsuccessful result the server's message is shown
                                      // and the placeholder form stays.
                                      ShowAlert(e.Result.Message);
                                  }
                              });
        }

        /// <summary>
        /// Redraws the form from _tableItems without rebuilding it; callers that need new rows call
        /// CreateTableItems first.
        /// </summary>
        private void RefreshData()
        {
            _view.RemoveAllViews();
            _source.ReloadData();

            View sourceView = _source.GetView();
            sourceView.Focusable = true;
            sourceView.FocusableInTouchMode = true;
            _view.AddView(sourceView);
        }

        private void CreateTableItems()
        {
            // Clearing first lets this run several times (initial build, after a link lookup)
            // without duplicating groups.
            _tableItems.Clear();

            // First throws when the location id is not found in local data.
            Location location = Context.Data.Instance.Locations.First(x => x.Id == ActivityHelper.LocationId);

            // For example location "North" and checklist "Weekly" give the header "North: Weekly".
            Header = String.Format("{0}: {1}", location.Name, ActivityHelper.CheckList.Name);

            var itemGroup = new BasicTableViewItemGroup { Name = Header };

            itemGroup.Items.Add(new BasicTableViewItem
                                    {
                                        Name = Resources.GetString(Resource.String.Task),
                                        Value = ActivityHelper.Check.Description,
                                        Type = BasicTableViewItem.BasicTableCellType.LabelSingleLarge
                                    });
            // A null EndInterval becomes DateTime.MinValue through GetValueOrDefault and is shown
            // as that date.
            itemGroup.Items.Add(new BasicTableViewItem
                                    {
                                        Name = Resources.GetString(Resource.String.LastPerformed),
                                        Value = ActivityHelper.Check.EndInterval.GetValueOrDefault().ToShortDateString(),
                                        Type = BasicTableViewItem.BasicTableCellType.Label
                                    });
            // Optional rows are added only for non-blank values, so positions inside group 0 vary;
            // nothing reads group 0 by index.
            if (!String.IsNullOrWhiteSpace(ActivityHelper.Check.WebshopUrl))
            {
                itemGroup.Items.Add(new BasicTableViewItem
                                        {
                                            Name = Resources.GetString(Resource.String.WebshopUrl),
                                            Value = ActivityHelper.Check.WebshopUrl,
                                            Type = BasicTableViewItem.BasicTableCellType.UrlButton
                                        });
            }
            if (!String.IsNullOrWhiteSpace(ActivityHelper.Check.AdditionalInfo))
            {
                itemGroup.Items.Add(new BasicTableViewItem
                                        {
                                            Name = Resources.GetString(Resource.String.AdditionalInformation),
                                            Type = BasicTableViewItem.BasicTableCellType.UrlButton
                                        });
            }
            // The label decides what a tap does in the change handler: view when the check has a
            // photo, add otherwise.
            if (ActivityHelper.Check.FotoIngevoegd)
            {
                itemGroup.Items.Add(new BasicTableViewItem
                                        {
                                            Name = Resources.GetString(Resource.String.FotoView),
                                            Type = BasicTableViewItem.BasicTableCellType.UrlButton
                                        });
            }
            else
            {
                itemGroup.Items.Add(new BasicTableViewItem
                                        {
                                            Name = Resources.GetString(Resource.String.FotoAdd),
                                            Type = BasicTableViewItem.BasicTableCellType.UrlButton
                                        });
            }

            _tableItems.Add(itemGroup);

            // Group 1 maps the nullable BooleanValue onto two switches: true turns finished on,
            // false turns forgotten on, null leaves both off.
            itemGroup = new BasicTableViewItemGroup { Name = Resources.GetString(Resource.String.Notification) };

            itemGroup.Items.Add(new BasicTableViewItem
                                    {
                                        Name = Resources.GetString(Resource.String.FieldFinished),
                                        Bool = ActivityHelper.Check.BooleanValue == true,
                                        Type = BasicTableViewItem.BasicTableCellType.Switch
                                    });
            itemGroup.Items.Add(new BasicTableViewItem
                                    {
                                        Name = Resources.GetString(Resource.String.FieldForgotten),
                                        Bool = ActivityHelper.Check.BooleanValue == false,
                                        Type = BasicTableViewItem.BasicTableCellType.Switch
                                    });

            _tableItems.Add(itemGroup);

            // Group 2 holds the comment at index 0 and the performed switch at index 1; the
            // optional reporter-name row comes after them.
            itemGroup = new BasicTableViewItemGroup { Name = "" };

            itemGroup.Items.Add(new BasicTableViewItem
                                    {
                                        Name = Resources.GetString(Resource.String.Comment),
                                        Value = ActivityHelper.Check.Xcomment,
                                        Type = BasicTableViewItem.BasicTableCellType.TextLarge
                                    });
            itemGroup.Items.Add(new BasicTableViewItem
                                    {
                                        Name = Resources.GetString(Resource.String.Performed),
                                        Bool = ActivityHelper.Check.Checked,
                                        Type = BasicTableViewItem.BasicTableCellType.Switch
                                    });
            if (ActivityHelper.OneTimeTasks)
            {
                itemGroup.Items.Add(new BasicTableViewItem
                                        {
                                            Name = Resources.GetString(Resource.String.MelderName),
                                            Value = ActivityHelper.Check.IsOneTime ? ActivityHelper.Check.MelderNaam : "",
                                            Type = BasicTableViewItem.BasicTableCellType.Label
                                        });
            }

            _tableItems.Add(itemGroup);
        }

        /// <summary>
        /// Kijk of er iets is gevuld in het formulier.
        /// </summary>
        /// <returns></returns>
        private bool TaakIsChanged()
        {
            // Reads the form by the fixed positions set up in CreateTableItems.
            bool? taakVergeten = _tableItems[1].Items[1].Bool;
            bool? taakKlaar = _tableItems[1].Items[0].Bool;
            bool? taakUitgevoerd = _tableItems[2].Items[1].Bool;
            string xComment = _tableItems[2].Items[0].Value;

            // Finished wins over forgotten: finished gives true, forgotten alone gives false,
            // neither gives null.
            bool? boolean = taakKlaar == true
                                ? true
                                : taakVergeten == true ? false : (bool?) null;

            bool checkd = taakUitgevoerd == true;
            // Blank text becomes null on both sides of the comparison, so empty, whitespace-only
            // and null comments count as equal.
            string xcmt = String.IsNullOrWhiteSpace(xComment) ? null : xComment;

            // Any difference in comment, finished/forgotten state or performed flag, or any photo
            // taken or deleted, counts as a change.
            if (xcmt != (String.IsNullOrWhiteSpace(ActivityHelper.Check.Xcomment)
                                ? null
                                : ActivityHelper.Check.Xcomment)
                || boolean != ActivityHelper.Check.BooleanValue
                || checkd != ActivityHelper.Check.Checked
                || _fotoGemaakt || _fotoVerwijderd)
            {
                return true;
            }

            return false;
        }

        private void HandleSave(object sender, EventArgs e)
        {
            // Same derivation as TaakIsChanged, repeated here because these values are written to
            // the check.
            bool? taakVergeten = _tableItems[1].Items[1].Bool;
            bool? taakKlaar = _tableItems[1].Items[0].Bool;
            bool? taakUitgevoerd = _tableItems[2].Items[1].Bool;
            string xComment = _tableItems[2].Items[0].Value;

            bool? boolean = taakKlaar == true
                                ? true
                                : taakVergeten == true ? false : (bool?) null;

            bool checkd = taakUitgevoerd == true;
            string xcmt = String.IsNullOrWhiteSpace(xComment) ? null : xComment;

            // Opmerkig is incorrect omdat er geen notitie is gepland
            if (checkd && boolean == null)
            {
                // Saving stops here and the screen stays open for correction.
                ShowAlert(Resources.GetString(Resource.String.NoteIncorrectNotePlanned));
                return;
            }

            // When nothing changed the user is told so and leaves without any save.
            if (TaakIsChanged())
            {
                // Signals AlriZoContext that its data must be refreshed after this save.
                AlriZoContext.Instance.ForceRefresh = true;

                if (Context.Config.IsLiteVersion || Reachability.InternetConnectionStatus() == NetworkStatus.NotReachable) // Als je met een fysieke check in het veld werkt
                {
                    // First throws if the check is not among the locally stored checks.
                    Check localCheck = Context.Data.Instance.Checks.First(x => x.Id == ActivityHelper.Check.Id);

                    // The previous values are copied into the Uol fields only on the first offline
                    // edit, so after several offline saves they still hold the state from before
                    // the first one.
                    if (localCheck.UpdatedOffline == false)
                    {
                        localCheck.UolBooleanValue = ActivityHelper.Check.BooleanValue;
                        localCheck.UolChecked = ActivityHelper.Check.Checked;
                        localCheck.UolXcomment = ActivityHelper.Check.Xcomment;
                        localCheck.UolDescription = ActivityHelper.Check.Description;
                        localCheck.UolBasedOnListItemSevId = ActivityHelper.Check.BasedOnListItemSevId;
                        localCheck.UolPersoonId = ActivityHelper.Check.PersoonId;
                        localCheck.UpdatedOffline = true;
                        // Global marker that local data holds updates not yet sent.
                        Context.Data.Instance.UpdatesOffline = true;
                    }

                    // The new values go onto the stored local object, not onto
                    // ActivityHelper.Check.
                    localCheck.Xcomment = xcmt;
                    localCheck.BooleanValue = boolean;
                    localCheck.Checked = checkd;

                    // A new photo wins over a deletion; a deletion clears only the flag, and the
                    // stored bytes stay.
                    if (_fotoGemaakt)
                    {

                        localCheck.Foto = _foto;
                        localCheck.FotoIngevoegd = true;
                    }
                    else if (_fotoVerwijderd)
                    {
                        localCheck.FotoIngevoegd = false;
                    }

                    // is de lite versie en taak is uitgevoerd verwijder uit lijst
                    if (Context.Config.IsLiteVersion && localCheck.Checked)
                    {
                        // The check leaves the local list and ActivityHelper.Check is cleared, so
                        // nothing after this may read it.
                        Context.Data.Instance.Checks.Remove(localCheck);
                        ActivityHelper.Check = null;
                    }
                    else
                    {
                        ActivityHelper.Check = localCheck;
                    }

                    // Persists the local checks so the changes survive a restart.
                    Context.Data.Instance.SaveChecks();

                    // The message differs because only the non-lite version still syncs later.
                    ShowAlert(Context.Config.IsLiteVersion
                                  ? Resources.GetString(Resource.String.CheckSaved)
                                  : Resources.GetString(Resource.String.CheckSavedSyncOnLogin), NavigateAway);
                }
                else
                {
                    // Skipped when an offline edit already filled the Uol fields, so the earlier
                    // snapshot is kept.
                    if (!ActivityHelper.Check.UpdatedOffline)
                    {
                        ActivityHelper.Check.UolBooleanValue = ActivityHelper.Check.BooleanValue;
                        ActivityHelper.Check.UolChecked = ActivityHelper.Check.Checked;
                        ActivityHelper.Check.UolXcomment = ActivityHelper.Check.Xcomment;
                        ActivityHelper.Check.UolDescription = ActivityHelper.Check.Description;
                        ActivityHelper.Check.UolBasedOnListItemSevId = ActivityHelper.Check.BasedOnListItemSevId;
                        ActivityHelper.Check.UolPersoonId = ActivityHelper.Check.PersoonId;
                    }

                    // The shared check object is changed before sending, so it holds the new
                    // values even if the request fails.
                    ActivityHelper.Check.BooleanValue = boolean;
                    ActivityHelper.Check.Checked = checkd;
                    ActivityHelper.Check.Xcomment = xcmt;

                    if (_fotoGemaakt)
                    {
                        ActivityHelper.Check.Foto = _foto;
                        ActivityHelper.Check.FotoIngevoegd = true;
                    }
                    else if (_fotoVerwijderd)
                    {
                        ActivityHelper.Check.FotoIngevoegd = false;
                    }

                    // A single-check request; the server answer decides success or conflict in
                    // ServiceOnPerformChecksCompleted.
                    var request = new PerformChecksRequest { Checks = new[] { ActivityHelper.Check } };

                    // Attached before the call; the handler removes itself when the result
                    // arrives.
                    Context.Config.Service.PerformChecksCompleted += ServiceOnPerformChecksCompleted;

                    
                    Context.Config.StartNetworkCall();
                    StartLoading(Resources.GetString(Resource.String.Save));

                    Context.Config.Service.PerformChecksAsync(request);
                }
            }
            else
            {
                ShowAlert(Resources.GetString(Resource.String.NoChangesMade), NavigateAway);
            }
        }

        private void ServiceOnPerformChecksCompleted(object sender, PerformChecksCompletedEventArgs e)
        {
            // Removing the handler here is what allows the overwrite retry below to attach it
            // again without doubling it.
            Context.Config.Service.PerformChecksCompleted -= ServiceOnPerformChecksCompleted;

            RunOnUiThread(() =>
                              {
                                  DoneLoading();
                                  Context.Config.EndNetworkCall();
                                  if (e.Error != null)
                                  {
                                      Context.Config.HandleException(this, e.Error);
                                      return;
                                  }

                                  // On success the local photo state is dropped and report numbers
                                  // are recalculated for this check before leaving.
                                  if (e.Result.Success)
                                  {
                                      _fotoGemaakt = false;
                                      _foto = null;
                                      AlriZoContext.Instance.RecalculateReportNumbers(ActivityHelper.Check);
                                      ShowAlert(Resources.GetString(Resource.String.CheckSaved), NavigateAway);
                                  }
                                  else
                                  {
                                      // A non-empty ChecksChangedOnServer means the server holds
                                      // newer data; the user chooses between overwriting it and
                                      // dropping the edit.
                                      if (e.Result.ChecksChangedOnServer.Any())
                                      {
                                          string title = Title;
                                          string message = Resources.GetString(Resource.String.TaskDefinitiveDataTitle);
                                          string buttonOk = Resources.GetString(Resource.String.Yes);
                                          string buttonCancel = Resources.GetString(Resource.String.No);

                                          // Sets Overwrite and resends the same check with this
                                          // same handler attached again, so the retry's result
                                          // comes back through this method.
                                          Action doOverwrite = () =>
                                                                   {
                                                                       ActivityHelper.Check.Overwrite = true;

                                                                       var request = new PerformChecksRequest
                                                                                         {
                                                                                             Checks =
                                                                                                 new[]
                                                                                                     {
                                                                                                         ActivityHelper.Check
                                                                                                     }
                                                                                         };
                                                                       Context.Config.Service.PerformChecksCompleted +=
                                                                           ServiceOnPerformChecksCompleted;

                                                                       Context.Config.StartNetworkCall();
                                                                       StartLoading(Resources.GetString(Resource.String.Save));

                                                                       Context.Config.Service.PerformChecksAsync(request);
                                                                   };

                                          // Nothing is resent; ForceRefresh is set and the screen
                                          // closes, while the in-memory check still holds the
                                          // edited values.
                                          Action doCancel = () =>
                                                                {
                                                                    AlriZoContext.Instance.ForceRefresh = true;
                                                                    ShowAlert(Resources.GetString(Resource.String.NoChangesMade), NavigateAway);
                                                                };

                                          ShowAlertWithCancel(title, message, buttonOk, buttonCancel, doOverwrite, doCancel);
                                      }
                                      else
                                      {
                                          // Any other failure shows the server's message and keeps
                                          // the screen open so the user can try again.
                                          ShowAlert(e.Result.Message);
                                      }
                                  }
                              });
        }

        /// <summary>
        /// Runs on the UI thread because it is also used as a callback from alerts.
        /// </summary>
        private void NavigateAway()
        {
            RunOnUiThread(() =>
                              {
                                  // A screen opened from a link clears the link id and goes to the
                                  // home screen; otherwise it calls the base back handling
                                  // directly, which skips the unsaved-changes prompt in this
                                  // class's override.
                                  if (ActivityHelper.LinkCheckId != null)
                                  {
                                      ActivityHelper.LinkCheckId = null;
                                      GoHome();
                                  }
                                  else
                                  {
                                      base.OnBackPressed();
                                  }
                              });
        }

        public override void OnBackPressed()
        {
            // With unsaved changes the user picks: yes runs HandleSave, which can still stop on
            // validation, and no leaves without saving.
            if (TaakIsChanged())
            {
                string message = Resources.GetString(Resource.String.NotSaved);
                string title = Resources.GetString(Resource.String.NotSavedTitle);
                string buttonOk = Resources.GetString(Resource.String.Yes);
                string buttonCancel = Resources.GetString(Resource.String.No);
                ShowAlertWithCancel(title, message, buttonOk, buttonCancel, () => HandleSave(null, null), NavigateAway);
            }
            else
            {
                NavigateAway();
            }
        }

        protected override void OnDestroy()
        {
            // The shared AlriZoContext instance outlives this activity; removing the handler stops
            // it calling into a destroyed screen.
            AlriZoContext.Instance.DeletePhotoDone -= Instance_DeletePhotoDone;
            base.OnDestroy();
        }

        private void CreateDirectoryForPictures()
        {
            // A fixed subfolder of the public pictures directory holds the camera output until it
            // is resized.
            _dir = new File(Android.OS.Environment.GetExternalStoragePublicDirectory(
                Android.OS.Environment.DirectoryPictures), "RENSANOR");

            if (!_dir.Exists())
            {
                // Mkdirs also creates any missing parent folders.
                _dir.Mkdirs();
            }
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Results from other requests and cancelled captures are ignored, leaving the photo
            // state unchanged.
            if (requestCode != CAMERA_ACTIVITY || resultCode == Result.Canceled)
            {
                return;
            }

            // Resize bitmap
            Bitmap resizedBitmap = BitmapHelper.LoadAndResizeBitmap(_file.Path, 1024);

            // Delete original picture
            _file.Delete();

            // The full-size file is already deleted at this point, so a failed load leaves no
            // photo and no flag set.
            if (resizedBitmap == null)
            {
                return;
            }

            // Recompresses the resized bitmap (loaded at a size of 1024) as JPEG at quality 100
            // into memory; these bytes are what gets saved.
            var stream = new System.IO.MemoryStream();
            resizedBitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
            _foto = stream.ToArray();
            // Marks the new photo for TaakIsChanged and for the save paths, which copy _foto onto
            // the check.
            _fotoGemaakt = true;

            // Foto is toegevoegd, wijzig tekst naar foto bekijken
            BasicTableViewItem item =
                _tableItems.First(x => x.Name == Header).Items.FirstOrDefault(
                    x => x.Name == Resources.GetString(Resource.String.FotoAdd));
            // The row is renamed only while it still reads as add; null means it already reads as
            // view.
            if (item != null)
            {
                item.Name = Resources.GetString(Resource.String.FotoView);
            }

            // Redraws so the renamed row shows, keeping the values already entered in the form.
            RefreshData();
        }
    }
}
