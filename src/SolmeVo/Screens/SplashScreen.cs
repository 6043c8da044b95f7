/*
 * Launcher activity that decides how the app starts: it reads an optional deep link, records any
 * ids it carries, and then either logs in silently with a saved token, logs in with stored
 * credentials in the lite configuration, or opens the login form. OnCreate queues the decision on
 * a thread-pool thread and goes back through RunOnUiThread for every UI step. TokenLogin and
 * LiteLogin share the network setup and the ServiceOnLoginCompleted handler, which fills the app
 * context, Config and Data from the result and opens the home screen or, on rejection, clears the
 * token and falls back to Logon.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using System.Threading;

using SolmeVo.Helper;
using MobileService.Interface.Authentication;

using SolmeVo.AppContext;
using HockeyApp;

namespace SolmeVo.Screens
{
	/// <summary>
	/// Two intent filters let links open this activity: one with the custom scheme, one with http
	/// under a fixed host and path prefix; NoHistory keeps the splash off the back stack.
	/// </summary>
	[Activity (Label = "RensaNor GOO", 
	           MainLauncher = true, 
	           Theme = "@style/Theme.Splash", 
               NoHistory = true, 
			   LaunchMode = LaunchMode.SingleInstance)]
    [IntentFilter(new string[] { "android.intent.action.VIEW" },
        DataScheme = "pelverix",
        Categories = new string[] { "android.intent.category.DEFAULT", "android.intent.category.BROWSABLE" })]
    [IntentFilter(new string[] { Android.Content.Intent.ActionView },
        DataScheme = "http",
        DataHost = "www.agri-links.example",
        DataPathPrefix = "/goo",
        Categories = new string[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable })]
    public class SplashScreen : BaseActivity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

            SetContentView(Resource.Layout.splash_screen);
            
            // The decision runs on a pool thread so the 2.5 second wait below does not block the
            // UI thread; every branch that touches views goes back through RunOnUiThread.
            ThreadPool.QueueUserWorkItem(delegate (object e)
            {
                // Deep-link launch: the whole parse and dispatch run on the UI thread, since they
                // end in a toast or a login step.
                if ("android.intent.action.VIEW".Equals(Intent.Action))
                {
                    RunOnUiThread(() =>
                    {
                        bool error = false;
                        bool actionHandled = false;
                        int locationId = 0;
                        int checkListId = 0;
                        int checkId = 0;

                        Android.Net.Uri uri = Intent.Data;
                        // Custom scheme: the host carries either startapp in any case or three
                        // semicolon-separated integers in the order location, checklist, check.
                        // E.g. host 12;4;31 gives locationId 12, checkListId 4, checkId 31, while
                        // 12;4 sets error because the count is not 3.
                        if (uri.Scheme.ToLower() == "pelverix")
                        {
                            string[] ids = uri.Host.Split(';');
                            if (uri.Host.ToLower() == "startapp")
                            {
                                actionHandled = true;
                            }
                            else if (ids.Length != 3)
                            {
                                error = true;
                            }
                            else
                            {
                                // Each id is parsed even after an earlier failure; any single
                                // failed parse sets error.
                                if (!int.TryParse(ids[0], out locationId))
                                    error = true;

                                if (!int.TryParse(ids[1], out checkListId))
                                    error = true;

                                if (!int.TryParse(ids[2], out checkId))
                                    error = true;
                            }
                        }
                        else if (uri.Scheme.ToLower() == "http")
                        {
                            // Http links carry the same payload in the raw query; here startapp
                            // must match exactly, in lower case.
                            string encodedQuery = uri.EncodedQuery;
                            if (encodedQuery == "startapp")
                            {
                                actionHandled = true;
                            }
                            else
                            {
                                // A missing query becomes an empty string, which splits into one
                                // element and so fails the count check.
                                string[] ids = (encodedQuery ?? string.Empty).Split(';');
                                if (ids.Length != 3)
                                {
                                    error = true;
                                }
                                else
                                {
                                    if (!int.TryParse(ids[0], out locationId))
                                        error = true;

                                    if (!int.TryParse(ids[1], out checkListId))
                                        error = true;

                                    if (!int.TryParse(ids[2], out checkId))
                                        error = true;
                                }
                            }
                        }

                        // On error the toast is the only result; no login step runs.
                        if (!error)
                        {
                            // Ids are stored only for a real link, so startapp leaves the context
                            // values as they were.
                            if (!actionHandled)
                            {
                                AppContext.AlriZoContext.Instance.UrlLocationId = locationId;
                                AppContext.AlriZoContext.Instance.UrlCheckListId = checkListId;
                                AppContext.AlriZoContext.Instance.UrlCheckId = checkId;
                            }
                            // In this branch a lite build always goes to LiteLogin, even with a
                            // saved token; the non-link branch below sends a lite build that has a
                            // token to TokenLogin.
                            if (Config.RememberPassword && !string.IsNullOrEmpty(Config.Token) && !Config.IsLiteVersion)
                            {
                                TokenLogin();
                            }
                            else if (Config.IsLiteVersion)
                            {
                                LiteLogin();
                            }
                            else
                            {
                                Logon();
                            }
                        }
                        else
                        {
                            Toast.MakeText(this, "Opgegeven gegevens onjuist", ToastLength.Long).Show();
                        }
                    });
                }
                else if ((Config.RememberPassword && !string.IsNullOrEmpty(Config.Token)) || (Config.IsLiteVersion && !string.IsNullOrEmpty(Config.Token)))
				{
					RunOnUiThread(TokenLogin);
				}
                else if (Config.IsLiteVersion)
                {
                    RunOnUiThread(LiteLogin);
                }
                else
				{
					// The pause happens only on the route to the login form, keeping the splash
					// visible; the token and lite routes show a loading indicator instead.
					Thread.Sleep(2500);
					RunOnUiThread(Logon);
				}
            });
		}
		protected override void OnResume ()
		{
			base.OnResume ();
			// Crash reporting is registered on each resume with the configured app id.
			CrashManager.Register (this, Config.HockeyappID);
		}
		void Logon()
		{
            var intent = new Intent(this, typeof(LoginScreen));
            // ClearTop makes an existing login screen in the task come forward with the activities
            // above it closed, rather than stacking another.
            intent.SetFlags(ActivityFlags.ClearTop);
            this.StartActivity(intent);
		}
		void LiteLogin()
		{
			// When offline no request is sent; GoToHome is passed as the alert callback so the app
			// can continue from data it already holds.
			if (Helper.Reachability.InternetConnectionStatus() == Helper.NetworkStatus.NotReachable)
			{
				ShowAlert (Resources.GetString (Resource.String.geen_internet_verbinding), GoToHome);
				return;
			}
			
			// Lite login replays the saved company code, username and password with an empty
			// token.
			var request = new LoginRequest {
				CompanyCode = Config.CompanyCode,
				Username = Config.Username,
				Password = Config.Password,
				Token = string.Empty,
			};
			
			Config.Service.LoginCompleted += ServiceOnLoginCompleted;
			
			Config.StartNetworkCall();
			StartLoading (Resources.GetString (Resource.String.login_button_label));
			Config.Service.LoginAsync (request);
		}
		void TokenLogin()
		{
			if (Helper.Reachability.InternetConnectionStatus() == Helper.NetworkStatus.NotReachable)
			{
				ShowAlert(Resources.GetString(Resource.String.geen_internet_verbinding), GoToHome);
				return;
			}
			
			// Token login sends only the saved token, with empty credentials.
			var request = new LoginRequest 
			{
				CompanyCode = string.Empty,
				Username = string.Empty,
				Password = string.Empty,
				Token = Config.Token,
			};
			
			// Subscribed before LoginAsync; ServiceOnLoginCompleted detaches it, so each attempt
			// adds one subscription.
			Config.Service.LoginCompleted += ServiceOnLoginCompleted;
			
            Config.StartNetworkCall();
			StartLoading (Resources.GetString (Resource.String.login_button_label));
			Config.Service.LoginAsync (request);
		}
		void GoToHome()
		{
			// With a remembered password the home screen opens using the locations Data already
			// holds, with the same one-location rule as a login; otherwise the login form opens.
			if (Config.RememberPassword) 
            {
                if (Data.Instance.Locations.Count == 1)
                    Config.LocationId = Data.Instance.Locations.First().Id;
                else
                    Config.LocationId = null;

                StartActivity(typeof(Homescreen));
            }
            else
            {
                Logon();
            }

		}
		
		void ServiceOnLoginCompleted (object sender, LoginCompletedEventArgs e)
		{
			// Detached first; this handler is shared by TokenLogin and LiteLogin.
			Config.Service.LoginCompleted	 -= ServiceOnLoginCompleted;
			
			RunOnUiThread (delegate {

				Config.EndNetworkCall();
				DoneLoading ();
				
				// Transport errors go to the shared handler, and the saved token is kept in this
				// case.
				if (e.Error != null) 
				{
                    Config.HandleException(this, e.Error);
					return;
				}
				
				if (e.Result.Success) 
				{
					// Unlike the form login, credentials and the remember choice are not rewritten
					// here; only person data, flags, token and locations are updated.
					AppContext.AlriZoContext.Instance.Person = e.Result.Person;
					Data.Instance.ReportNumbers = e.Result.ReportNumbers;
					
					Config.IsEntrepeneur = e.Result.Person.Role == RoleRoleType.Entrepeneur;
					Config.LastSectorIsLandbouw = e.Result.Person.Sector == Person.SectorType.Landbouw;
					Config.Token = e.Result.Token;
					Config.PersonFullName = e.Result.Person.FullName;
                    Data.Instance.Locations = e.Result.Person.Locations.ToList();
					
					// Exactly one location is selected automatically; zero or several leave
					// LocationId null.
					if (Data.Instance.Locations.Count == 1)
						Config.LocationId = Data.Instance.Locations.First ().Id;
					else
						Config.LocationId = null;
					
					var intent = new Intent(this, typeof(Homescreen));
                    intent.SetFlags(ActivityFlags.ClearTop);
                    this.StartActivity(intent);
				}
                else 
				{
					// A rejected login clears the token so the next launch does not try it again;
					// dismissing the alert then opens the login form.
					Config.Token = string.Empty;

					ShowAlert(e.Result.Message, Logon);
				}
			});
		}
	}
}
