/*
 * Lets the user create a new checklist from a chosen default list. On create it builds a vertical
 * layout with a name and description form above a pull-to-refresh list, then loads the default
 * lists from the service into that list. Tapping a row records that list's id and name. Saving
 * checks the input, asks for confirmation, sends a create request and goes back on success. Each
 * service call attaches its completion handler just before the async call and detaches it when the
 * handler runs, then handles the result on the UI thread.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using SolmeVo.Helper;
using SolmeVo.Helper.DataTable;
using MobileService.Interface.CheckList;
using MobileService.Interface.DefaultList;
using PullToRefresharp.Android.Widget;
using ListView = PullToRefresharp.Android.Widget.ListView;
using ScrollView = Android.Widget.ScrollView;

namespace SolmeVo.Screens
{
    [Activity(Label = "Nieuwe lijst", Theme = "@style/customTheme")]
    public class NieuweLijstScreen : BaseActivity
    {
        /// <summary>
        /// Holds a single group. HandleSave reads item 0 as the name and item 1 as the description,
        /// so the add order in CreateTableItems must stay the same.
        /// </summary>
        private List<BasicTableViewItemGroup> _tableItems;
        /// <summary>
        /// Stays null until a row is tapped, and HandleSave refuses to save while it is null.
        /// </summary>
        private int? _selectedDefaultList;
        private string _selectedDefaultListName;
        /// <summary>
        /// Filled from the last successful fetch. The item click handler indexes it by row
        /// position.
        /// </summary>
        private DefaultList[] _myDataSource;
        private ListView _listView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Creates _listView, so it must run before the RefreshActivated subscription below,
            // which would otherwise dereference null.
            CreateTableItems();

            Window.FindViewById<TextView>(Resource.Id.topbar_title).Text = Title;
            Window.FindViewById<Button>(Resource.Id.btn_left).Visibility = ViewStates.Gone;
            Button rightButton = Window.FindViewById<Button>(Resource.Id.btn_right);
            rightButton.Text = Resources.GetString(Resource.String.save);
            rightButton.Visibility = ViewStates.Visible;
            rightButton.Click += HandleSave;

            _listView.RefreshActivated += (sender, args) => RefreshData();
            
            RefreshData();
        }

        private void HandleSave(object sender, System.EventArgs eventArgs)
        {
            string name = _tableItems[0].Items[0].Value;
            string description = _tableItems[0].Items[1].Value;
            
            // IsNullOrWhiteSpace also rejects fields that contain only spaces.
            if (_selectedDefaultList == null || string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(description))
            {
                ShowAlert(Resources.GetString(Resource.String.alert_invalidInput), null);
                return;
            }

            ShowAlertWithCancel(Resources.GetString(Resource.String.alert_confirmSaveNewList),
                string.Format(Resources.GetString(Resource.String.alert_confirmNewListMessage), _selectedDefaultListName),
                Resources.GetString(Resource.String.create), Resources.GetString(Resource.String.cancel), () =>
                {
                    // This flag is set as soon as the user confirms, before the outcome of the
                    // request is known.
                    AppContext.AlriZoContext.Instance.ForceRefresh = true;
                    
                    // If there is no location id, GetValueOrDefault sends 0.
                    CreateCheckListRequest request = new CreateCheckListRequest()
                                                         {
                                                             DefaultListId = _selectedDefaultList.Value,
                                                             Name = name,
                                                             Description = description,
                                                             LocationId = AppContext.ActivityHelper.LocationId.GetValueOrDefault()
                                                         };

                    // The handler is attached for each save and removed inside itself, so repeated
                    // saves do not stack duplicate handlers.
                    AppContext.Config.Service.CreateCheckListCompleted += HandleCreateCheckListCompleted;
                    AppContext.Config.StartNetworkCall();
                    StartLoading(Resources.GetString(Resource.String.loading_CreateCheckList));
                    AppContext.Config.Service.CreateCheckListAsync(request);
                }, () =>
                {
                    //Cancel
                });
        }

        private void HandleCreateCheckListCompleted(object sender, CreateCheckListCompletedEventArgs e)
        {
            // Detaches first so the next save starts with exactly one subscriber. The result is
            // then moved to the UI thread because it touches views and dialogs.
            AppContext.Config.Service.CreateCheckListCompleted -= HandleCreateCheckListCompleted;

            RunOnUiThread(() =>
            {
                // Runs before the error check, so the network counter and loading indicator are
                // reset in every outcome.
                AppContext.Config.EndNetworkCall();
                DoneLoading();

                if (e.Error != null)
                {
                    AppContext.Config.HandleException(this, e.Error);
                    return;
                }

                if (e.Result.Success)
                {
                    // A successful create closes the screen through back navigation.
                    OnBackPressed();
                }
                else
                {
                    ShowAlert(e.Result.Message, null);
                }
            });
        }

        private void CreateTableItems()
        {
            _tableItems = new List<BasicTableViewItemGroup>();

            BasicTableViewItemGroup tableItemGroup = new BasicTableViewItemGroup();

            tableItemGroup.Items.Add(new BasicTableViewItem() {
                Name = Resources.GetString(Resource.String.name),
                Type = BasicTableViewItem.BasicTableCellType.Text
            });

            tableItemGroup.Items.Add(new BasicTableViewItem()
            {
                Name = Resources.GetString(Resource.String.description),
                Type = BasicTableViewItem.BasicTableCellType.Text
            });

            _tableItems.Add(tableItemGroup);

            // The form sits in its own ScrollView at the top, and the default list view is added
            // below it.
            LinearLayout layout = new LinearLayout(this) { Orientation = Orientation.Vertical };
            ScrollView scrollView = new ScrollView(this);
            BasicTableForm form = new BasicTableForm(this, _tableItems, scrollView);

            scrollView.AddView(form.GetView());
            
            layout.AddView(scrollView);

            // Single choice mode keeps only one default list highlighted at a time.
            _listView = new ListView(this) {LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent), ChoiceMode = ChoiceMode.Single};
            
            _listView.SetPadding(30, 30, 30, 30);
            _listView.ItemClick += (sender, args) =>
                {
                    // The adapter is built from _myDataSource in the same order (Select keeps
                    // order), so a row position at index 2 maps to _myDataSource[2].
                    _selectedDefaultList = _myDataSource[args.Position].Id;
                    _selectedDefaultListName = _myDataSource[args.Position].Name;

                    args.View.Selected = true;
                };

            layout.AddView(_listView);

            SetLayout(layout);
        }

        private void RefreshData()
        {
            // Without a connection the request is skipped, and any list already shown stays as it
            // is.
            if (Reachability.InternetConnectionStatus() == NetworkStatus.NotReachable)
            {
                ShowAlert(Resources.GetString(Resource.String.error_noInternetShort), null);
                return;
            }
            
            GetDefaultListsRequest request = new GetDefaultListsRequest();

            // Uses the same attach, call and detach pattern as the create request.
            AppContext.Config.Service.GetDefaultListsCompleted += HandleGetDefaultListsCompleted;
            AppContext.Config.StartNetworkCall();
            StartLoading(Resources.GetString(Resource.String.loading_getLocations));
            AppContext.Config.Service.GetDefaultListsAsync(request);
        }

        private void HandleGetDefaultListsCompleted(object sender, GetDefaultListsCompletedEventArgs e)
        {
            AppContext.Config.Service.GetDefaultListsCompleted -= HandleGetDefaultListsCompleted;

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
                    // _selectedDefaultList is not cleared here, so a choice made before a refresh
                    // still applies afterwards.
                    _myDataSource = e.Result.DefaultLists;

                    // Each DefaultList is wrapped in a TableData so that TableSource can render it
                    // as a row.
                    TableSource source = new TableSource(this, _myDataSource.Select(x => new TableData(x)).ToArray());
                    _listView.Adapter = source;
                }
                else
                {
                    ShowAlert(e.Result.Message, null);
                }
            });
        }
    }
}
