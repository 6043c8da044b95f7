/*
 * Lets the user pick an item of the current check list to couple a one-time task to. The header
 * shows the location and check list, and below it sits an ExpandableListView whose groups are kept
 * open. In the full version with a network, items come from the service and replace this list's
 * entries in the Data.Instance.RootCheckLists cache. In the lite version, with no network, or on a
 * service error, that cache is shown instead. Choosing an item stores its id in the static
 * ActivityHelper and opens MeldingKoppelenTaakScreen, while Cancel clears the coupling state held
 * there.
 */
namespace SolmeVo.Screens
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Webkit;
    using Android.Widget;
    using SolmeVo.AppContext;
    using SolmeVo.Helper;
    using SolmeVo.Helper.DataTable;
    using MobileService.Interface.Check;
    using Android.Graphics.Drawables;
    using Android.Graphics;

    [Activity(Label="Lijst kiezen", Theme ="@style/customTheme")]
    public class MeldingKoppelenLijstScreen : BaseActivity
    {
        ExpandableListView _listView;
        TableSourceExpandable _myDataSource;
        LinearLayout _mainLayout;

        /// <summary>
        /// The list view must exist before SetupMainLayout adds it to the layout. Any exception
        /// thrown during setup is caught and discarded.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try { 
            base.OnCreate(bundle);

            SetupListView();

            SetupMainLayout();

            SetupTitleBar();
            }
            catch (Exception)
            {
            }
        }

        void SetupTitleBar()
        {
            // The left button is only hidden, so it is held as a plain View.
            View buttonBack = this.Window.FindViewById<Button>(Resource.Id.btn_left);
            Button cancelButton = this.Window.FindViewById<Button>(Resource.Id.btn_right);
            TextView title = this.Window.FindViewById<TextView>(Resource.Id.topbar_title);

            buttonBack.Visibility = ViewStates.Gone;

            // Our title
            title.Text = this.Resources.GetString(Resource.String.CheckListCouple);

            cancelButton.Text = this.Resources.GetString(Resource.String.Cancel);
            cancelButton.Visibility = ViewStates.Visible;

            // Cancel resets every coupling field in ActivityHelper and calls TaakGekoppeld before
            // the screen closes.
            cancelButton.Click += (sender, args) =>
                {
                    ActivityHelper.AttachOneTimeTaskTo = null;
                    ActivityHelper.AttachOneTimeTaskToListId = 0;
                    ActivityHelper.Check.BasedOnListItemSevId = 0;
                    ActivityHelper.Check.IsCoupled = false;
                    ActivityHelper.TaakGekoppeld();
                    base.OnBackPressed();
                };
        }
        void SetupListView()
        {
            this._listView = new ExpandableListView(this);
            this._listView.SetPadding(15, 15, 15, 15);

            // Collapsing a group immediately re-expands it, so groups effectively stay open.
            this._listView.GroupCollapse += _listView_GroupCollapse;

            this._listView.SetHeaderDividersEnabled(false);
            this._listView.SetFooterDividersEnabled(false);
            // A null indicator with zero bounds removes the expand arrows from groups and
            // children.
            this._listView.SetGroupIndicator(null);
            this._listView.SetIndicatorBounds(0, 0);
            this._listView.SetChildIndicator(null);
            this._listView.SetChildIndicatorBounds(0, 0);
            this._listView.ChildClick += _listView_ChildClick;
            // Group dividers are cleared, and children are separated by an orange drawable
            // instead.
            this._listView.Divider = null;
            this._listView.SetChildDivider(new ColorDrawable(this.Resources.GetColor(Resource.Color.orange_allaro)));
            this._listView.DividerHeight = 2;
            this._listView.CacheColorHint = this.Resources.GetColor(Resource.Color.white);
        }

        void SetupMainLayout()
        {
            this._mainLayout = new LinearLayout(this);
            this._mainLayout.Orientation = Orientation.Vertical;
            this._mainLayout.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            // For location "A", check list "B" and description "C", the header reads "A: B" with
            // "C" on the next line.
            var description = string.Format("{0}: {1}\r\n{2}"
                , ActivityHelper.Location.Name, ActivityHelper.CheckList.Name, ActivityHelper.CheckList.Description);

            TextView textView = new TextView(this)
            {
                Text = description,
                TextSize = 18,
            };
            textView.SetTextColor(this.Resources.GetColor(Resource.Color.orange_allaro));
            textView.SetPadding(30, 0, 30, 0);
            this._mainLayout.AddView(textView);
            this._mainLayout.AddView(this._listView);

            this.SetLayout(this._mainLayout);
        }

        void _listView_ChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            // Keys maps the group position to its key, and GroupData returns that group's rows.
            // DataObject is the ListItem that SetDataSource wrapped in TableData.
            var item = _myDataSource.GroupData[_myDataSource.Keys[e.GroupPosition]][e.ChildPosition];
            ListItem checkListItem = item.DataObject as ListItem;

            // The chosen id travels through the static ActivityHelper, not through intent extras.
            ActivityHelper.AttachOneTimeTaskToListId = checkListItem.Id;
            var intent = new Intent(this, typeof(MeldingKoppelenTaakScreen));
            this.StartActivity(intent);
        }

        void _listView_GroupCollapse(object sender, ExpandableListView.GroupCollapseEventArgs e)
        {
            _listView.ExpandGroup(e.GroupPosition);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // The completion handler opens the task screen directly when the list has one item.
            // Returning from that screen with one cached item therefore also closes this screen
            // instead of showing a one-row list.
            if (ActivityHelper.PressedBackFromMeldingKoppelenTask)
            {
                ActivityHelper.PressedBackFromMeldingKoppelenTask = false;

                var checkLists = Data.Instance.RootCheckLists.Where(x => x.CheckListId == ActivityHelper.CheckList.Id).ToList();

                if (checkLists.Count == 1)
                {
                    base.OnBackPressed();
                    return;
                }
            }

            RefreshData();
        }

        void RefreshOffline()
        {
            // Offline, the cached items are filtered to the current check list id.
            ListItem[] listItems = Data.Instance.RootCheckLists.Where(x => x.CheckListId == ActivityHelper.CheckList.Id).ToArray();

            this.SetDataSource(listItems);
        }

        void RefreshData()
        {
            if (Config.IsLiteVersion)
            {
                RefreshOffline();
                return;
            }
            var connection = Reachability.InternetConnectionStatus();

            // Any available network counts as online. Without one the local cache is used.
            if (connection != NetworkStatus.Available)
            {
                RefreshOffline();
                return;
            }

            var request = new GetRootCheckListRequest()
            {
                CheckListId = ActivityHelper.CheckList.Id,
                LocationId = ActivityHelper.LocationId ?? 0,
            };

            // The handler is attached per request and detached on completion, so repeated
            // refreshes do not stack handlers on the shared Config.Service.
            Config.Service.GetRootCheckListCompleted += ServiceOnGetRootCheckListCompleted;

            // StartNetworkCall is matched by EndNetworkCall in the completion handler.
            Config.StartNetworkCall();

            this.StartLoading(this.Resources.GetString(Resource.String.Loading));

            Config.Service.GetRootCheckListAsync(request);
        }

        void ServiceOnGetRootCheckListCompleted(object sender, GetRootCheckListCompletedEventArgs e)
        {
            // The handler is detached before UI work. The UI updates are posted with
            // RunOnUiThread.
            Config.Service.GetRootCheckListCompleted -= ServiceOnGetRootCheckListCompleted;

            this.RunOnUiThread(() =>
            {
                Config.EndNetworkCall();

                this.DoneLoading();

                // On a transport error the exception is handled and the cached items are shown
                // instead.
                if (e.Error != null)
                {
                    Config.HandleException(this, e.Error);
                    RefreshOffline();
                    return;
                }

                if (e.Result.Success)
                {
                    this.SetDataSource(e.Result.ListItems);

                    // This list's cached entries are replaced with the server result and saved, so
                    // a later offline refresh shows the latest items.
                    Data.Instance.RootCheckLists.RemoveAll(x => x.CheckListId == ActivityHelper.CheckList.Id);

                    Data.Instance.RootCheckLists.AddRange(e.Result.ListItems);

                    Data.Instance.SaveListItems();

                    // With exactly one item there is nothing to choose, so the task screen opens
                    // straight away.
                    if (e.Result.ListItems.Length == 1)
                    {
                        ActivityHelper.AttachOneTimeTaskToListId = e.Result.ListItems.First().Id;

                        var intent = new Intent(this, typeof(MeldingKoppelenTaakScreen));

                        this.StartActivity(intent);

                        return;
                    }
                }
                else
                {
                    // On an unsuccessful result only the message is shown, and the list and cache
                    // stay unchanged.
                    this.ShowAlert(e.Result.Message, null);
                }
            });
        }

        void SetDataSource(ListItem[] source)
        {
            try
            {
                // Each ListItem is wrapped in a TableData row, and TableSourceExpandable builds
                // the groups from those rows.
                _myDataSource = new TableSourceExpandable(this, source
                    .Select(x => new TableData(x))
                    .ToArray());

                _listView.SetAdapter(_myDataSource);

                // Every group is expanded after setting the adapter, to match the collapse
                // handler.
                for (int i = 0; i < _myDataSource.GroupCount; i++)
                {
                    _listView.ExpandGroup(i);
                }
            }
            catch (Exception ex)
            {
                // Adapter failures are only written to the console, leaving the previous list in
                // place.
                System.Console.WriteLine(ex.Message);
                System.Console.WriteLine(ex.StackTrace);
            }
        }
    }
}
