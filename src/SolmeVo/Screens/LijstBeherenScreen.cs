/*
 * Edits the name and description of the checklist in ActivityHelper and saves them through the
 * service. HandleSave requires both fields and a connection, flags AlriZoContext for a refresh and
 * starts the async ManageCheckList call. The completion handler copies the saved values into the
 * shared checklist and closes the screen, or shows the error. OnBackPressed uses Changed to
 * compare the fields with the shared checklist and, when they differ, asks whether to save first.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using SolmeVo.AppContext;
using SolmeVo.Helper;
using SolmeVo.Helper.DataTable;

namespace SolmeVo.Screens
{
    [Activity(Label = "Lijst beheren", Theme = "@style/customTheme")]
    public class LijstBeherenScreen : BaseActivity
    {
        /// <summary>
        /// Group 0 holds the name at index 0 and the description at index 1; HandleSave, Changed
        /// and the completion handler all read these positions.
        /// </summary>
        private List<BasicTableViewItemGroup> _tableItems;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            CreateTableItems();

            this.Window.FindViewById<TextView>(Resource.Id.topbar_title).Text = this.Title;

            var btnLeft = this.Window.FindViewById<Button>(Resource.Id.btn_left);
            btnLeft.Visibility = ViewStates.Gone;

            var btnRight = this.Window.FindViewById<Button>(Resource.Id.btn_right);
            btnRight.Text = this.Resources.GetString(Resource.String.SaveNameDescription);
            btnRight.Visibility = ViewStates.Visible;
            btnRight.Click += HandleSave;
        }

        private void HandleSave(object sender, EventArgs eventArgs)
        {
            var name = _tableItems[0].Items[0].Value;
            var description = _tableItems[0].Items[1].Value;

            // Both fields are required and whitespace counts as empty: a name of "  " with any
            // description shows the NameListEmpty alert and sends nothing.
            if (String.IsNullOrWhiteSpace(name) || String.IsNullOrWhiteSpace(description))
            {
                ShowAlert(this.Resources.GetString(Resource.String.NameListEmpty));
                return;
            }

            // An offline save is refused before any flag is set or a call starts, so nothing
            // changes locally.
            if (Helper.Reachability.InternetConnectionStatus() == NetworkStatus.NotReachable)
            {
                ShowAlert(this.Resources.GetString(Resource.String.NoInternetConnection));
                return;
            }

            // These flags are set before the request is sent, so they stay set even when the save
            // then fails.
            AppContext.AlriZoContext.Instance.ForceRefresh = true;
            AppContext.AlriZoContext.Instance.ListChanged = true;

            // The shared checklist is updated only when the server confirms, so after a failed
            // save Changed() stays true and a back press still asks.
            var request = new MobileService.Interface.CheckList.ManageCheckListRequest
                                {
                                    CheckListId = AppContext.ActivityHelper.CheckList.Id,
                                    Name = name,
                                    Description = description
                                };

            // Attached before the call starts and removed first thing in the handler, so each save
            // has one listener.
            AppContext.Config.Service.ManageCheckListCompleted += ServiceOnManageCheckListCompleted;
            AppContext.Config.StartNetworkCall();
            StartLoading(this.Resources.GetString(Resource.String.SaveNameDescription));
            AppContext.Config.Service.ManageCheckListAsync(request);
        }

        private void ServiceOnManageCheckListCompleted(object sender, ManageCheckListCompletedEventArgs e)
        {
            AppContext.Config.Service.ManageCheckListCompleted -= ServiceOnManageCheckListCompleted;
            // Ending the network call, hiding the loading indicator and all result handling run on
            // the UI thread.
            RunOnUiThread(() =>
            {
                AppContext.Config.EndNetworkCall();
                DoneLoading();
                if (e.Error != null)
                {
                    AppContext.Config.HandleException(this, e.Error);
                    return;
                }

                if (e.Result.Success)
                {
                    AppContext.AlriZoContext.Instance.ListChanged = true;
                    // Copies the field values into the shared checklist, so screens that read
                    // ActivityHelper.CheckList see the new name and description.
                    AppContext.ActivityHelper.CheckList.Name = _tableItems[0].Items[0].Value;
                    AppContext.ActivityHelper.CheckList.Description = _tableItems[0].Items[1].Value;
                    // Changed() is now false because the shared checklist was just updated, so
                    // this back press closes the screen without the prompt.
                    OnBackPressed();
                    return;
                }

                ShowAlert(e.Result.Message);
            });
        }

        private void CreateTableItems()
        {
            _tableItems = new List<BasicTableViewItemGroup>();

            // LocationHeader is used as a format string whose {0} receives the current checklist
            // name.
            var header = String.Format(this.Resources.GetString(Resource.String.LocationHeader),
                                       AppContext.ActivityHelper.CheckList.Name);
            var groupList = new BasicTableViewItemGroup
            {
                Name = header
            };
            groupList.Items.Add(new BasicTableViewItem
                                        {
                                            Name = this.Resources.GetString(Resource.String.ChecklistName),
                                            Value = AppContext.ActivityHelper.CheckList.Name,
                                            Type = BasicTableViewItem.BasicTableCellType.Text
                                        });
            groupList.Items.Add(new BasicTableViewItem
                                        {
                                            Name = this.Resources.GetString(Resource.String.ChecklistDescription),
                                            Value = AppContext.ActivityHelper.CheckList.Description,
                                            Type = BasicTableViewItem.BasicTableCellType.Text
                                        });

            _tableItems.Add(groupList);

            var scroller = new ScrollView(this);
            var tableForm = new BasicTableForm(this, _tableItems, scroller);
            scroller.AddView(tableForm.GetView());

            SetLayout(scroller);
        }

        public override void OnBackPressed()
        {
            // With unsaved edits the user chooses: Yes runs HandleSave, which leaves the screen
            // only after a confirmed save and otherwise alerts and stays; No runs the base back
            // handling and drops the edits.
            if (Changed())
            {
                ShowAlertWithCancel(this.Resources.GetString(Resource.String.ListNameDescriptionChangedHeader),
                    this.Resources.GetString(Resource.String.ListNameDescriptionChangedMessage),
                    this.Resources.GetString(Resource.String.Yes), this.Resources.GetString(Resource.String.No),
                    () =>
                    {
                        HandleSave(null, null);
                    },
                    () =>
                    {
                        base.OnBackPressed();
                    });
                return;
            }

            base.OnBackPressed();
        }

        /// <summary>
        /// True when either field differs from the shared checklist by ordinal string comparison;
        /// changing the name from "A" to "B" returns true and triggers the prompt in OnBackPressed.
        /// </summary>
        private bool Changed()
        {
            var name = _tableItems[0].Items[0].Value;
            var description = _tableItems[0].Items[1].Value;

            return name != AppContext.ActivityHelper.CheckList.Name ||
                   description != AppContext.ActivityHelper.CheckList.Description;
        }

    }
}
