/*
 * Lists the report checks the service returns for the checklist, location and date range in
 * ActivityHelper, grouped in an ExpandableListView whose groups stay open. OnCreate builds the
 * list view and top bar, then RefreshData starts the async GetReportChecks call. The completion
 * handler builds a TableSourceExpandable from the results, adds a one-time header with location,
 * name and description, and expands every group. Tapping a child stores its ReportCheck in
 * ActivityHelper and opens RapportageTaakScreen; the e-mail button opens EmailReportScreen, which
 * reads the same ActivityHelper state.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;
using SolmeVo.AppContext;
using SolmeVo.Helper;
using SolmeVo.Helper.DataTable;
using Android.Views;
using System.Linq;
using MobileService.Interface.Check;

namespace SolmeVo.Screens
{
    [Activity(Label = "Rapportage", Theme = "@style/customTheme")]
    public class RapportageScreen : BaseActivity
    {
        /// <summary>
        /// Created once in SetupListView and reused; each successful load gives it a new adapter
        /// from _myDataSource.
        /// </summary>
        private ExpandableListView _listView;
        private TableSourceExpandable _myDataSource;

        protected override void OnCreate(Bundle bundle)
		{
            // Setup failures are only written to the console, and RefreshData still runs after the
            // catch.
            try{
		    base.OnCreate(bundle);

            SetupListView();

            SetLayout(_listView);

		    this.Window.FindViewById<TextView>(Resource.Id.topbar_title).Text = this.Title;

            var btnLeft = this.Window.FindViewById<Button>(Resource.Id.btn_left);
            btnLeft.Visibility = ViewStates.Gone;

		    var btnRight = this.Window.FindViewById<Button>(Resource.Id.btn_right);
            btnRight.Text = this.Resources.GetString(Resource.String.EmailReport);
		    btnRight.Visibility = ViewStates.Visible;
		    btnRight.Click += delegate
		                          {
		                              var intent = new Intent(this, typeof(EmailReportScreen));
		                              StartActivity(intent);
		                          };
            }catch(System.Exception oops) {
              System.Console.WriteLine (oops.Message);
              System.Console.WriteLine (oops.StackTrace);
            }
            RefreshData();
		}

        private void SetupListView()
        {
            _listView = new ExpandableListView(this);
            _listView.SetPadding(15, 15, 15, 15);
            _listView.GroupCollapse += ListViewOnGroupCollapse;
            _listView.SetHeaderDividersEnabled(false);
            _listView.SetFooterDividersEnabled(false);
            // Group and child indicators are cleared and their bounds set to zero, so no expand
            // arrows are drawn.
            _listView.SetGroupIndicator(null);
            _listView.SetIndicatorBounds(0, 0);
            _listView.SetChildIndicator(null);
            _listView.SetChildIndicatorBounds(0, 0);
            // The default divider is removed, and a silver drawable is set as the child divider
            // with a height of 2.
            _listView.Divider = null;
            _listView.SetChildDivider(new ColorDrawable(Resources.GetColor(Resource.Color.silver)));
            _listView.DividerHeight = 2;
            _listView.CacheColorHint = Resources.GetColor(Resource.Color.White);
            _listView.ChildClick += ListViewOnChildClick;
        }

        private void ListViewOnChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            // GroupPosition selects a key through Keys, and that key's list is indexed by
            // ChildPosition; the row's DataObject is expected to be a ReportCheck, otherwise the
            // as cast yields null.
            var item = _myDataSource.GroupData[_myDataSource.Keys[e.GroupPosition]][e.ChildPosition].DataObject as ReportCheck;
            ActivityHelper.ReportCheck = item;
            var intent = new Intent(this, typeof (RapportageTaakScreen));
            StartActivity(intent);
        }

        private void ListViewOnGroupCollapse(object sender, ExpandableListView.GroupCollapseEventArgs e)
        {
            // Re-expanding on every collapse keeps all groups open, so tapping a group header has
            // no lasting effect.
            _listView.ExpandGroup(e.GroupPosition);
        }

        private void RefreshData()
        {
            // Offline, only an alert is shown: no call starts and the list stays empty.
            if (Helper.Reachability.InternetConnectionStatus() == NetworkStatus.NotReachable)
            {
                ShowAlert(this.Resources.GetString(Resource.String.NoInternetConnection));
                return;
            }

            var request = new GetReportChecksRequest
                              {
                                  LocationId = ActivityHelper.CheckList.LocationId,
                                  CheckListId = ActivityHelper.CheckList.Id,
                                  StartDate = ActivityHelper.StartDate.GetValueOrDefault(),
                                  EndDate = ActivityHelper.EndDate.GetValueOrDefault(),
                              };

            // Attached before the call and detached first in the handler, so each load runs the
            // handler once.
            AppContext.Config.Service.GetReportChecksCompleted += HandleGetReportChecksCompleted;
            AppContext.Config.StartNetworkCall();
            StartLoading(this.Resources.GetString(Resource.String.RetrieveingChecks));
            Config.Service.GetReportChecksAsync(request);
        }

        private void HandleGetReportChecksCompleted(object sender, GetReportChecksCompletedEventArgs e)
        {
            AppContext.Config.Service.GetReportChecksCompleted -= HandleGetReportChecksCompleted;
            RunOnUiThread(() =>
                              {
                                  AppContext.Config.EndNetworkCall();
                                  DoneLoading();
                                  if(e.Error != null)
                                  {
                                      AppContext.Config.HandleException(this, e.Error);
                                      return;
                                  }

                                  if(e.Result.Success)
                                  {
                                      // For example, location "Hal", name "Dag" and description
                                      // "Open" give "Hal: Dag" on the first line and "Open" on the
                                      // second.
                                      var head = String.Format("{0}: {1}\r\n{2}",
                                                            ActivityHelper.CheckList.Location,
                                                            ActivityHelper.CheckList.Name,
                                                            ActivityHelper.CheckList.Description);

                                      _myDataSource = new TableSourceExpandable(this, e.Result.Checks.Select(x => new TableData(x)).ToArray());
                                      // The header is added only while the list has none, so a
                                      // later successful load keeps the first header instead of
                                      // stacking a second one.
                                      if(_listView.HeaderViewsCount == 0)
                                      {
                                          var header = new TextView(ApplicationContext) { TextSize = 18 };
                                          header.SetTextColor(Resources.GetColor(Resource.Color.Black));
                                          header.Text = head;
                                          header.SetPadding(10, 0, 10, 10);
                                          _listView.AddHeaderView(header);
                                      }
                                      // A new adapter replaces any earlier one, so the list shows
                                      // only the latest result.
                                      _listView.SetAdapter(_myDataSource);
                                      _listView.ChoiceMode = ChoiceMode.None;

                                      // Every group is expanded so all checks are visible at once;
                                      // with three groups, positions 0, 1 and 2 are expanded.
                                      for(int i = 0; i < _myDataSource.GroupCount; i++)
                                      {
                                          _listView.ExpandGroup(i);
                                      }

                                      return;
                                  }

                                  ShowAlert(e.Result.Message);
                              });
        }
    }
}
