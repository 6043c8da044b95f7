/*
 * Shows the check lists of the current location so they can be carried out, either online or from
 * the lists cached in AppContext.Data.Instance, and opens TakenUitvoerenScreen for a tapped list.
 * OnResume and pull-to-refresh choose between a full synchronization through AlriZoContext and
 * RefreshData. RefreshData falls back to the cache when offline and can itself hand over to
 * Synchronize. A successful web service load shows the lists and replaces this location's lists in
 * the cache, so later offline visits can show them. When one-time tasks are active, a report
 * number request runs alongside the list request, and its result is stored in
 * AppContext.Data.Instance.ReportNumbers.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using SolmeVo.Helper.DataTable;
using MobileService.Interface.CheckList;
using MobileService.Interface.Check;
using PullToRefresharp.Android.Views;
using Helper = SolmeVo.Helper;
using SolmeVo.AppContext;
using System.Collections.Generic;

namespace SolmeVo.Screens
{
	[Activity(Label = "Lijsten", Theme = "@style/customTheme")]
	public class LijstenUitvoerenScreen : BaseActivity
	{
		private PullToRefresharp.Android.Widget.ListView _listView;
		private ViewWrapper _viewWrapper;
		/// <summary>
		/// Starts empty; it is set only by SetDataSource and indexed by row clicks with a one-row
		/// offset for the location header.
		/// </summary>
		private CheckList[] _myDataSource = new CheckList[0];

		protected override void OnCreate(Bundle bundle) 			 
		{
			base.OnCreate(bundle);

			_listView = new PullToRefresharp.Android.Widget.ListView(this);
			
			_listView.RefreshActivated += delegate
			{
				RefreshData();
			};
			_listView.ItemClick += ListViewOnItemClick;
						
			_listView.SetPadding(15, 15, 15, 15);
			_listView.SetHeaderDividersEnabled(false);
			_listView.SetFooterDividersEnabled(false);
			_listView.Divider = new ColorDrawable(Resources.GetColor(Resource.Color.grey));
			_listView.DividerHeight = 2;
			
			_viewWrapper = new ViewWrapper(this);
			_viewWrapper.AddView(_listView);
			SetLayout(_viewWrapper);
						
			//Titel
			TextView titleText = Window.FindViewById<TextView>(Resource.Id.topbar_title);
			titleText.Text = this.Title;
			
			//Links
			Button backButton = Window.FindViewById<Button>(Resource.Id.btn_left);
			backButton.Visibility = ViewStates.Gone;		
			
			//Rechts
			Button rightButton = Window.FindViewById<Button>(Resource.Id.btn_right);
			rightButton.Text = Resources.GetString(Resource.String.Home);
			rightButton.Visibility = ViewStates.Visible;
			rightButton.Click += delegate
			{
				this.GoHome();
			};
		}

		/// <summary>
		/// Completion handler for the report number request started in RefreshData. It removes
		/// itself, ends its own network call on the UI thread, and keeps the previous ReportNumbers
		/// when the result has none; errors go to HandleException.
		/// </summary>
		protected void Service_GetOneTimeCheckNumberReportCompleted(object sender, GetOneTimeCheckNumberReportCompletedEventArgs e)
		{
			AppContext.Config.Service.GetOneTimeCheckNumberReportCompleted -= Service_GetOneTimeCheckNumberReportCompleted;

			RunOnUiThread(() =>
			{
				AppContext.Config.EndNetworkCall();

				if (e.Error != null)
				{
					AppContext.Config.HandleException(this, e.Error);
				}
				else
				{
					if (e.Result.ReportNumbers != null)
					{
						// Store the report numbers
						AppContext.Data.Instance.ReportNumbers = e.Result.ReportNumbers;
					}
				}
			});
		}

		/// <summary>
		/// There are four cases. Offline with pending offline updates in the full version syncs.
		/// Online in the lite version with an empty cache syncs. Offline in the full version with
		/// LastSyncTime more than two hours ago syncs. Anything else refreshes. For example,
		/// offline with no pending updates and the last sync three hours ago meets the third case,
		/// so Synchronize runs.
		/// </summary>
		protected override void OnResume()
		{
			//If no internet connection and new checks offline need to sync first
			if (Helper.Reachability.InternetConnectionStatus() == Helper.NetworkStatus.NotReachable && AppContext.Data.Instance.UpdatesOffline && !AppContext.Config.IsLiteVersion)
			{
				Synchronize();
				
				//Niet refreshen de data omdat offline geen geupdate data moeten aanwezig zijn en er nu geprobeerd wordt om te synchroniseren
			}
			else if (Helper.Reachability.InternetConnectionStatus() != Helper.NetworkStatus.NotReachable && AppContext.Config.IsLiteVersion && !AppContext.Data.Instance.CheckLists.Any())
			{
				Synchronize();
			}
			else
			{               
				//If no internet connection and last sync > 2 hours do sync
				if (Helper.Reachability.InternetConnectionStatus() == Helper.NetworkStatus.NotReachable && !AppContext.Config.IsLiteVersion && AppContext.Config.LastSyncTime < DateTime.Now.AddHours(-2))
				{
					Synchronize();
				}
				else
				{
					RefreshData();
				}
			}
			
			base.OnResume();
		}

		/// <summary>
		/// Shows the cached lists whose LocationId matches the current location; if there are none
		/// it only alerts, and the adapter keeps whatever it showed before.
		/// </summary>
		private void RefreshOffline()
		{
			//Lijsten uit het geheugen halen
			var dataSource = AppContext.Data.Instance.CheckLists.Where(x => x.LocationId == AppContext.ActivityHelper.Location.Id).ToArray();

			if (!dataSource.Any())
			{
				ShowAlert(Resources.GetString(Resource.String.NoOfflineData), null);
				return;
			}
			
			SetDataSource(dataSource);
		}

		private void RefreshData()
		{
		   	var connectionStatus = Helper.Reachability.InternetConnectionStatus();
            Console.WriteLine(connectionStatus.ToString());
			if (Helper.Reachability.InternetConnectionStatus() == Helper.NetworkStatus.NotReachable)
			{
				// Offline: the pull spinner is stopped and the cached lists are shown instead of
				// calling the service.
				_listView.OnRefreshCompleted();
				RefreshOffline();
				return;
			}
			
			//Check first of there are new checks offline that should be sent
			if (AppContext.Data.Instance.UpdatesOffline && !AppContext.Config.IsLiteVersion)
			{
				// Pending offline changes are sent first; the sync completion calls RefreshData
				// again, which can then go on to the service call.
				Synchronize();
				return;
			}
			
			//If lite version and no lists check if there are new lists
			if (AppContext.Config.IsLiteVersion && !AppContext.Data.Instance.CheckLists.Any())
			{
				Synchronize();
				return;
			}

			//Currently use this to get the number for one time tasks
			if (AppContext.ActivityHelper.OneTimeTasks)
			{
				// Get the new report number
				AppContext.Config.Service.GetOneTimeCheckNumberReportCompleted += Service_GetOneTimeCheckNumberReportCompleted;

				// This request runs alongside the list request below and ends its own network
				// call; it does not touch the loading overlay.
				AppContext.Config.StartNetworkCall();

				AppContext.Config.Service.GetOneTimeCheckNumberReportAsync(new MobileService.Interface.Check.GetOneTimeCheckNumberReportRequest());
			}

			//Webservice call
			var request = new GetCheckListsRequest {LocationId = AppContext.ActivityHelper.LocationId.GetValueOrDefault() };
							
			//Register event
			AppContext.Config.Service.GetCheckListsCompleted += ServiceOnGetCheckListsCompleted;
			
			// Paired with EndNetworkCall in ServiceOnGetCheckListsCompleted.
			AppContext.Config.StartNetworkCall();
			StartLoading(Resources.GetString(Resource.String.LijstenWordenGeladen));
				
			//Make webservice call
			AppContext.Config.Service.GetCheckListsAsync(request);			
		}

		/// <summary>
		/// IsSynchronizing on the shared AlriZoContext.Instance guards against overlap: a second
		/// call while a sync is running returns before registering another SyncDone handler or
		/// showing a second loading overlay.
		/// </summary>
		private void Synchronize()
		{
			Console.WriteLine("Synchronize called Lijsten uitvoeren");
			if (AlriZoContext.Instance.IsSynchronizing)
			{
				Console.WriteLine("Ignore sync");
				return;
			}
			
			Console.WriteLine("Start synchronize");
			
			AlriZoContext.Instance.IsSynchronizing = true;
			StartLoading(Resources.GetString(Resource.String.SynchroniserenWordGeladen));
			
			//Register
			AlriZoContext.Instance.SyncDone += InstanceOnSyncDone;
			
			//Start sync
			AlriZoContext.Instance.Synchronize();
		}
		
		/// <summary>
		/// Runs once for each Synchronize: it removes itself, then parses the sync result on the UI
		/// thread. The callback stops the overlay, reloads, and only then clears IsSynchronizing,
		/// so any Synchronize reached from that RefreshData is skipped.
		/// </summary>
		private void InstanceOnSyncDone(object sender, GetSyncListCompletedEventArgs e)
		{
			//Deregister
			AlriZoContext.Instance.SyncDone -= InstanceOnSyncDone;

			Console.WriteLine("OnSyncDone");
			
			RunOnUiThread(() =>
			{
				AlriZoContext.Instance.ParseSyncList(this, e, () =>
					{
						Console.WriteLine("DoneParsing");
						
						DoneLoading();
						
						RefreshData();
						
						AlriZoContext.Instance.IsSynchronizing = false;
					});
			});
		}

		/// <summary>
		/// Shared by the online and offline loads; the location header is added only on the first
		/// call, so row p maps to source[p - 1].
		/// </summary>
		private void SetDataSource(CheckList[] source)
		{
			//Lijsten uit het geheugen halen
			_myDataSource = source;			
			
			var adapter = new TableSource(this, _myDataSource.Select(x => new TableData(x)).ToArray());
			
			//Locatie toevoegen
			if (_listView.HeaderViewsCount == 0)
			{
				var locationText = new TextView(this.ApplicationContext);
				locationText.TextSize = 18;
				locationText.SetTextColor(Resources.GetColor(Resource.Color.blue));
				locationText.Text = AppContext.ActivityHelper.Location.Name;
				locationText.SetPadding(10, 0, 10, 10);					
				_listView.AddHeaderView(locationText);
			}
						
			_listView.Adapter = adapter;
		}

		private void ServiceOnGetCheckListsCompleted(object sender, GetCheckListsCompletedEventArgs e)
		{
			//Deregister event
			AppContext.Config.Service.GetCheckListsCompleted -= ServiceOnGetCheckListsCompleted;

			RunOnUiThread(() =>
				{
					AppContext.Config.EndNetworkCall();
					DoneLoading();
					
					_listView.OnRefreshCompleted();
					
					if (e.Error != null)
					{
						AppContext.Config.HandleException(this, e.Error);
						// After the error is handled, the cached lists for this location are shown
						// instead.
						RefreshOffline();
					}
					else
					{
						if (e.Result.Success) 
						{						
							SetDataSource(e.Result.CheckLists);
							
							//Lijsten updaten voor deze locatie
							AppContext.Data.Instance.CheckLists.RemoveAll(x => x.LocationId == AppContext.ActivityHelper.Location.Id);
							AppContext.Data.Instance.CheckLists.AddRange(e.Result.CheckLists.ToList());
							AppContext.Data.Instance.SaveCheckLists();
						}
						else
						{
							ShowAlert(e.Result.Message, null);
						}
					}
				});
		}

		private void ListViewOnItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			//Scherm voor uitvoeren starten			
			CheckList list = _myDataSource[e.Position - 1];
			
			// The chosen list reaches TakenUitvoerenScreen through
			// AppContext.ActivityHelper.CheckList.
			AppContext.ActivityHelper.CheckList = list;
			
			var intent = new Intent(this, typeof(TakenUitvoerenScreen));
			StartActivity(intent);

		}
	}
}
