/*
 * Lists the checks of the checklist stored in ActivityHelper.CheckList for the selected location,
 * in an expandable list whose groups always stay open. The list sits under a header showing the
 * location, the checklist name and its description. On resume it first synchronizes through
 * AlriZoContext when online, offline updates are pending and the app is not the lite version;
 * otherwise it goes straight to RefreshData, which also runs after a sync. RefreshData shows
 * cached checks when offline or in lite mode with cached checklists. Otherwise it fetches regular
 * or one-time checks, depending on ActivityHelper.OneTimeTasks, then displays them and replaces
 * the matching cached entries. Tapping a check stores it in ActivityHelper and opens
 * MeldingenScreen for one-time checks or TaakUitvoerenScreen for the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using SolmeVo.AppContext;
using SolmeVo.Helper.DataTable;
using MobileService.Interface.Check;

namespace SolmeVo.Screens
{
    [Activity (Label = "Taken", Theme = "@style/customTheme")]			
    public class TakenUitvoerenScreen : BaseActivity
    {
        private ExpandableListView _listView;
        /// <summary>
        /// Assigned in SetDataSource. Child clicks resolve their item through its Keys and
        /// GroupData.
        /// </summary>
        private TableSourceExpandable _myDataSource;
        private LinearLayout _mainLayout;
				
        protected override void OnCreate (Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);

                // The list view must exist before SetupMainLayout, because that method adds
                // _listView to the layout.
                SetupListView();

                SetupMainLayout();

                SetupTitleBar();	
            }
            catch (Exception)
            {
            }
        }

        private void SetupTitleBar()
        {
            Window.FindViewById<Button>(Resource.Id.btn_left).Visibility = ViewStates.Gone;

            var buttonHome = Window.FindViewById<Button>(Resource.Id.btn_right);

            // Regular mode shows the screen title and a Home button. One-time-task mode retitles
            // the bar as reportings and turns the right button into a new-report button.
            if (!ActivityHelper.OneTimeTasks)
            {
                Window.FindViewById<TextView>(Resource.Id.topbar_title).Text = this.Title;
                buttonHome.Text = this.Resources.GetString(Resource.String.Home);
                buttonHome.Visibility = ViewStates.Visible;
                buttonHome.Click += (sender, args) => GoHome();
                return;
            }

            Window.FindViewById<TextView>(Resource.Id.topbar_title).Text = this.Resources.GetString(Resource.String.reportings);
            buttonHome.Text = this.Resources.GetString(Resource.String.NewReporting);
            buttonHome.Visibility = ViewStates.Visible;
            buttonHome.Click += (sender, args) =>
            {
                // Marks the next MeldingenScreen as a new report. Opening an existing one-time
                // check from the list sets this flag to false instead.
                ActivityHelper.NewOneTimeTask = true;
                StartActivity(typeof(MeldingenScreen));
            };
        }

        private void SetupListView()
        {
            _listView = new ExpandableListView(this);
            _listView.SetPadding(15, 15, 15, 15);
            _listView.GroupCollapse += _listView_GroupCollapse;
            _listView.SetHeaderDividersEnabled(false);
            _listView.SetFooterDividersEnabled(false);
            // Clearing the indicators and zeroing their bounds hides the expand arrows. Groups
            // cannot be collapsed anyway, since a collapse is immediately undone.
            _listView.SetGroupIndicator(null);
            _listView.SetIndicatorBounds(0, 0);
            _listView.SetChildIndicator(null);
            _listView.SetChildIndicatorBounds(0, 0);
            _listView.ChildClick += _listView_ChildClick;
            // Group dividers are removed, so only children are separated, using the divider colour
            // at 2 pixels.
            _listView.Divider = null;
            _listView.SetChildDivider(new ColorDrawable(this.Resources.GetColor(Resource.Color.divider)));
            _listView.DividerHeight = 2;
            _listView.CacheColorHint = this.Resources.GetColor(Resource.Color.card_color);
        }

        private void SetupMainLayout()
        {
            _mainLayout = new LinearLayout(this) { Orientation = Orientation.Vertical };
            _mainLayout.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            // Needs ActivityHelper.Location and CheckList to be set by earlier screens. For
            // example, location "L" with checklist "C" and description "D" gives "L: C" on the
            // first line and "D" on the second.
            var descriptionText = string.Format("{0}: {1}\r\n{2}", 
                ActivityHelper.Location.Name, 
                ActivityHelper.CheckList.Name, 
                ActivityHelper.CheckList.Description);
            
            {
                var headerText = new TextView(this)
                {
                    Text = descriptionText,
                    TextSize = 18
                };

                headerText.SetTextColor(this.Resources.GetColor(Resource.Color.main_color));
                headerText.SetPadding(30, 0, 30, 0);

                _mainLayout.AddView(headerText);
            }

            // Add listview to main layout
            _mainLayout.AddView(_listView);
            SetLayout(_mainLayout);
        }

        private void Service_GetOneTimeCheckNumberReportCompleted(object sender, GetOneTimeCheckNumberReportCompletedEventArgs e)
        {
            // Detaches itself so one request is handled once.
            Config.Service.GetOneTimeCheckNumberReportCompleted -= Service_GetOneTimeCheckNumberReportCompleted;

            RunOnUiThread(() =>
            {
                Config.EndNetworkCall();

                if (e.Error != null)
                {
                    Config.HandleException(this, e.Error);
                    return;
                }

                if (e.Result.ReportNumbers != null)
                {
                    // Only stores the numbers; the list is not rebuilt here.
                    Data.Instance.ReportNumbers = e.Result.ReportNumbers;
                }
            });
        }

        void _listView_ChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            // The group position selects a key and the child position an entry within that key's
            // group. The entry's DataObject is cast with as.
            var item = _myDataSource.GroupData[_myDataSource.Keys[e.GroupPosition]][e.ChildPosition];
            ActivityHelper.Check = item.DataObject as Check;

            // Clears any attach target left from an earlier selection before the next screen
            // opens.
            ActivityHelper.AttachOneTimeTaskToListId = 0;
            ActivityHelper.AttachOneTimeTaskTo = null;

            if (ActivityHelper.Check.IsOneTime)
            {
                ActivityHelper.NewOneTimeTask = false;
                var intent = new Intent(this, typeof(MeldingenScreen));
                this.StartActivity(intent);
                return;
            }

            var taskIntent = new Intent(this, typeof(TaakUitvoerenScreen));
            this.StartActivity(taskIntent);
        }

        void _listView_GroupCollapse(object sender, ExpandableListView.GroupCollapseEventArgs e)
        {
            // Re-expanding on every collapse keeps all groups permanently open.
            _listView.ExpandGroup(e.GroupPosition);
        }

        protected override void OnResume ()
        {
            // Synchronizes only when online, with offline updates pending, and not in the lite
            // version. Every other case refreshes directly.
            if (Helper.Reachability.InternetConnectionStatus() != Helper.NetworkStatus.NotReachable && Data.Instance.UpdatesOffline && !Config.IsLiteVersion)
            {
                Synchronize();
            }
            else
            {
                RefreshData();
            }

            base.OnResume();
        }

        private void Synchronize()
        {
            Console.WriteLine("Synchronize called Taken uitvoeren");
            // Only one sync runs at a time: the shared IsSynchronizing flag blocks a second start
            // until HandleSyncDone clears it.
            if (AlriZoContext.Instance.IsSynchronizing)
            {
                Console.WriteLine("Ignore sync");
                return;
            }

            Console.WriteLine("Start Synchronize");
            AlriZoContext.Instance.IsSynchronizing = true;
            this.StartLoading("Synchroniseren");

            AlriZoContext.Instance.SyncDone += HandleSyncDone;
            AlriZoContext.Instance.Synchronize();	
        }

        private void HandleSyncDone(object sender, GetSyncListCompletedEventArgs e)
        {
            // Detaching makes the handler run once per sync. The flag is cleared here and again
            // once parsing finishes.
            AlriZoContext.Instance.SyncDone -= HandleSyncDone;
            AlriZoContext.Instance.IsSynchronizing = false;

            RunOnUiThread(() =>
            {
                // After ParseSyncList finishes, its callback reloads the list and closes the
                // loading overlay.
                AlriZoContext.Instance.ParseSyncList(this, e, () =>
                {
                    RefreshData();

                    DoneLoading();
                    AlriZoContext.Instance.IsSynchronizing = false;
                });
            });
        }

        private void RefreshOffline()
        {
            // Offline data is filtered by checklist id only, not by location. One-time mode reads
            // OneTimeChecks, and regular mode reads Checks.
            var checks = ActivityHelper.OneTimeTasks 
                ? Data.Instance.OneTimeChecks.Where(x => x.CheckListId == ActivityHelper.CheckList.Id).ToArray() 
                : Data.Instance.Checks.Where(x => x.CheckListId == ActivityHelper.CheckList.Id).ToArray();

            this.SetDataSource(checks);
        }

        private void RefreshData()
        {
            // The lite version with cached checklists never touches the network. A lite version
            // with none cached falls through to the connectivity check.
            if (Config.IsLiteVersion && Data.Instance.CheckLists.Any())
            {
                RefreshOffline();
                return;
            }

            if (Helper.Reachability.InternetConnectionStatus() == Helper.NetworkStatus.NotReachable)
            {
                RefreshOffline();
                return;
            }
            
            if (ActivityHelper.OneTimeTasks)
            {
                // In one-time mode, two calls run in parallel: report numbers and the checks. Each
                // is counted by StartNetworkCall and closed in its own handler.
                Config.Service.GetOneTimeCheckNumberReportCompleted += Service_GetOneTimeCheckNumberReportCompleted;
                Config.StartNetworkCall();
                Config.Service.GetOneTimeCheckNumberReportAsync(new GetOneTimeCheckNumberReportRequest());

                var request = new GetOneTimeChecksRequest()
                {
                    CheckListId = ActivityHelper.CheckList.Id,
                    LocationId = ActivityHelper.LocationId.GetValueOrDefault()
                };

                Config.Service.GetOneTimeChecksCompleted += ServiceOnGetOneTimeChecksCompleted;
                Config.StartNetworkCall();
                this.StartLoading(this.Resources.GetString(Resource.String.GettingChecklists));
                Config.Service.GetOneTimeChecksAsync(request);
                return;
            }

            {
                var request = new GetChecksRequest()
                {
                    CheckListId = ActivityHelper.CheckList.Id,
                    LocationId = ActivityHelper.LocationId.GetValueOrDefault()
                };

                Config.Service.GetChecksCompleted += ServiceOnGetChecksCompleted;
                Config.StartNetworkCall();
                this.StartLoading(this.Resources.GetString(Resource.String.GettingChecklists));
                Config.Service.GetChecksAsync(request);
            }
        }

        private void ServiceOnGetChecksCompleted(object sender, GetChecksCompletedEventArgs e)
        {
            Config.Service.GetChecksCompleted -= ServiceOnGetChecksCompleted;

            RunOnUiThread(() =>
            {
                Config.EndNetworkCall();

                if (e.Error != null)
                {
                    Config.HandleException(this, e.Error);
                    // After the error is reported, the list falls back to the cached checks for
                    // this checklist.
                    RefreshOffline();
                }
                else if (e.Result.Success)
                {
                    this.SetDataSource(e.Result.Checks);

                    // Swaps the cached checks of this checklist for the server result, then
                    // persists it. For example, 3 cached checks for checklist 7 become the 5 the
                    // server returned.
                    Data.Instance.Checks.RemoveAll(x => x.CheckListId == ActivityHelper.CheckList.Id);
                    
                    Data.Instance.Checks.AddRange(e.Result.Checks);
                    Data.Instance.SaveChecks();

                }
                else
                {
                    ShowAlert(e.Result.Message);
                }

                // Runs on every branch, so the loading overlay always closes.
                DoneLoading();
            });
        }

        private void ServiceOnGetOneTimeChecksCompleted(object sender, GetOneTimeChecksCompletedEventArgs e)
        {
            Config.Service.GetOneTimeChecksCompleted -= ServiceOnGetOneTimeChecksCompleted;

            RunOnUiThread(() =>
            {
                Config.EndNetworkCall();

                if (e.Error != null)
                {
                    Config.HandleException(this, e.Error);
                    RefreshOffline();
                }
                else if (e.Result.Success)
                {
                    this.SetDataSource(e.Result.Checks);

                    // Removes only this checklist's cached checks flagged IsOneTime, then appends
                    // the results to the same Checks list and saves it.
                    Data.Instance.Checks.RemoveAll(x => x.CheckListId == ActivityHelper.CheckList.Id && x.IsOneTime);

                    Data.Instance.Checks.AddRange(e.Result.Checks.ToList());
                    Data.Instance.SaveChecks();
                }
                else
                {
                    ShowAlert(e.Result.Message);
                }

                DoneLoading();
            });
        }
        private void SetDataSource(Check[] source)
        {
            try {
            // Wraps each check in a TableData and lets TableSourceExpandable group them. Any
            // exception is written to the console, and the previous adapter stays in place.
            this._myDataSource = new TableSourceExpandable(this, source.Select(x => new TableData(x)).ToArray());
            this._listView.SetAdapter(_myDataSource);
            
            // Every group is expanded once the new adapter is set, so all checks are visible
            // immediately.
            for(int i=0;i<_myDataSource.GroupCount;i++){
				_listView.ExpandGroup(i);
			}
            }
            catch (Exception excep) {
                System.Console.WriteLine (excep.Message);
                System.Console.WriteLine (excep.StackTrace);
            }
        }
    }
}
