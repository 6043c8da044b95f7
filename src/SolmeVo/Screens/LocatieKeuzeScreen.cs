/*
 * Shows a pull-to-refresh list of locations and hands the tapped one to the next screen. Rows come
 * from the cached Data.Instance.Locations when that list is non-empty. Otherwise an asynchronous
 * GetLocations call fetches them and writes the result back into that cache. OnResume and the pull
 * gesture both go through RefreshData. When ActivityHelper.OneTimeTasks is set and the device is
 * online, OnCreate also fetches report numbers into Data.Instance.ReportNumbers. Tapping a row
 * stores the location in ActivityHelper and starts the activity type held in
 * ActivityHelper.ViewToLoad.
 */
using System;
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
using MobileService.Interface.Location;
using PullToRefresharp.Android.Views;

namespace SolmeVo.Screens
{
    [Activity (Label = "Locaties", Theme = "@style/customTheme")]			
    public class LocatieKeuzeScreen : BaseActivity
    {
        private PullToRefresharp.Android.Widget.ListView _listView;
        /// <summary>
        /// Starts as an empty array so ReloadData and item clicks always have a valid array to
        /// index. Row positions map one-to-one onto this array's order.
        /// </summary>
        private Location[] _myDataSource = new Location[]{};
        private ViewWrapper _viewWrapper;
        protected override void OnCreate (Bundle bundle)
        {
            _listView = new PullToRefresharp.Android.Widget.ListView(this);
            // Every branch of RefreshData ends the pull indicator, directly or in the completion
            // handler, so the spinner never stays up.
            _listView.RefreshActivated += (sender, args) => {
                RefreshData();
            };
            _listView.ItemClick+=ListViewOnItemClick;
            _listView.SetPadding(15, 15, 15, 15);
            _listView.SetBackgroundColor(this.Resources.GetColor(Resource.Color.transparent));
            _listView.Divider = new ColorDrawable(this.Resources.GetColor(Resource.Color.divider));
            
            _listView.DividerHeight = 2;
            _listView.SetFooterDividersEnabled(false);
            _listView.SetHeaderDividersEnabled(false);

            _viewWrapper = new ViewWrapper(this);
            _viewWrapper.AddView(_listView);
            
            SetLayout(_viewWrapper);

            Window.FindViewById<TextView>(Resource.Id.topbar_title).Text = this.Title;
            Window.FindViewById<Button>(Resource.Id.btn_left).Visibility = ViewStates.Gone;

            var btnHome = Window.FindViewById<Button>(Resource.Id.btn_right);
            btnHome.Text = this.Resources.GetString(Resource.String.Home);
            btnHome.Visibility = ViewStates.Visible;
            btnHome.Click += (sender, args) => GoHome();

            // Report numbers are only fetched in one-time-task mode and only when a connection is
            // reachable. The handler removes itself once the call completes.
            if (ActivityHelper.OneTimeTasks && Helper.Reachability.InternetConnectionStatus() != Helper.NetworkStatus.NotReachable)
            {
                Config.Service.GetOneTimeCheckNumberReportCompleted += Service_GetOneTimeCheckNumberReportCompleted;
                Config.StartNetworkCall();
                Config.Service.GetOneTimeCheckNumberReportAsync(new GetOneTimeCheckNumberReportRequest());
            }

            base.OnCreate(bundle);
        }

        protected override void OnResume()
        {
            // Runs on every resume, so the list is redrawn from the cache whenever the user
            // returns to this screen.
            RefreshData();
            base.OnResume();
        }

        private void RefreshData()
        {
            // Cache first: a non-empty cached list is shown without any network call. A null or
            // empty list falls through to the connectivity check and then the fetch.
            if (Data.Instance.Locations != null && Data.Instance.Locations.Count > 0)
            {
                this._myDataSource = Data.Instance.Locations.ToArray();
                ReloadData ();
                this._listView.OnRefreshCompleted();
                return;
            }

            if (Helper.Reachability.InternetConnectionStatus() == Helper.NetworkStatus.NotReachable)
            {
                ShowAlert(Resources.GetString(Resource.String.NoInternetConnection));
                _listView.OnRefreshCompleted();
                return;
            }
            var request = new GetLocationsRequest();
            // The handler is attached just before the async call and detached inside itself, so
            // one request triggers one handling.
            Config.Service.GetLocationsCompleted += ServiceOnGetLocationsCompleted;
            Config.StartNetworkCall();
            this.StartLoading(this.Resources.GetString(Resource.String.GettingLocations));
            Config.Service.GetLocationsAsync(request);
        }

        private void Service_GetOneTimeCheckNumberReportCompleted(object sender, GetOneTimeCheckNumberReportCompletedEventArgs e)
        {
            Config.Service.GetOneTimeCheckNumberReportCompleted -= Service_GetOneTimeCheckNumberReportCompleted;

            // All view and shared-state updates are marshalled onto the UI thread, since the
            // completion event may arrive on another thread.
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
                    Data.Instance.ReportNumbers = e.Result.ReportNumbers;
                    ReloadData ();
                }
            });
        }

        private void ServiceOnGetLocationsCompleted(object sender, GetLocationsCompletedEventArgs e)
        {
            Config.Service.GetLocationsCompleted -= ServiceOnGetLocationsCompleted;

            RunOnUiThread(() =>
            {
                // The network counter, loading overlay and pull indicator are closed before the
                // error check, so they also end when the call fails.
                Config.EndNetworkCall();
                this.DoneLoading();
                this._listView.OnRefreshCompleted();

                if (e.Error != null)
                {
                    Config.HandleException(this, e.Error);
                    return;
                }

                if (e.Result.Success)
                {
                    // On success, both the screen array and the shared cache are replaced. Later
                    // refreshes then take the cache path.
                    this._myDataSource = e.Result.Locations;
                    Data.Instance.Locations = this._myDataSource.ToList();
                    ReloadData();
                }
                else
                {
                    ShowAlert(e.Result.Message);
                }
            });
        }

        private void ReloadData ()
        {
            // Builds a fresh adapter that wraps each location in a TableData, in the same order as
            // _myDataSource.
            var source = new TableSource(this, this._myDataSource.Select(x => new TableData(x)).ToArray());
            _listView.Adapter = source;
        }

        private void ListViewOnItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The clicked position indexes _myDataSource directly, which matches because the
            // adapter was built from that same array.
            var location = this._myDataSource[e.Position];
            LoadNextView(location);
        }
        private void LoadNextView(Location location)
        {
            // Both the id and the full location are stored for the next screen, and the target
            // activity type is read from ActivityHelper.ViewToLoad.
            ActivityHelper.LocationId = location.Id;
            ActivityHelper.Location = location;

            var intent = new Intent(this, ActivityHelper.ViewToLoad);
            this.StartActivity(intent);
        }
    }
}
