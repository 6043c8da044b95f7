namespace SolmeVo.Screens
{
    using System.Linq;

    using Android.App;
    using Android.Graphics.Drawables;
    using Android.OS;
    using Android.Views;
    using Android.Widget;

    using SolmeVo.AppContext;
    using SolmeVo.Helper;
    using SolmeVo.Helper.DataTable;

    using MobileService.Interface.Check;

    /// <summary>
    /// Screen that links a one-time task to one item of a checklist. The chosen item is stored on
    /// ActivityHelper and saved through TaakGekoppeld.
    /// </summary>
    [Activity(Label = "Taak koppelen", Theme = "@style/customTheme")]
    public class MeldingKoppelenTaakScreen : BaseActivity
    {
        #region Properties
        /// <summary>
        /// This stays true until the first OnResume has finished, so the first display can use
        /// locally saved lists instead of calling the service.
        /// </summary>
        private bool _firstLoad = true;

        private ExpandableListView _listView;

        private TableSourceExpandable _myDataSource;

        private LinearLayout _mainLayout;
        #endregion

        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);

                this.SetupListView();

                this.SetupMainLayout();

                this.SetupTitleBar();
            }
            catch (System.Exception)
            {
                // Unhandled exception!!
            }
        }

        private void SetupTitleBar()
        {
            Window.FindViewById<Button>(Resource.Id.btn_right).Visibility = ViewStates.Gone;

            var backButton = this.Window.FindViewById<Button>(Resource.Id.btn_left);

            // This is cleared on setup so a true value from an earlier visit does not carry over.
            ActivityHelper.PressedBackFromMeldingKoppelenTask = false;

            this.Window.FindViewById<TextView>(Resource.Id.topbar_title).Text = this.Resources.GetString(Resource.String.AttachTask_Title);

            backButton.Text = this.Resources.GetString(Resource.String.Toolbar_Back);
            backButton.Visibility = ViewStates.Visible;
            backButton.Click += (object sender, System.EventArgs args) =>
            {
                // Reset
                ActivityHelper.AttachOneTimeTaskTo = null;
                // The back button unlinks the task: no item, list id 0, not coupled, based-on id
                // 0. This is saved before leaving.
                ActivityHelper.AttachOneTimeTaskToListId = 0;
                ActivityHelper.Check.IsCoupled = false;
                ActivityHelper.Check.BasedOnListItemSevId = 0;

                // When we are here the List has a item, update this in the DB (own transaction)
                ActivityHelper.TaakGekoppeld();

                // More than one saved root list for this checklist means several panels are open.
                // Going back to MeldingenScreen with ClearTop removes them instead of updating
                // each one.
                if (Data.Instance.RootCheckLists.Count(x => x.CheckListId == ActivityHelper.CheckList.Id) > 1)
                {
                    // When there are more panels (Even out of the same checklist), we always want to go back to the MeldingScreen
                    // This way I don't have to update all other old panels..
                    var intent = new Android.Content.Intent(this, typeof(MeldingenScreen));
                    intent.AddFlags(Android.Content.ActivityFlags.ClearTop);
                    this.StartActivity(intent);
                }
                else
                {
                    // When we are here it means that we are in a panel itself, so we need to go back one step
                    this.OnBackPressed();
                }
            };
        }

        public override void OnBackPressed()
        {
            // This is set before the base call, so the previous screen can tell that it was
            // reached by leaving this one.
            ActivityHelper.PressedBackFromMeldingKoppelenTask = true;
            base.OnBackPressed();
        }

        private void SetupListView()
        {
            this._listView = new ExpandableListView(this);
            this._listView.SetPadding(15, 15, 15, 15);

            this._listView.GroupCollapse += this._listView_GroupCollapse;

            this._listView.SetHeaderDividersEnabled(false);
            this._listView.SetFooterDividersEnabled(false);

            this._listView.SetGroupIndicator(null);
            this._listView.SetIndicatorBounds(0, 0);
            this._listView.SetChildIndicator(null);
            this._listView.SetChildIndicatorBounds(0, 0);
            this._listView.ChildClick += this._listView_ChildClick;

            this._listView.Divider = null;
            this._listView.SetChildDivider(new ColorDrawable(this.Resources.GetColor(Resource.Drawable.light_gray)));
            this._listView.DividerHeight = 2;
            this._listView.CacheColorHint = this.Resources.GetColor(Resource.Drawable.transparent);
        }

        private void SetupMainLayout()
        {
            this._mainLayout = new LinearLayout(this) { Orientation = Orientation.Vertical, LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent) };

            // Make the info for the panel
            var locationText = string.Format("{0}: {1}\r\n{2}", ActivityHelper.Location.Name, ActivityHelper.CheckList.Name, ActivityHelper.CheckList.Description);

            var tvInfo = new TextView(this) { Text = locationText, TextSize = 18 };
            tvInfo.SetTextColor(this.Resources.GetColor(Resource.Drawable.black));
            tvInfo.SetPadding(30, 0, 30, 0);
            this._mainLayout.AddView(tvInfo);

            this._mainLayout.AddView(this._listView);

            this.SetLayout(this._mainLayout);
        }

        private void _listView_ChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            // Keys turns the group position into its key in GroupData, and the child position then
            // indexes that group's rows.
            var item = this._myDataSource.GroupData[this._myDataSource.Keys[e.GroupPosition]][e.ChildPosition];

            // Store the item
            ActivityHelper.AttachOneTimeTaskTo = item.DataObject as MobileService.Interface.Check.ListItemSev;
            ActivityHelper.Check.Description = ActivityHelper.AttachOneTimeTaskTo.Description;
            ActivityHelper.Check.IsCoupled = true;
            ActivityHelper.Check.BasedOnListItemSevId = ActivityHelper.AttachOneTimeTaskTo.ListItemSevId;

            // When we are here the List has a item, update this in the DB (own transaction)
            ActivityHelper.TaakGekoppeld();            

            if (Data.Instance.RootCheckLists.Count(x => x.CheckListId == ActivityHelper.CheckList.Id) > 1)
            {
                // When there are more panels (Even out of the same checklist), we always want to go back to the MeldingScreen
                // This way I don't have to update all other old panels..
                var intent = new Android.Content.Intent(this, typeof(MeldingenScreen));
                intent.AddFlags(Android.Content.ActivityFlags.ClearTop);
                this.StartActivity(intent);
            }
            else
            {
                // When we are here it means that we are in a panel itself, so we need to go back one step
                this.OnBackPressed();
            }
        }

        /// <summary>
        /// A collapsed group is opened again right away, so every item stays visible.
        /// </summary>
        private void _listView_GroupCollapse(object sender, ExpandableListView.GroupCollapseEventArgs e)
        {
            // Make sure that it stays open
            this._listView.ExpandGroup(e.GroupPosition);          
        }

        protected override void OnResume()
        {
            // RefreshData reads _firstLoad, so it has to run before the flag is cleared.
            this.RefreshData();

            this._firstLoad = false;

            base.OnResume();
        }

        private void RefreshOffline()
        {
            // This matches on the root list Id, not on CheckListId. If no saved list has that id,
            // nothing is shown.
            var listItem = Data.Instance.RootCheckLists.FirstOrDefault(x => x.Id == ActivityHelper.AttachOneTimeTaskToListId);
            if (listItem != null)
            {
                this.SetDataSource(listItem.Items);
            }
        }

        private void RefreshData()
        {
            // The lite version only uses saved data, but only when something is saved. With
            // nothing saved it goes on to the checks below.
            if (Config.IsLiteVersion && Data.Instance.RootCheckLists.Any())
            {
                // If this is the lite version, there wouldn't be new data, so just use the Offline data
                this.RefreshOffline();
                return;
            }

            if (this._firstLoad && Data.Instance.RootCheckLists.Any())
            {
                // On the first load use the locally saved lists when they are available
                this.RefreshOffline();

                return;
            }

            if (Reachability.InternetConnectionStatus() == NetworkStatus.NotReachable)
            {
                this.RefreshOffline();
                return;
            }

            // This asks for the root lists of the current checklist at the current location. A
            // missing location id is sent as 0.
            var request = new MobileService.Interface.Check.GetRootCheckListRequest();
            request.CheckListId = ActivityHelper.CheckList.Id;
            request.LocationId = ActivityHelper.LocationId.GetValueOrDefault();

            // The handler is attached for each call and detached in the handler itself, so
            // repeated resumes don't stack handlers.
            Config.Service.GetRootCheckListCompleted += this.ServiceOnGetRootCheckListCompleted;

            Config.StartNetworkCall();

            this.StartLoading(this.Resources.GetString(Resource.String.App_Loading));
            Config.Service.GetRootCheckListAsync(request);
        }

        private void ServiceOnGetRootCheckListCompleted(object sender, GetRootCheckListCompletedEventArgs e)
        {
            // Detach first, so this instance handles only the response to its own request.
            Config.Service.GetRootCheckListCompleted -= this.ServiceOnGetRootCheckListCompleted;

            this.RunOnUiThread(
                () =>
                    {
                        Config.EndNetworkCall();
                        this.DoneLoading();

                        // When the call fails, the saved lists are shown instead.
                        if (e.Error != null)
                        {
                            Config.HandleException(this, e.Error);
                            this.RefreshOffline();

                            return;
                        }

                        if (e.Result.Success)
                        {
                            // Filter on the selected panel
                            var listItem = e.Result.ListItems.FirstOrDefault(x => x.Id == ActivityHelper.AttachOneTimeTaskToListId);
                            if (listItem != null)
                            {
                                this.SetDataSource(listItem.Items);
                            }
                            
                            // Remove from stack
                            Data.Instance.RootCheckLists.RemoveAll(x => x.CheckListId == ActivityHelper.CheckList.Id);

                            // Add to check local saved check lists
                            Data.Instance.RootCheckLists.AddRange(e.Result.ListItems);

                            // Save
                            Data.Instance.SaveListItems();
                        }
                        else
                        {
                            this.ShowAlert(e.Result.Message);
                        }
                    });
        }

        #region UI

        /// <summary>
        /// This rebuilds the adapter from scratch. Errors are only written to the console, and the
        /// previous list stays on screen.
        /// </summary>
        private void SetDataSource(ListItemSev[] source)
        {
            try
            {
                this._myDataSource = new TableSourceExpandable(
                    this,
                    source.Select(x => new TableData(x)).ToArray());

                // Every group is expanded after the adapter is set, matching the collapse handler
                // that keeps groups open.
                this._listView.SetAdapter(this._myDataSource);

                // Always set the list expanded cause can't collapse it
                for (var i = 0; i < this._myDataSource.GroupCount; i++)
                {
                    this._listView.ExpandGroup(i);
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                System.Console.WriteLine(e.StackTrace);
            }
        }

        #endregion
    }
}
