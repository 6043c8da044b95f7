/*
 * Lets the user pick a check list and a begin and end date, then opens RapportageScreen for that
 * choice. OnCreate builds the layout through CreateTableItems: a date form in a scroll view above
 * a single-choice pull-to-refresh list. It then loads the lists for the current location from the
 * web service. The dates are read from and written back to AppContext.Config through the LastKnown
 * properties, so they carry over between visits. Tapping a row stores that list in
 * _selectedCheckList, and the Start button hands the list and the dates on through
 * AppContext.ActivityHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using SolmeVo.Helper.DataTable;
using MobileService.Interface.CheckList;

namespace SolmeVo.Screens
{
	[Activity(Label = "Rapportage lijsten", Theme = "@style/customTheme")]
	public class RapportageLijstenScreen : BaseActivity
	{		
		private CheckList _selectedCheckList;
		/// <summary>
		/// Stays null until the first successful load.
		/// </summary>
		private CheckList[] _myDataSource;
		private PullToRefresharp.Android.Widget.ListView _listView;
		private List<BasicTableViewItemGroup> _tableItems;

		protected override void OnCreate(Android.OS.Bundle bundle)
		{
			base.OnCreate(bundle);

			// Must run before the RefreshActivated subscription below, because it creates
			// _listView.
			CreateTableItems();
			
			//Titel
			TextView titleText = Window.FindViewById<TextView>(Resource.Id.topbar_title);
			titleText.Text = this.Title;
			
			//Links
			Button backButton = Window.FindViewById<Button>(Resource.Id.btn_left);
			backButton.Visibility = ViewStates.Gone;
			
			//Rechts
			Button rightButton = Window.FindViewById<Button>(Resource.Id.btn_right);
			rightButton.Text = this.Resources.GetString(Resource.String.Start);
			rightButton.Visibility = ViewStates.Visible;
			rightButton.Click += delegate
				{
					// Start needs a tapped row; _selectedCheckList is set only by the row click
					// handler in CreateTableItems.
					if (_selectedCheckList == null)
					{					
						ShowAlert(Resources.GetString(Resource.String.NoCheckListSelected), null);
						return;
					}

					//Start resultaten scherm
					DateTime begin = _tableItems[0].Items[0].Date.GetValueOrDefault();
					DateTime end = _tableItems[0].Items[1].Date.GetValueOrDefault();
					// Writing to AppContext.Config makes these dates the defaults the next time
					// CreateTableItems runs.
					LastKnownBeginDate = begin;
					LastKnownEndDate = end;

					AppContext.ActivityHelper.CheckList = _selectedCheckList;
					AppContext.ActivityHelper.StartDate = begin;
					AppContext.ActivityHelper.EndDate = end;
					
					var intent = new Intent(this, typeof(RapportageScreen));
					StartActivity(intent);
				};			
				
			_listView.RefreshActivated += delegate
				{
					RefreshData();
				};
								
			//Data ophalen
			RefreshData();
		}
		
		private void CreateTableItems()
		{	
			// Builds one group with two date cells, seeded from the stored begin and end dates;
			// the Start handler relies on this order.
			_tableItems = new List<BasicTableViewItemGroup>();			
			
			var group = new BasicTableViewItemGroup();
			group.Items.Add(new BasicTableViewItem
				{
					Name = Resources.GetString(Resource.String.Begin),
					Date = LastKnownBeginDate,
					Type = BasicTableViewItem.BasicTableCellType.Date
				});
			
			group.Items.Add(new BasicTableViewItem
				{
					Name = Resources.GetString(Resource.String.End),
					Date = LastKnownEndDate,
					Type = BasicTableViewItem.BasicTableCellType.Date
				});
			
			_tableItems.Add(group);
			
			var linearLayout = new LinearLayout(this) { Orientation = Orientation.Vertical };
				
			//Form toevoegen			
			var myScrollView = new ScrollView(this);
			var form = new BasicTableForm(this, _tableItems, myScrollView);
			myScrollView.AddView(form.GetView());

			linearLayout.AddView(myScrollView);
			
			_listView = new PullToRefresharp.Android.Widget.ListView(this)
			{
				LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent),
				ChoiceMode = ChoiceMode.Single
			};
							
			//Stijl
			_listView.SetPadding(30, 30, 30, 30);
			_listView.SetHeaderDividersEnabled(false);
			_listView.SetFooterDividersEnabled(false);
			_listView.ItemClick += delegate(object sender, AdapterView.ItemClickEventArgs args)
				{
					// Position 0 is the location header added below, so the list row at position p
					// maps to _myDataSource[p - 1]; the header itself selects nothing.
					if (args.Position < _listView.HeaderViewsCount) return;
					_selectedCheckList = _myDataSource[args.Position - 1];
					
					// select the item
					args.View.Selected = true;					
				};
			_listView.Divider = new ColorDrawable(Resources.GetColor(Resource.Color.grey));
			_listView.DividerHeight = 2;
							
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

			linearLayout.AddView(_listView);
			
			SetLayout(linearLayout);
		}

		/// <summary>
		/// Backed by AppContext.Config, so the values outlive this activity.
		/// </summary>
		public DateTime LastKnownBeginDate
		{
			get { return AppContext.Config.RapportageStartDate; }
			set { AppContext.Config.RapportageStartDate = value; }
		}
		
		public static DateTime LastKnownEndDate
		{
			get { return AppContext.Config.RapportageEndDate; }
			set { AppContext.Config.RapportageEndDate = value; }
		}

		private void RefreshData()
		{
			//check internet
			if (Helper.Reachability.InternetConnectionStatus() == Helper.NetworkStatus.NotReachable)
			{				
				// Without a connection no call is made; the alert is shown and the pull spinner is
				// reset.
				ShowAlert(Resources.GetString(Resource.String.NoConnection), null);
				_listView.OnRefreshCompleted();
				return;
			}
			
			//Webservice call
			var request = new GetCheckListsForReportsRequest { LocationId = AppContext.ActivityHelper.LocationId.GetValueOrDefault() };
							
			//Register event
			AppContext.Config.Service.GetCheckListsForReportsCompleted += HandleGetCheckListsForReportsCompleted;
			
			AppContext.Config.StartNetworkCall();
			StartLoading(Resources.GetString(Resource.String.NgktWordGeladen));
				
			//Make webservice call
			AppContext.Config.Service.GetCheckListsForReportsAsync(request);
		}
		
		private void HandleGetCheckListsForReportsCompleted(object sender, GetCheckListsForReportsCompletedEventArgs e)
		{
			//Deregister event
			AppContext.Config.Service.GetCheckListsForReportsCompleted -= HandleGetCheckListsForReportsCompleted;
			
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
						if (e.Result.Success)
						{						
							// Replaces the data the click handler indexes; _selectedCheckList
							// keeps whichever list object was tapped before.
							_myDataSource = e.Result.CheckLists;
							
							//Lijst vullen met resultaten
							var adapter = new TableSource(this, _myDataSource.Select(x => new TableData(x)).ToArray());
						
							_listView.Adapter = adapter;
						
							if (_myDataSource.Any())
							{
								// Position 0 is the location header, so this moves the list to the
								// top without setting _selectedCheckList.
								_listView.SetSelection(0);
							}
						}
						else
						{
							ShowAlert(e.Result.Message, null);	
						}
					}
				});
		}
	}
}
