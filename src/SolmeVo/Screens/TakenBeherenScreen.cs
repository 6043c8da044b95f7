/*
 * Shows the tasks (ListItemSev items) of the check list in ActivityHelper.CheckList as a grouped
 * list that stays expanded, and opens the task editor for a tapped row. Each OnResume asks the
 * service for the list again, so edits made in TaakBeherenScreen appear on return. The request
 * handler subscribes for each call and unsubscribes in its callback. That callback runs on the UI
 * thread, ends the loading state and then builds a new adapter. The tapped task is passed on
 * through the shared ActivityHelper.ListItemSev rather than through the intent.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using SolmeVo.AppContext;
using SolmeVo.Helper;
using SolmeVo.Helper.DataTable;
using MobileService.Interface.ListItemSev;

namespace SolmeVo.Screens
{
	[Activity (Label = "Taken beheren", Theme = "@style/customTheme")]			
	public class TakenBeherenScreen : BaseActivity
	{
		private ExpandableListView _listView;
		private TableSourceExpandable _myDataSource;
		private LinearLayout _mainLayout;
		private TextView Header { get; set; }
				
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			// SetupListView must run first, because SetupMainLayout adds _listView to the layout.
			SetupListView ();
			SetupMainLayout();
			SetupTitleBar();
		}

		private void SetupTitleBar()
		{
			var titleText = Window.FindViewById<TextView>(Resource.Id.topbar_title);
			titleText.Text = Title;

			var leftButton = Window.FindViewById<Button>(Resource.Id.btn_left);
			leftButton.Visibility = ViewStates.Gone;

			var rightButton = Window.FindViewById<Button>(Resource.Id.btn_right);
			rightButton.Text = Resources.GetString(Resource.String.addButton);
			rightButton.Visibility = ViewStates.Visible;
			// The add button opens LijstBeherenScreen; the list is reloaded when this screen
			// resumes.
			rightButton.Click += (sender, args) => StartActivity (typeof (LijstBeherenScreen));
		}

		private void SetupListView()
		{
			// Create our list
			_listView = new ExpandableListView (this);			
			_listView.SetPadding(15, 15, 15, 15);
			_listView.GroupCollapse += _listView_GroupCollapse;
			_listView.SetHeaderDividersEnabled(false);
			_listView.SetFooterDividersEnabled(false);
			// Group and child indicators are removed because groups can't be collapsed:
			// GroupCollapse opens them again.
			_listView.SetGroupIndicator(null);
			_listView.SetIndicatorBounds(0, 0);
			_listView.SetChildIndicator(null);
			_listView.SetChildIndicatorBounds(0, 0);			
			_listView.ChildClick += _listView_ChildClick;

			// Setup styling of rows			
			_listView.Divider = null;
			_listView.SetChildDivider (new ColorDrawable (Resources.GetColor (Resource.Color.Grey)));
			_listView.DividerHeight = 2;
			_listView.CacheColorHint =Resources.GetColor(Resource.Color.Transparent);
		}

		private void SetupMainLayout()
		{
			// Main layout
			_mainLayout = new LinearLayout (this) {
				Orientation = Orientation.Vertical,
				LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent),
			};

			// Add description text
			var label = string.Format ("{0}: {1}\r\n{2}", ActivityHelper.Location.Name, ActivityHelper.CheckList.Name, ActivityHelper.CheckList.Description);
			// The text reads "location name: check list name", with the check list description on
			// a second line.
			var headerText = new TextView (this) {
				Text = label,
				TextSize = 18,
			};
			headerText.SetTextColor (Resources.GetColor (Resource.Color.White));
			headerText.SetPadding(30,0,30,0);
			_mainLayout.AddView (headerText);

			// Add list view
			_mainLayout.AddView (_listView);
			SetLayout (_mainLayout);
		}

		private void _listView_GroupCollapse (object sender, ExpandableListView.GroupCollapseEventArgs e)
		{
			// don't allow it to get closed
			_listView.ExpandGroup( e.GroupPosition );
		}

		private void _listView_ChildClick (object sender, ExpandableListView.ChildClickEventArgs e)
		{
			// The group key is looked up by position in Keys, and the child by its position within
			// that group's list; the as cast leaves ActivityHelper.ListItemSev null when
			// DataObject is not a ListItemSev.
			var selectedItem = _myDataSource.GroupData [_myDataSource.Keys [e.GroupPosition]] [e.ChildPosition];
			ActivityHelper.ListItemSev = selectedItem.DataObject as ListItemSev;
			var intent = new Intent (this, typeof(TaakBeherenScreen));
			StartActivity (intent);
		}

		protected override void OnResume ()
		{
			RefreshData ();
			base.OnResume ();
		}

		private void RefreshData()
		{
			// Without a connection an alert is shown and no request is made, so any earlier
			// adapter stays in place.
			if (Reachability.InternetConnectionStatus() == NetworkStatus.NotReachable) {
				ShowAlert (Resources.GetString (Resource.String.noNetwork), null);
				return;
			}

			var request = new GetListItemSevRequest {
				CheckListId = ActivityHelper.CheckList.Id,
			};
			Config.Service.GetListItemSevCompleted += ServiceOnGetListItemSevCompleted;

			// StartNetworkCall and StartLoading are paired with EndNetworkCall and DoneLoading in
			// the callback, which runs them before checking for an error.
			Config.StartNetworkCall();
			StartLoading(Resources.GetString(Resource.String.loadingData));
			Config.Service.GetListItemSevAsync(request);
		}

		private void ServiceOnGetListItemSevCompleted(object sender, GetListItemSevCompletedEventArgs e)
		{
			Config.Service.GetListItemSevCompleted -= ServiceOnGetListItemSevCompleted;
			RunOnUiThread(() => {
				Config.EndNetworkCall();
				DoneLoading();

				if (e.Error != null) {
					Config.HandleException(this, e.Error);
					return;
				}
				if (e.Result.Success) {
					// The result is shown only if the current ActivityHelper.LocationId is found
					// in the cached locations; otherwise the list is not changed and no message is
					// shown.
					var location = AppContext.Data.Instance.Locations.FirstOrDefault(x => x.Id == ActivityHelper.LocationId);
					if (location != null) {
						SetDataSource(e.Result.ListItemSevs);
					}
				} else
					ShowAlert(e.Result.Message, null);
			});
		}

		private void SetDataSource (ListItemSev[] source) 
		{
			try {
				_myDataSource = new TableSourceExpandable (this, source.Select(x => new TableData (x)).ToArray());
				_listView.SetAdapter (_myDataSource);
				// Every group is expanded so that all tasks show without tapping a header.
				for (var i = 0; i < _myDataSource.GroupCount; i++)
					_listView.ExpandGroup( i );
			} catch (Exception ex) {
				// Errors while building the adapter are only written to the console; no alert is
				// shown.
				Console.WriteLine(ex.Message);
				Console.WriteLine(ex.StackTrace);
			}
		}
	}
}
