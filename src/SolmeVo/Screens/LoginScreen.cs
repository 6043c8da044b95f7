/*
 * Builds the sign-in form as a two-group table, turns taps on its button rows into either a login
 * call or a move to the request screen, and stores the server's answer in app-wide settings.
 * OnCreate calls CreateTableItems, which builds the rows and subscribes SourceOnDataChanged. A
 * login tap runs Login, which reads the form by row position and starts an asynchronous service
 * call whose completion lands in ServiceOnLoginCompleted. The item list is the shared state: the
 * handlers read typed values back out of the same objects the table was built from.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using SolmeVo.Helper.DataTable;

using HockeyApp;

using MobileService.Interface.Authentication;

using SolmeVo.AppContext;

namespace SolmeVo.Screens
{

	[Activity(Label = "Aanmelden", Theme = "@style/customTheme", NoHistory = true)]
    public class LoginScreen : BaseActivity
	{
        /// <summary>
        /// Form model kept after CreateTableItems so Login and the completion handler can read what
        /// the table wrote into these items; groups and items are looked up by index.
        /// </summary>
        private List<BasicTableViewItemGroup> _tableItems;
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
            // Builds and shows the form; the lines below then hide both side buttons of the top
            // bar, so this screen offers no back or right action.
            CreateTableItems();

            var title = Window.FindViewById<TextView>(Resource.Id.topbar_title);
            title.Text = this.Title;
            
            var rightButton = Window.FindViewById<Button>(Resource.Id.btn_right);
            rightButton.Visibility = Android.Views.ViewStates.Gone;
			
            var backButton = this.Window.FindViewById<Button>(Resource.Id.btn_left);
			backButton.Visibility = Android.Views.ViewStates.Gone;
        }
		protected override void OnResume()
		{
			base.OnResume();
			// Registers for update checks each time the screen comes to the front, using the
			// configured app id.
			UpdateManager.Register(this, Config.HockeyappID);
		}
        
		void CreateTableItems ()
		{
			_tableItems = new List<BasicTableViewItemGroup>();
			
			var itemGroup = new BasicTableViewItemGroup ();
			// Group 0 rows by position: 0 company code, 1 username, 2 password, 3 remember switch,
			// 4 login button. Login and ServiceOnLoginCompleted read rows 0 to 3 by these indices,
			// so inserting or reordering rows here shifts what they read.
			itemGroup.Items.Add (new BasicTableViewItem { 
				Name = this.Resources.GetString (Resource.String.login_company_code),
				AllowAutoCorrect = false,
				Type = BasicTableViewItem.BasicTableCellType.Text
			});
			itemGroup.Items.Add (new BasicTableViewItem { 
				Name = this.Resources.GetString (Resource.String.login_username),
				AllowAutoCorrect = false,
				Type = BasicTableViewItem.BasicTableCellType.Text
			});
			itemGroup.Items.Add (new BasicTableViewItem { 
				Name = this.Resources.GetString (Resource.String.login_password),
                IsPassword = true,
                AllowAutoCorrect = false,
				Type = BasicTableViewItem.BasicTableCellType.Text
			});
            // The switch starts from the saved choice, so a user who turned it on earlier still
            // sees it on.
            itemGroup.Items.Add(new BasicTableViewItem
            { 
				Name = this.Resources.GetString (Resource.String.login_remember_password),
				Type = BasicTableViewItem.BasicTableCellType.Switch,
				Bool = Config.RememberPassword
			});
            itemGroup.Items.Add(new BasicTableViewItem
            {
                Name = this.Resources.GetString(Resource.String.login_button_label),
                Type = BasicTableViewItem.BasicTableCellType.UrlButton,

            });
            
			_tableItems.Add (itemGroup);

            // Second group, with an empty Name, holds only the request button.
            itemGroup = new BasicTableViewItemGroup { Name = ""};
            itemGroup.Items.Add(new BasicTableViewItem
            {
                Name = this.Resources.GetString(Resource.String.login_request_button_label),
                Type = BasicTableViewItem.BasicTableCellType.UrlButton,
            });

            _tableItems.Add(itemGroup);

			var scrollView = new ScrollView (this);
			var tableView = new BasicTableForm (this, _tableItems, scrollView);
			
			scrollView.AddView (tableView.GetView ());
			
			SetLayout (scrollView);

			// Subscribed after the view is built; taps on either button row arrive through this
			// event.
			tableView.DataChanged += SourceOnDataChanged;
		}
		
		void SourceOnDataChanged( object sender , DataChangedEventArgs dataChangedEventArgs )
		{
			// Buttons are told apart only by comparing the event's Name with the same localized
			// labels used to build the rows; any other change is ignored.
			if ( dataChangedEventArgs.Name == this.Resources.GetString(Resource.String.login_button_label) )
			{
				Login ();
                return;
			}
            if (dataChangedEventArgs.Name == this.Resources.GetString(Resource.String.login_request_button_label))
            {
                this.StartActivity(typeof(InlogAanvragenScreen));
                return;
            }

		}
		
		void Login()
		{
			// When offline only an alert is shown; no request is built and no handler is attached.
			if (Helper.Reachability.InternetConnectionStatus() == Helper.NetworkStatus.NotReachable)
			{
				this.ShowAlert (Resources.GetString (Resource.String.geen_internet_verbinding));
				return;
			}
			
			var company = _tableItems[0].Items[0].Value;
			var user = _tableItems[0].Items[1].Value;
			var pass = _tableItems[0].Items[2].Value;
			
			var request = new LoginRequest {
				CompanyCode = company,
				Username = user,
				Password = pass,
				Token = Config.Token,
			};
			
			// Attached before LoginAsync so the completion is observed; the handler detaches
			// itself, so each tap adds one subscription.
			Config.Service.LoginCompleted += ServiceOnLoginCompleted;
			
			// StartNetworkCall and StartLoading are paired with EndNetworkCall and DoneLoading in
			// the completion handler, which runs them for both errors and results.
			Config.StartNetworkCall();
			StartLoading (Resources.GetString (Resource.String.login_button_label));
			Config.Service.LoginAsync (request);
		}
		
		void ServiceOnLoginCompleted (object sender, LoginCompletedEventArgs e)
		{
			// Detached first so a later login attempt does not run this handler twice.
			Config.Service.LoginCompleted -= ServiceOnLoginCompleted;
			
			// All view work and navigation happen inside RunOnUiThread.
			RunOnUiThread (delegate {
				
				Config.EndNetworkCall();
				DoneLoading ();
				
				if (e.Error != null) 
				{
                    Config.HandleException(this, e.Error);
					return;
				}
				
				if (e.Result.Success) 
				{
					// On success the form values are read again rather than taken from the
					// request; a null switch value counts as not remembering.
					var rememberPassword = _tableItems[0].Items[3].Bool ?? false;
					var company = _tableItems[0].Items[0].Value;
					var user = _tableItems[0].Items[1].Value;
					var pass = _tableItems[0].Items[2].Value;
                    
                    
                    AppContext.AlriZoContext.Instance.Person = e.Result.Person;
                    
					Config.RememberPassword = rememberPassword;
					Config.CompanyCode = company;
					Config.Username = user;
					Config.Password = pass;
					Config.PersonFullName = e.Result.Person.FullName;
					Config.IsEntrepeneur = e.Result.Person.Role == RoleRoleType.Entrepeneur;
					Config.LastSectorIsLandbouw = e.Result.Person.Sector == Person.SectorType.Landbouw;
					Config.Token = e.Result.Token;

					Data.Instance.ReportNumbers = e.Result.ReportNumbers;
					Data.Instance.Locations = e.Result.Person.Locations.ToList ();
                    
                    // Exactly one location is selected automatically; zero or several leave
                    // LocationId null. E.g. a single location with Id 7 sets LocationId to 7.
                    if (Data.Instance.Locations.Count == 1)
                        Config.LocationId = Data.Instance.Locations.First ().Id;
                    else
                        Config.LocationId = null;
                    
                    
                    StartActivity(typeof(Homescreen));
				} 
                else 
				{
					// A server rejection shows its message and leaves the user on the form to
					// retry.
					ShowAlert(e.Result.Message);
					return;	
				}
			});
		}


	}
}
