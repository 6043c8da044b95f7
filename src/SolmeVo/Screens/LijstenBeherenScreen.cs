/*
 * Shows the check lists of the current location for management and opens the task management
 * screen for a tapped list. OnCreate builds a pull-to-refresh list inside a ViewWrapper and sets
 * up the top bar, whose right button opens NieuweLijstScreen. OnResume and each pull both call
 * RefreshData, which asks the web service for the lists with Manage set. RefreshData registers
 * ServiceOnGetCheckListsCompleted before starting the async call, and the handler removes itself,
 * so each request gets one callback. A successful result replaces _myDataSource, which the click
 * handler indexes, and the chosen list is handed on through AppContext.ActivityHelper.CheckList.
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
using PullToRefresharp.Android.Views;

namespace SolmeVo.Screens
{
	[Activity(Label = "Lijsten beheren", Theme = "@style/customTheme")]
	public class LijstenBeherenScreen : BaseActivity
	{		
		/// <summary>
		/// Starts as an empty array rather than null; it is replaced by each successful load and
		/// indexed by row clicks.
		/// </summary>
		private CheckList[] _myDataSource = new CheckList[0];
		private PullToRefresharp.Android.Widget.ListView _listView;
		private ViewWrapper _viewWrapper;
		
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
	
			_listView = new PullToRefresharp.Android.Widget.ListView(this);
			
			// A pull runs the same load as OnResume; the spinner is stopped by OnRefreshCompleted,
			// either in the offline branch or in the completion handler.
			_listView.RefreshActivated += delegate
			{
				RefreshData();
			};
			
			_listView.ItemClick += ListViewOnItemClick;
						
			_listView.SetPadding(15, 15, 15, 15);
			_listView.SetHeaderDividersEnabled(false);
			_listView.SetFooterDividersEnabled(false);
			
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
			rightButton.Text = Resources.GetString(Resource.String.nieuw);
			rightButton.Visibility = ViewStates.Visible;
			rightButton.Click += delegate
			{
				StartActivity(typeof(NieuweLijstScreen));
			};
		}

		/// <summary>
		/// Loads before base.OnResume, so the lists are fetched again every time the screen comes
		/// back to the front, for example on return from NieuweLijstScreen or TakenBeherenScreen.
		/// </summary>
		protected override void OnResume()
		{
			RefreshData();
			
			base.OnResume();
		}

		private void RefreshData()
		{
			//check internet
			if (Helper.Reachability.InternetConnectionStatus() == Helper.NetworkStatus.NotReachable)
			{				
				// Without a connection no call is made; the alert is shown and the pull spinner is
				// reset so it does not keep spinning.
				ShowAlert(Resources.GetString(Resource.String.NoConnection), null);
				_listView.OnRefreshCompleted();
				return;
			}
			
			//Webservice call
			var request = new GetCheckListsRequest {LocationId = AppContext.ActivityHelper.LocationId.GetValueOrDefault(), Manage = true};
							
			//Register event
			AppContext.Config.Service.GetCheckListsCompleted += ServiceOnGetCheckListsCompleted;
			
			// Paired with EndNetworkCall in ServiceOnGetCheckListsCompleted.
			AppContext.Config.StartNetworkCall();
			StartLoading(Resources.GetString(Resource.String.LijstenBeherenWordenGeladen));
				
			//Make webservice call
			AppContext.Config.Service.GetCheckListsAsync(request);
		}
		
		private void ServiceOnGetCheckListsCompleted(object sender, GetCheckListsCompletedEventArgs e)
		{
			//Deregister event
			AppContext.Config.Service.GetCheckListsCompleted -= ServiceOnGetCheckListsCompleted;

			// All view updates and EndNetworkCall run inside this UI-thread block, whatever thread
			// raised the completion event.
			RunOnUiThread(() =>
				{
					AppContext.Config.EndNetworkCall();

					DoneLoading();
					_listView.OnRefreshCompleted();
	
					if (e.Error != null)
					{
						AppContext.Config.HandleException(this, e.Error);								
					}
					else
					{
						// A response without a transport error can still be refused by the
						// service; then its Message is shown and the previous adapter stays.
						if (e.Result.Success) //Wel result
						{
						
							_myDataSource = e.Result.CheckLists;
							
							//Lijst vullen met resultaten
							var adapter = new TableSource(this, _myDataSource.Select(x => new TableData(x)).ToArray());
							
							//Locatie toevoegen
							if (_listView.HeaderViewsCount == 0)
							{
								// The location name header is added only once, on the first
								// successful load; with it at position 0, row p of the list is
								// _myDataSource[p - 1].
								var locationText = new TextView(this.ApplicationContext);
								locationText.TextSize = 18;
								locationText.SetTextColor(Resources.GetColor(Resource.Color.blue));
								locationText.Text = AppContext.ActivityHelper.Location.Name;
								locationText.SetPadding(10, 0, 10, 10);					
								_listView.AddHeaderView(locationText);
							}
							
							//Stijl
							_listView.Divider = new ColorDrawable(Resources.GetColor(Resource.Color.grey));
							_listView.DividerHeight = 2;
		
							_listView.Adapter = adapter;
						}
						else
						{
							ShowAlert(e.Result.Message, null);		
						}
					}
				});
		}

		/// <summary>
		/// The Position - 1 offset skips the location header; the chosen list reaches
		/// TakenBeherenScreen through AppContext.ActivityHelper.CheckList.
		/// </summary>
		void ListViewOnItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			//Scherm voor lezing geselecteerde lijst tonen
			CheckList list = _myDataSource[e.Position - 1];
			AppContext.ActivityHelper.CheckList = list;			

			var intent = new Intent(this, typeof(TakenBeherenScreen));
			StartActivity(intent);
		}
	}
}
