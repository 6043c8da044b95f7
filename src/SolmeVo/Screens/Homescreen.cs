/*
 * Runs the home screen. It sets the top bar's left button to either an upgrade offer or a logout,
 * wires the tiles that open the task, management and report screens, and shows a rotating news
 * item. News items come from an asynchronous service call; its completion handler stores them and
 * starts a timer that picks a new random item every five seconds. On each resume the screen waits
 * for any pending login, then turns deep-link ids held in AlriZoContext into ActivityHelper state
 * and opens the linked check, from service responses when online or from locally stored Data when
 * offline. Each service handler unsubscribes itself from the shared Service and does its work on
 * the UI thread, and each StartNetworkCall made here is matched by an EndNetworkCall in the
 * corresponding handler.
 */
using System;
using System.Linq;
using HockeyApp;

namespace SolmeVo.Screens
{
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using MobileService.Interface.NewsItem;
    using MobileService.Interface.CheckList;
    using MobileService.Interface.Location;
    using MobileService.Interface.Check;

    /// <summary>
    /// Screens here are chained through shared static state on SolmeVo.AppContext (Config,
    /// ActivityHelper, Data, AlriZoContext), not intent extras; each app screen is started with a
    /// bare Intent.
    /// </summary>
    [Activity (Label = "Home", Theme = "@style/customTheme")]
	public class Homescreen : BaseActivity
	{
	    /// <summary>
	    /// News items from the last successful GetNewsItems response; null until then, which both
	    /// RefreshNews and the news tile click check.
	    /// </summary>
	    NewsItem[] _myDataSource;
	    /// <summary>
	    /// Created once in OnCreate and reused by RefreshNews and the timer callback for every
	    /// random pick.
	    /// </summary>
	    Random _random;
	    /// <summary>
	    /// Index into _myDataSource of the item currently on the news tile; the tile click opens
	    /// that item's Url.
	    /// </summary>
	    int _selectedIndex = 0;
        /// <summary>
        /// Rotates the news tile; created when news arrives and disposed in OnDestroy.
        /// </summary>
        System.Timers.Timer _newsTimer;

	    protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate(bundle);

			SetLayout(Resource.Layout.Homescreen);
            _random = new Random();

            // Activity.Title holds the Label from the Activity attribute, so the top bar reads
            // that label.
            var titleText = Window.FindViewById<TextView>(Resource.Id.topbar_title);
            titleText.Text = Title;

            var btnAction = Window.FindViewById<Button>(Resource.Id.btn_right);
			// The right top-bar button has no use on this screen, while the left one becomes the
			// upgrade offer or the logout below.
			btnAction.Visibility = ViewStates.Gone;

            var btnLogout = Window.FindViewById<Button>(Resource.Id.btn_left);
            btnLogout.Visibility = ViewStates.Visible;

			if (SolmeVo.AppContext.Config.IsLiteVersion)
			{
                btnLogout.Text = this.Resources.GetString(Resource.String.Downloadupgrade);
                btnLogout.Click += delegate {
				    // The upgrade link opens only after the user confirms the alert, through an
				    // ActionView intent that lets the system pick the app handling the link.
				    ShowAlert(this.Resources.GetString(Resource.String.Downloadupgradequestion), 
                        delegate
                        {
                            var updateIntent =
				                new Intent(Intent.ActionView,
				                           Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.example.serviceapp"));
                            this.StartActivity(updateIntent);
				        });
				};
			}
			else
			{
			    btnLogout.Text = this.Resources.GetString(Resource.String.logout);
                btnLogout.Click += delegate {
				    // Logout wipes the company code, credentials and token, and turns
				    // RememberPassword off, so Config keeps no account data from this session.
				    SolmeVo.AppContext.Config.CompanyCode = null;
				    SolmeVo.AppContext.Config.Username = null;
				    SolmeVo.AppContext.Config.Password = null;
				    SolmeVo.AppContext.Config.RememberPassword = false;
                    SolmeVo.AppContext.Config.Token = null;

                    var nextScreenIntent = new Intent(this, typeof(LoginScreen));
                    // ClearTop drops activities above an existing LoginScreen, and Finish closes
                    // this screen, so the home screen does not stay behind the login screen.
                    nextScreenIntent.SetFlags(ActivityFlags.ClearTop);
                    StartActivity(nextScreenIntent);
				    Finish();
				};
			}

			// Without a connection no news request is made, _myDataSource stays null and the tile
			// keeps its layout text.
			if (SolmeVo.AppContext.Config.InternetAvailable)
			{
			    var newsRequest = new GetNewsItemsRequest();
			    // The handler is subscribed before the call so the completion cannot be missed; it
			    // removes itself when it runs.
			    SolmeVo.AppContext.Config.Service.GetNewsItemsCompleted += ServiceOnGetNewsItemsCompleted;
				// Matched by EndNetworkCall in ServiceOnGetNewsItemsCompleted.
				SolmeVo.AppContext.Config.StartNetworkCall();
                SolmeVo.AppContext.Config.Service.GetNewsItemsAsync(newsRequest);
			}
            
			var routesBtn = Window.FindViewById<ImageButton>(Resource.Id.routes_btn);
			var managementBtn = Window.FindViewById<ImageButton>(Resource.Id.management_btn);
			var reportsBtn = Window.FindViewById<ImageButton>(Resource.Id.reports_btn);
            var alriZoLink = Window.FindViewById<ImageButton>(Resource.Id.alrizo_btn);
            var newsTile = Window.FindViewById<Button>(Resource.Id.news_tile);
			var oneTimeRoutesBtn = Window.FindViewById<ImageButton>(Resource.Id.onetime_btn);
            var newsItemLabel = Window.FindViewById<TextView>(Resource.Id.news_item_label); 

            // Shows the report count straight away; OnResume refreshes it again on every return to
            // this screen.
            RefreshMeldingen();

            // The routes and one-time routes tiles open the same LijstenUitvoerenScreen and differ
            // only in the OneTimeTasks flag they set beforehand.
            routesBtn.Click += delegate
			{
                // back from one time list should return to this directly
			    SolmeVo.AppContext.ActivityHelper.OneTimeTasks = false;
				// In the lite version this tile still hands LoadNextScreen to the alert as its
				// callback, while the other tiles pass null and call LoadNextScreen only in the
				// full version.
				if(SolmeVo.AppContext.Config.IsLiteVersion)
				{
				    ShowAlert(this.Resources.GetString(Resource.String.onlyFullVersion), 
                            delegate
				                  { LoadNextScreen(typeof (LijstenUitvoerenScreen)); });
				}
				else
                {
                    LoadNextScreen(typeof(LijstenUitvoerenScreen));
				}
		    };

            oneTimeRoutesBtn.Click += delegate
	        {
                // back from one time list should return to this directly
			    SolmeVo.AppContext.ActivityHelper.OneTimeTasks = true;
				if(SolmeVo.AppContext.Config.IsLiteVersion)
				{
					ShowAlert(this.Resources.GetString(Resource.String.onlyFullVersion), null);
				}
				else
				{
					LoadNextScreen(typeof(LijstenUitvoerenScreen));
				}
	        };

			managementBtn.Click += delegate {
                // Management needs both the full version and an entrepreneur account; failing
                // either shows the full-version alert.
                if (SolmeVo.AppContext.Config.IsLiteVersion || !SolmeVo.AppContext.Config.IsEntrepeneur)
                {
                    ShowAlert(this.Resources.GetString(Resource.String.onlyFullVersion), 
                        null);
                }
                else
                {
                    LoadNextScreen(typeof (LijstenBeherenScreen));
                }
		    };
			
			reportsBtn.Click += delegate {
				if(SolmeVo.AppContext.Config.IsLiteVersion)
                {
                    ShowAlert(this.Resources.GetString(Resource.String.onlyFullVersion), 
                        null);
				}
				else
				{
					LoadNextScreen(typeof(RapportageLijstenScreen));					
				}
			};

			// Opens the external vendor page in whichever app handles ActionView for that link.
			alriZoLink.Click += delegate {
					var uri = Android.Net.Uri.Parse("http://www.vendor.example/voorkomen");
					var intent = new Intent(Intent.ActionView, uri);
					StartActivity(intent);				
			};

			newsTile.Click += (sender, args) => {
			    // Guards both a missing list and a stale index, because _selectedIndex is only
			    // valid while it is below the item count.
			    if (_myDataSource != null && _myDataSource.Count() > _selectedIndex)
			    {
			        var newsItem = _myDataSource[_selectedIndex];
			        // Items without a Url still appear on the tile, but tapping them does nothing.
			        if (newsItem == null || string.IsNullOrWhiteSpace(newsItem.Url))
			            return;

			        var uri = Android.Net.Uri.Parse(newsItem.Url);
			        var intent = new Intent(Intent.ActionView, uri);
			        StartActivity(intent);
			    }
			};

            // Returns at once unless news has already been stored; the news handler calls
            // RefreshNews again once items arrive.
            RefreshNews();
		}

		protected override void OnResume()
		{
			base.OnResume();

		    // Registers HockeyApp's update manager with the configured app id on every resume.
		    UpdateManager.Register(this, SolmeVo.AppContext.Config.HockeyappID);
            RefreshMeldingen();

			// While a login is still running, deep-link handling waits; HandleLoginDone runs
			// CheckForLinkCheck once LoginDone fires.
			if (SolmeVo.AppContext.AlriZoContext.Instance.LoggingIn)
			{
				SolmeVo.AppContext.AlriZoContext.Instance.LoginDone += this.HandleLoginDone;
				StartLoading(this.Resources.GetString(Resource.String.wachtenophetinloggen));
				return;
			}

			CheckForLinkCheck();
		}

		private void CheckForLinkCheck()
		{
			// UrlCheckId alone decides whether a link is pending, so a link carrying only a
			// location or checklist id is ignored.
			if (SolmeVo.AppContext.AlriZoContext.Instance.UrlCheckId == null) return; // nothing to check

            // register link values on ActivityHelper
			SolmeVo.AppContext.ActivityHelper.LinkLocationId = SolmeVo.AppContext.AlriZoContext.Instance.UrlLocationId ?? 0;
			// Missing location or checklist ids become 0 here.
			SolmeVo.AppContext.ActivityHelper.LinkCheckListId = SolmeVo.AppContext.AlriZoContext.Instance.UrlCheckListId ?? 0;
			SolmeVo.AppContext.ActivityHelper.LinkCheckId = SolmeVo.AppContext.AlriZoContext.Instance.UrlCheckId;
			SolmeVo.AppContext.ActivityHelper.LocationId = SolmeVo.AppContext.AlriZoContext.Instance.UrlLocationId ?? 0;
			// A link opens an existing check, also after "Nieuwe melding" was tapped before.
			SolmeVo.AppContext.ActivityHelper.NewOneTimeTask = false;

            // now clear the values
			SolmeVo.AppContext.AlriZoContext.Instance.UrlLocationId = null;
			// Clearing the Url values means each link is handled once, so a later OnResume stops
			// at the first line of this method.
			SolmeVo.AppContext.AlriZoContext.Instance.UrlCheckListId = null;
			SolmeVo.AppContext.AlriZoContext.Instance.UrlCheckId = null;

		    // Online, the checks and locations requests both start here and
		    // ServiceOnGetChecksCompleted opens the screen. Offline, the check and location are
		    // looked up in Data and this method opens the screen itself.
		    if (SolmeVo.AppContext.ActivityHelper.LinkCheckId != null)
		    {
                // first check if the check exists on this account, then get the location
                if (SolmeVo.AppContext.Config.InternetAvailable)
                {
                    // Checks are requested for the link's checklist and location, with 0 sent for
                    // a missing id.
                    var checkRequest = new GetChecksRequest
                        {
                            CheckListId = SolmeVo.AppContext.ActivityHelper.LinkCheckListId ?? 0, 
                            LocationId = SolmeVo.AppContext.ActivityHelper.LinkLocationId ?? 0
                        };
                    SolmeVo.AppContext.Config.Service.GetChecksCompleted += ServiceOnGetChecksCompleted;
                    SolmeVo.AppContext.Config.StartNetworkCall();
                    // DoneLoading in either completion handler clears this indicator.
                    StartLoading(this.Resources.GetString(Resource.String.wachtenophetophalenvandegegevens));

                    SolmeVo.AppContext.Config.Service.GetChecksAsync(checkRequest);
                }
		        else
                {
                    // offline
                    SolmeVo.AppContext.ActivityHelper.Check = SolmeVo.AppContext.Data.Instance.Checks.FirstOrDefault(x => x.Id == SolmeVo.AppContext.ActivityHelper.LinkCheckId.GetValueOrDefault());
                    SolmeVo.AppContext.ActivityHelper.CheckList = SolmeVo.AppContext.Data.Instance.CheckLists.FirstOrDefault(x => x.Id == SolmeVo.AppContext.ActivityHelper.LinkCheckListId);

                    if (SolmeVo.AppContext.ActivityHelper.Check == null)
                    {
                        // An unknown check clears every link id, so later screens do not act on a
                        // link this account cannot open.
                        SolmeVo.AppContext.ActivityHelper.LinkCheckId = null;
                        SolmeVo.AppContext.ActivityHelper.LinkCheckListId = null;
                        SolmeVo.AppContext.ActivityHelper.LinkLocationId = null;
                        SolmeVo.AppContext.ActivityHelper.LocationId = null;

                        ShowAlert(this.Resources.GetString(Resource.String.noaccesstodeeplink), null);
                        return;
                    }
                }

		        if (SolmeVo.AppContext.Config.InternetAvailable)
		        {
		            // Locations are requested without filters, and ServiceOnGetLocationsCompleted
		            // replaces the whole stored list with the response.
		            var locationRequest = new GetLocationsRequest {};
		            SolmeVo.AppContext.Config.Service.GetLocationsCompleted += ServiceOnGetLocationsCompleted;
		            SolmeVo.AppContext.Config.StartNetworkCall();
		            SolmeVo.AppContext.Config.Service.GetLocationsAsync(locationRequest);
		        }
		        else
		        {
                    // offline
                    SolmeVo.AppContext.ActivityHelper.Location = SolmeVo.AppContext.Data.Instance.Locations.FirstOrDefault(x => x.Id == SolmeVo.AppContext.ActivityHelper.LocationId.GetValueOrDefault());

                    if (SolmeVo.AppContext.ActivityHelper.Location == null)
                    {
                        SolmeVo.AppContext.ActivityHelper.LinkCheckId = null;
                        SolmeVo.AppContext.ActivityHelper.LinkCheckListId = null;
                        SolmeVo.AppContext.ActivityHelper.LinkLocationId = null;
                        SolmeVo.AppContext.ActivityHelper.LocationId = null;

                        ShowAlert(this.Resources.GetString(Resource.String.noaccesstodeeplink), null);
                        return;
                    }

                    // goto Actievelist
                    var nextScreenIntent = new Intent(this, !SolmeVo.AppContext.ActivityHelper.Check.IsOneTime
                                                                ? typeof(TaakUitvoerenScreen)
                                                                : typeof(MeldingenScreen));
                    // A recurring check goes to TaakUitvoerenScreen and a one-time check to
                    // MeldingenScreen. This is the same mapping as in ServiceOnGetChecksCompleted,
                    // with the condition written the other way round.
                    StartActivity(nextScreenIntent);
                    return;
                }
            }
		}

        private void ServiceOnGetLocationsCompleted(object sender, GetLocationsCompletedEventArgs e)
        {
            // Unsubscribing first makes each subscription handle exactly one response, so a later
            // CheckForLinkCheck can subscribe again without handlers piling up.
            SolmeVo.AppContext.Config.Service.GetLocationsCompleted -= ServiceOnGetLocationsCompleted;
            // The completion can arrive off the UI thread, so views and dialogs are touched only
            // inside RunOnUiThread.
            RunOnUiThread(() =>
                          {
                              SolmeVo.AppContext.Config.EndNetworkCall();
                              DoneLoading();
                              if (e.Error != null)
                              {
                                  SolmeVo.AppContext.Config.HandleException(this, e.Error);
                                  return;
                              }
                              if (e.Result.Success)
                              {
                                  // The response replaces the stored list and the link's location
                                  // is then picked from it; no screen is opened from here.
                                  SolmeVo.AppContext.Data.Instance.Locations = e.Result.Locations.ToList();
                                  SolmeVo.AppContext.ActivityHelper.Location = SolmeVo.AppContext.Data.Instance.Locations.FirstOrDefault(x => x.Id == SolmeVo.AppContext.ActivityHelper.LocationId.GetValueOrDefault());

                                  return;
                              }
                              // A response with Success false shows the server's message;
                              // transport errors were already passed to HandleException above.
                              ShowAlert(e.Result.Message, null);
                              return;
                          });
        }

        private void ServiceOnGetChecksCompleted(object sender, GetChecksCompletedEventArgs e)
		{
            SolmeVo.AppContext.Config.Service.GetChecksCompleted -= ServiceOnGetChecksCompleted;
            RunOnUiThread(() =>
                          {
                              SolmeVo.AppContext.Config.EndNetworkCall();
                              DoneLoading();
                              if (e.Error != null)
                              {
                                  SolmeVo.AppContext.Config.HandleException(this, e.Error);
                                  return;
                              }
                              if (e.Result.Success)
                              {
                                  // The linked check must appear in the response for the link's
                                  // checklist and location; otherwise the link is refused below.
                                  SolmeVo.AppContext.ActivityHelper.Check = e.Result.Checks.FirstOrDefault(x => x.Id == SolmeVo.AppContext.ActivityHelper.LinkCheckId.GetValueOrDefault());
                                  SolmeVo.AppContext.ActivityHelper.CheckList = SolmeVo.AppContext.Data.Instance.CheckLists.FirstOrDefault(x => x.Id == SolmeVo.AppContext.ActivityHelper.LinkCheckListId);
                                  // The locations request runs alongside and may answer later, so the
                                  // next screen gets the link's location from the stored locations.
                                  SolmeVo.AppContext.ActivityHelper.Location = SolmeVo.AppContext.Data.Instance.Locations.FirstOrDefault(x => x.Id == SolmeVo.AppContext.ActivityHelper.LocationId.GetValueOrDefault());

                                  if (SolmeVo.AppContext.ActivityHelper.Check == null)
                                  {
                                      // Clearing the link ids stops later screens from treating
                                      // this link as still active.
                                      SolmeVo.AppContext.ActivityHelper.LinkCheckId = null;
                                      SolmeVo.AppContext.ActivityHelper.LinkCheckListId = null;
                                      SolmeVo.AppContext.ActivityHelper.LinkLocationId = null;

                                      ShowAlert(this.Resources.GetString(Resource.String.noaccesstodeeplink), null);
                                      return;
                                  }

                                  // goto Actievelist
                                  var nextScreenIntent = new Intent(this,
                                                                    SolmeVo.AppContext.ActivityHelper.Check.IsOneTime
                                                                        ? typeof (MeldingenScreen)
                                                                        : typeof (TaakUitvoerenScreen));

                                  StartActivity(nextScreenIntent);
                                  return;
                              }
                              ShowAlert(e.Result.Message, null);
                              return;
                          });
		}

		public override void OnBackPressed()
		{
			// Back asks before leaving: yes finishes this activity and no does nothing.
			ShowAlertWithCancel(this.Title, 
                this.Resources.GetString(Resource.String.sluitappvraag), 
                this.Resources.GetString(Resource.String.yes),
                this.Resources.GetString(Resource.String.no),
                this.Finish,
                () => { });
		}

		/// <summary>
		/// Opens screenType, going through LocatieKeuzeScreen first when no location has been
		/// chosen in Config.
		/// </summary>
		private void LoadNextScreen(Type screenType)
		{
			// kijk of de Locatie bekend is
			if (SolmeVo.AppContext.Config.LocationId == null)
			{
				// laad de keuze lijst
			    // set the selected viewtoload (might be different when returning)
			    SolmeVo.AppContext.ActivityHelper.ViewToLoad = screenType;
			    var nextScreenIntent = new Intent(this, typeof(LocatieKeuzeScreen));
			    nextScreenIntent.AddFlags(ActivityFlags.NewTask);
			    
                // The chooser is started by type, and the screen to continue to is held in
                // ActivityHelper.ViewToLoad.
                this.StartActivity(typeof(LocatieKeuzeScreen));
			}
			else
			{
                // With a known location, ActivityHelper receives its id and a Location object,
                // which GetLocation guarantees is not null.
                SolmeVo.AppContext.ActivityHelper.LocationId = SolmeVo.AppContext.Config.LocationId.Value;
                SolmeVo.AppContext.ActivityHelper.Location = GetLocation();
                // attach dummy location
				var nextScreenIntent = new Intent(this, screenType);
				StartActivity(nextScreenIntent);
			}
		}

        /// <summary>
        /// Looks up the Config location in Data.Instance.Locations and falls back to a new, empty
        /// Location, so it never returns null. Example: with Config.LocationId 7 and no stored
        /// location with id 7, the caller gets new Location().
        /// </summary>
        private Location GetLocation()
        {
            Location retValue = null;
			// The first lookup runs only when Reachability reports a connection.
			if (Helper.Reachability.InternetConnectionStatus() != Helper.NetworkStatus.NotReachable)
			{
                retValue = SolmeVo.AppContext.Data.Instance.Locations.FirstOrDefault(x => x.Id == SolmeVo.AppContext.Config.LocationId.GetValueOrDefault());
			}

            // no location found? then create a dummy
            if(SolmeVo.AppContext.AlriZoContext.Instance.Person != null
                && SolmeVo.AppContext.AlriZoContext.Instance.Person.Locations != null
                && SolmeVo.AppContext.Data.Instance.Locations.Any())
            {
                // Runs when a Person with Locations is known and Data holds any locations,
                // whatever the connectivity, and its result replaces the first lookup's.
                retValue = SolmeVo.AppContext.Data.Instance.Locations.FirstOrDefault(x => x.Id == SolmeVo.AppContext.Config.LocationId);
            }

            return retValue ?? new Location();
        }

        private void RefreshMeldingen()
        {
            // Until ReportNumbers is loaded, the label keeps the text it already had.
            if (SolmeVo.AppContext.Data.Instance.ReportNumbers != null)
            {
                var meldingen = Window.FindViewById<TextView>(Resource.Id.news_label);
                // The count is appended only when positive; a total of 0 shows the plain label.
                meldingen.Text = this.Resources.GetString(Resource.String.meldingen);
                if (SolmeVo.AppContext.Data.Instance.ReportNumbers.Total > 0)
                {
                    // Example: a Total of 3 gives the label text followed by " [3]".
                    meldingen.Text = this.Resources.GetString(Resource.String.meldingen) + " [" + SolmeVo.AppContext.Data.Instance.ReportNumbers.Total.ToString() + "]";
                }
            }
        }

        private void RefreshNews()
        {
            // Null or empty lists leave the tile unchanged and keep the indexing below from
            // running on an empty array.
            if (_myDataSource == null || !_myDataSource.Any())
                return;

            // Next(n) returns 0 through n-1, so with 4 items the index is one of 0 to 3 and always
            // in range; the same item can come up twice in a row.
            _selectedIndex = _random.Next(_myDataSource.Count());
            var selectedItem = _myDataSource[_selectedIndex];


            var newsTile = Window.FindViewById<Button>(Resource.Id.news_tile);
            var newsItemContent = Window.FindViewById<TextView>(Resource.Id.news_item_content);
            // Title goes on the tile button and Message into the separate content view.
            newsTile.Text = selectedItem.Title;
            newsItemContent.Text = selectedItem.Message;
        }

        private void HandleLoginDone(object sender, EventArgs e)
		{
            // never call a service from here, when in background onPause can call the event again -> double calls
			SolmeVo.AppContext.AlriZoContext.Instance.LoginDone -= this.HandleLoginDone;
			// Resetting LoggingIn keeps the next OnResume from waiting for a login again.
			SolmeVo.AppContext.AlriZoContext.Instance.LoggingIn = false;
			DoneLoading();
            CheckForLinkCheck();
		}

        protected override void OnDestroy()
        {
            // The news timer would keep running for a screen that is gone.
            if (_newsTimer != null) _newsTimer.Dispose();
            base.OnDestroy();
        }

        private void ServiceOnGetNewsItemsCompleted(object sender,
            GetNewsItemsCompletedEventArgs e)
        {
            SolmeVo.AppContext.Config.Service.GetNewsItemsCompleted -= ServiceOnGetNewsItemsCompleted;
            RunOnUiThread(delegate
            {
                SolmeVo.AppContext.Config.EndNetworkCall();

                // Any exception here, for example from reading Result after a failed call, is only
                // logged, and the screen carries on without news.
                try
                {
                    // Only a successful response replaces the items; with Success false the tile
                    // keeps its previous content.
                    if (e.Result.Success)
                    {
                        _myDataSource = e.Result.NewsItems;
                        RefreshNews();
                        // Elapsed fires off the UI thread, so the view update is posted through
                        // RunOnUiThread.
                        _newsTimer = new System.Timers.Timer();
						_newsTimer.Elapsed += delegate(object ts, System.Timers.ElapsedEventArgs te)
						{
							_selectedIndex = _random.Next(_myDataSource.Count());
							RunOnUiThread(RefreshNews);
						};
                        // The interval is in milliseconds, so a new random item appears every five
                        // seconds.
                        _newsTimer.Interval = 5000;
                        _newsTimer.Start();
                    }
                }
                catch (Exception exception)
                {
                    // just log any error
                    SolmeVo.Helper.LogHelper.LogError(string.Format("Error getting news: {0}", exception.Message));
                }
            });
        }
	}
}
