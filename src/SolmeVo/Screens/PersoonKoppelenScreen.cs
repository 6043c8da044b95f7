/*
 * Shows an always-expanded grouped list of people so the user can pick one to attach to a task.
 * OnCreate builds the list and layout and sets up the title bar, and OnResume calls RefreshData.
 * RefreshData either fills the list from locally cached data or asks the service for
 * preferred-supplier persons. The completion handler merges those persons with the current
 * location's persons under two group names, caches the service persons and binds the list. Picking
 * a row stores the person in the shared ActivityHelper.AttachPersonToTask, calls PersoonGekoppeld
 * and goes back, warning first when the person's email address does not parse.
 */
namespace SolmeVo.Screens
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Android.App;
    using Android.Graphics.Drawables;
    using Android.OS;
    using Android.Views;
    using Android.Widget;

    using SolmeVo.AppContext;
    using SolmeVo.Helper;
    using SolmeVo.Helper.DataTable;

    using MobileService.Interface.CheckList;

    [Activity(Label = "Koppelen", Theme = "@style/customTheme")]
    public class PersoonKoppelenScreen : BaseActivity
    {
        #region Properties

        private ExpandableListView _listView;

        private TableSourceExpandable _myDataSource;

        private LinearLayout _mainLayout;
        #endregion

        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);

                // SetupListView must run before SetupMainLayout, because SetupMainLayout adds
                // _listView to the layout and would otherwise add null.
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
            this.Window.FindViewById<TextView>(Resource.Id.topbar_title).Text = this.Resources.GetString(Resource.String.AttachPerson_Title);

            backButton.Text = this.Resources.GetString(Resource.String.Toolbar_Back);
            backButton.Visibility = ViewStates.Visible;
            // Back without picking clears AttachPersonToTask before PersoonGekoppeld runs, so the
            // stored state records that no person is attached.
            backButton.Click += (object sender, System.EventArgs args) =>
            {
                // Reset
                ActivityHelper.AttachPersonToTask = null;

                // When we are here the person is selected, update this in the DB (own transaction)
                ActivityHelper.PersoonGekoppeld();

                this.OnBackPressed();
            };
        }

        private void SetupListView()
        {
            this._listView = new ExpandableListView(this);
            this._listView.SetPadding(15, 15, 15, 15);

            // The collapse handler expands the group again, so together with SetDataSource every
            // group stays open.
            this._listView.GroupCollapse += this._listView_GroupCollapse;

            this._listView.SetHeaderDividersEnabled(false);
            this._listView.SetFooterDividersEnabled(false);

            // Indicators are removed and their bounds zeroed, so rows show no expand arrows.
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

            this._mainLayout.AddView(this._listView);

            this.SetLayout(this._mainLayout);
        }

        private void _listView_ChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            // Keys maps the clicked group position to its group key, GroupData maps that key to
            // the group's rows, and ChildPosition indexes into those rows.
            var item = this._myDataSource.GroupData[this._myDataSource.Keys[e.GroupPosition]][e.ChildPosition];

            // Store the item
            ActivityHelper.AttachPersonToTask = item.DataObject as MobileService.Interface.Location.Person;

            // When we are here the person is selected, update this in the DB (own transaction)
            ActivityHelper.PersoonGekoppeld();

            // Make sure this email is send
            if (!this.IsValidEmailAddress(ActivityHelper.AttachPersonToTask.EmailAddress))
            {
                // The person is already stored and PersoonGekoppeld has already run at this point.
                // The alert's two actions either leave through OnBackPressed or reload the list
                // from cached data and stay on this screen.
                ShowAlertWithCancel(
                    this.Resources.GetString(Resource.String.App_NoEmailAddress_Title),
                    string.Format(this.Resources.GetString(Resource.String.AttachPerson_NotValid), ActivityHelper.AttachPersonToTask.FullName),
                    this.Resources.GetString(Resource.String.App_Backupbutton),
                    this.Resources.GetString(Resource.String.App_Cancel),
                    this.OnBackPressed,
                    RefreshOffline);

                return;
            }

            this.OnBackPressed();
        }

        public bool IsValidEmailAddress(string emailaddress)
        {
            try
            {
                new System.Net.Mail.MailAddress(emailaddress);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        private void _listView_GroupCollapse(object sender, ExpandableListView.GroupCollapseEventArgs e)
        {
            this._listView.ExpandGroup(e.GroupPosition);          
        }

        /// <summary>
        /// The list is reloaded every time the screen comes to the front, not only on first
        /// creation.
        /// </summary>
        protected override void OnResume()
        {
            this.RefreshData();

            base.OnResume();
        }

        private void RefreshOffline()
        {
            // If no cached location matches ActivityHelper.LocationId, the list is left as it was.
            var location = Data.Instance.Locations.FirstOrDefault(x => x.Id == ActivityHelper.LocationId);
            if (location != null)
            {
                // Add org persons to the show area
                var persons = location.Persons.ToList();
                // Only the location's own persons are relabeled here. The cached supplier persons
                // appended below keep whatever GroupName they already carry.
                persons.ForEach(x => x.GroupName = "Eigen relaties");

                // Add the supplier persons
                persons.AddRange(Data.Instance.Persons);
                this.SetDataSource(persons);
            }
        }

        private void RefreshData()
        {
            // A lite build with an empty person cache does not return here and still goes on to
            // the online path.
            if (Config.IsLiteVersion && Data.Instance.Persons.Any())
            {
                // If this is the lite version, there wouldn't be new data, so just use the Offline data
                this.RefreshOffline();
                return;
            }

            if (Reachability.InternetConnectionStatus() == NetworkStatus.NotReachable)
            {
                this.RefreshOffline();
                return;
            }
            
            // Subscribing before the async call ensures the handler is attached when the result
            // arrives. The handler removes its own subscription.
            Config.Service.GetPersonsByPreferredSupplierCompleted += this.Service_GetPersonsByPreferredSupplierCompleted;

            // StartNetworkCall and StartLoading are paired with EndNetworkCall and DoneLoading in
            // the completion handler, which runs them on both the error and the success path.
            Config.StartNetworkCall();

            this.StartLoading(this.Resources.GetString(Resource.String.App_Loading));
            Config.Service.GetPersonsByPreferredSupplierAsync(new MobileService.Interface.Check.GetPersonsRequest());
        }

        private void Service_GetPersonsByPreferredSupplierCompleted(object sender, GetPersonsByPreferredSupplierCompletedEventArgs e)
        {
            // The handler unsubscribes first, so a later RefreshData call gets exactly one
            // subscription again.
            Config.Service.GetPersonsByPreferredSupplierCompleted -= this.Service_GetPersonsByPreferredSupplierCompleted;

            var persons = new List<MobileService.Interface.Location.Person>();

            // Views are only touched inside RunOnUiThread, since the completion callback is not
            // assumed to run on the UI thread.
            this.RunOnUiThread(() =>
            {
                Config.EndNetworkCall();
                this.DoneLoading();

                // On a service error the exception is reported and the list falls back to cached
                // data.
                if (e.Error != null)
                {
                    Config.HandleException(this, e.Error);
                    this.RefreshOffline();

                    return;
                }

                // Service persons come first as "Hoeveland relaties", then the persons of
                // ActivityHelper.Location as "Eigen relaties". SetDataSource re-sorts them, so
                // this order does not matter.
                if (e.Result.Success)
                {
                    foreach (var person in e.Result.Persons)
                    {
                        person.GroupName = "Hoeveland relaties";
                        persons.Add(person);
                    }

                    foreach (var person in ActivityHelper.Location.Persons)
                    {
                        person.GroupName = "Eigen relaties";
                        persons.Add(person);
                    }

                    // Save
                    Data.Instance.Persons = e.Result.Persons.ToList();

                    // Only the service persons were cached above; the location persons are still
                    // shown in the list.
                    this.SetDataSource(persons);
                }
                else
                {
                    // When the service reports failure, the message is shown and the current list
                    // stays unchanged.
                    this.ShowAlert(e.Result.Message);
                }
            });
        }

        #region UI

        private void SetDataSource(List<MobileService.Interface.Location.Person> source)
        {
            try
            {
                // Rows are sorted by group name and then by first row, so "Eigen relaties" comes
                // before "Hoeveland relaties" and each group is ordered by its first row.
                this._myDataSource = new TableSourceExpandable(
                    this,
                    source.Select(x => new TableData(x))
                        .OrderBy(x => x.GroupName)
                        .ThenBy(x => x.FirstRow)
                        .ToArray());

                this._listView.SetAdapter(this._myDataSource);

                // Always set the list expanded cause can't collapse it
                for (var i = 0; i < this._myDataSource.GroupCount; i++)
                {
                    // Every group is expanded after binding, because the adapter starts with
                    // groups collapsed and the user cannot open them otherwise.
                    this._listView.ExpandGroup(i);
                }
            }
            catch (System.Exception e)
            {
                // A failure while binding is only written to the console, and the previous adapter
                // stays in place.
                System.Console.WriteLine(e.Message);
                System.Console.WriteLine(e.StackTrace);
            }
        }

        #endregion
    }
}
