/*
 * Holds app-wide settings and shared state as static members: values persisted in the Android
 * shared preferences file "Preferences", the current Context, a count of active network calls and
 * one lazily built service client. Context must be set before any preference or dialog member is
 * used, because the preferences store and the dialogs are created from it. IsLiteVersion is fixed
 * to true, so CompanyCode, Username and Password return constants, RememberPassword is always
 * true, and IsEntrepeneur and LastSectorIsLandbouw are always false. HandleException turns service
 * faults and timeouts into Dutch messages. On an expired session it logs in again in the
 * background when the password is remembered.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;
using Android.Content;
using EnergyManager.Utility;
using MobileService;

namespace SolmeVo.AppContext
{
    public class Config
	{
        public static CookieContainer LoginCookie = null;

        public const string BASE_URL = "https://mobile-ws.example/MobileService/MobileService.svc";
        public const string APPLICATION_NAME = "RensaNor GOO";

        /// <summary>
        /// CompanyCode, Username and Password return these in place of the stored values while
        /// IsLiteVersion is true.
        /// </summary>
        const string LITE_COMPANY_CODE = "10046";
        const string LITE_USERNAME = "Appuser";
		const string LITE_PASSWORD = "<LITE_PASSWORD>";
 		
		/// <summary>
		/// Fixed to true, so every member that tests it takes its lite branch.
		/// </summary>
		public static bool IsLiteVersion { 
			get {
				return true;
			}
		}
		
		/// <summary>
		/// Since IsLiteVersion is true, only the lite identifier is returned.
		/// </summary>
		public static string HockeyappID
		{
			get {
				if (!IsLiteVersion)
					return "<HOCKEYAPP_APP_ID>";
					
				return "<HOCKEYAPP_LITE_APP_ID>";
			}
		}
		
		const string MY_PREFERENCES = "Preferences";
		/// <summary>
		/// Used both to write and to parse every stored date, giving day-month-year
		/// hour-minute-second with dashes. A stored value in another format makes ParseExact throw
		/// FormatException.
		/// </summary>
		const string DATE_TIME_FORMAT = "dd-MM-yyyy HH-mm-ss";
		const string LAST_SYNC_TIME_KEY = "LastSyncTime";
        const string COMPANY_CODE_KEY = "CompanyCode"; 
        const string USERNAME_KEY = "Username";
        const string PASSWORD_KEY = "Password";
        const string REMEMBER_PASSWORD_KEY = "RememberPassword";
        const string LOCATION_ID_KEY = "LocationId";   
		const string PERSON_FULLNAME = "PersonFullName";	
		const string IS_ENTREPENEUR_KEY = "IsEntrepeneur";
		const string TOKEN_KEY = "TOKEN";
		const string LAST_SECTORNAME_IS_LANDBOUW_KEY = "LastSectorIsLandbouw";
		const string RAPPORTAGE_STARTDATE_KEY = "RapportageStartDate";
		const string RAPPORTAGE_ENDDATE_KEY = "RapportageEndDate";
		
		/// <summary>
		/// Raised by StartNetworkCall and lowered by EndNetworkCall, so the calls must be paired
		/// for it to return to zero.
		/// </summary>
		public static int ActiveNetworkCalls = 0;

		static ISharedPreferences _preferences;
		
		/// <summary>
		/// Opened once from Config.Context on first use and cached. A null Context at that moment
		/// throws, and later Context changes do not reopen it.
		/// </summary>
		static ISharedPreferences Preferences {
			get { return _preferences ?? (_preferences = Config.Context.GetSharedPreferences (MY_PREFERENCES, FileCreationMode.Private)); }
		}

        /// <summary>
        /// Builds the dialog on Config.Context. Any failure is logged rather than thrown, so a
        /// caller is never interrupted by a dialog that cannot be shown. Pressing Ok runs okAction
        /// if one was given.
        /// </summary>
        static void ShowMessage(string title, string message, Action okAction = null)
        {
            try
            {
                Android.App.AlertDialog alert = new Android.App.AlertDialog.Builder(Config.Context).Create();
                alert.SetTitle(title);
                alert.SetMessage(message);
                alert.SetButton("Ok", (sender, args) =>
                {
                    if (okAction != null)
                    {
                        okAction();
                    }
                });
                alert.Show();
            }
            catch (Exception ex)
            {
                Helper.LogHelper.LogError(ex);
            }
        }
		
		/// <summary>
		/// Runs on the activity's UI thread because it shows dialogs. Types are compared exactly,
		/// so subclasses of the fault or of TimeoutException fall to the generic branch. Faults are
		/// told apart by the text of Detail.Message.
		/// </summary>
		public static void HandleException(Android.App.Activity activity, Exception ex)
		{
			activity.RunOnUiThread(()=>
			{
				if (ex.GetType() == typeof(FaultException<MobileService.ErrorHandling.MobileServiceFault>))
				{
					Helper.LogHelper.LogError(ex);

					var faultEx = (FaultException<MobileService.ErrorHandling.MobileServiceFault>)ex;
					
					if (faultEx.Detail.Message == "No session set")
					{
						if (Config.RememberPassword)
						{
							// The handler is subscribed before Login starts so it is in place when
							// LoginDone is raised. It unsubscribes itself after one use.
							AlriZoContext.Instance.LoginDone += BackgroundLoginDone;
							AlriZoContext.Instance.Login();

                            Android.Widget.Toast.MakeText(Context, "Uw sessie is verlopen, er wordt geprobeerd automatisch opnieuw aan te melden", Android.Widget.ToastLength.Long).Show();
						}
                        else
                        {
                            // Without a remembered password, Ok returns to the login screen, with
                            // ClearTop closing the activities above it.
                            ShowMessage("Fout", "Uw sessie is verlopen, meldt u aub opnieuw aan", () =>
                            {
                                var intent = new Intent(Context, typeof(SolmeVo.Screens.LoginScreen));
                                intent.AddFlags(ActivityFlags.ClearTop);
                                Context.StartActivity(intent);
                            });
                        }
					}
                    else if (faultEx.Detail.Message == "Permission denied")
                    {
                        ShowMessage("Fout", "Onvoldoende rechten");
                        return;
                    }
					else
					{
						Helper.LogHelper.LogError(faultEx);
						ShowMessage("Fout", "Er is een onbekende fout opgetreden");
						return;
					}
				}
				else if (ex.GetType() == typeof(System.TimeoutException))
				{
					ShowMessage("Fout", "Er is een timeout opgetreden");
					return;
				}
                else
                {
					Helper.LogHelper.LogError(ex);
				    ShowMessage("Fout", "Er is een onbekende fout opgetreden");
                }
				
			});
		}
		
		/// <summary>
		/// Handles the result of the background login started by HandleException. It unsubscribes
		/// first, so each expired session is handled once, and it clears LoggingIn. It then moves
		/// to the current activity's UI thread. The event data must be LoginCompletedEventArgs, or
		/// the cast throws. Error is checked first, so Result is not read when the call failed.
		/// </summary>
		static void BackgroundLoginDone(object sender, EventArgs e)
		{
			AlriZoContext.Instance.LoginDone -= BackgroundLoginDone;	
			AlriZoContext.Instance.LoggingIn = false;
			AlriZoContext.Instance.CurrentActivity.RunOnUiThread(()=>{

				LoginCompletedEventArgs loginArgs = (LoginCompletedEventArgs)e;
				if (loginArgs.Error != null || !loginArgs.Result.Success)
                {
                    ShowMessage("Fout", "Aanmelden mislukt", () =>
                    {
                        // Naar login screen
                        var intent = new Intent(Context, typeof(SolmeVo.Screens.LoginScreen));
                        intent.AddFlags(ActivityFlags.ClearTop);
                        Context.StartActivity(intent);
                    });
					return;
				}

                ShowMessage("Succes", "Aanmelden gelukt", () =>
                {
                    // Naar home
                    Data.Instance.ReportNumbers = loginArgs.Result.ReportNumbers;
                    var intent = new Intent(Context, typeof(SolmeVo.Screens.Homescreen));
                    intent.AddFlags(ActivityFlags.ClearTop);
                    Context.StartActivity(intent);
                    
                });

			});
		}
		
		/// <summary>
		/// A null or whitespace value removes the key, so the string getters fall back to their
		/// defaults, such as string.Empty. Commit writes synchronously.
		/// </summary>
		static void SetPreference(string key, string value)
		{
			var pEditor = Preferences.Edit();
			if (string.IsNullOrWhiteSpace (value)) {
				pEditor.Remove (key);
			}else
			{
				pEditor.PutString(key, value);
			}
			
			pEditor.Commit();
		}		
		
		static void SetPreference(string key, bool value)
		{
			var pEditor = Preferences.Edit();
			pEditor.PutBoolean(key, value);
			pEditor.Commit();
		}
		
		static void SetPreference(string key, int value)
		{
			var pEditor = Preferences.Edit();
			pEditor.PutInt(key, value);
			pEditor.Commit();
		}
		
		static void RemovePreference(string key)
		{
			var pEditor = Preferences.Edit();
			pEditor.Remove(key);
			pEditor.Commit();
		}
		
		
		public static DateTime LastSyncTime {
			// With no stored value, DateTime.MinValue is formatted and parsed back. Only whole
			// seconds survive a round trip, because the format has no fraction.
			get { return DateTime.ParseExact (Preferences.GetString(LAST_SYNC_TIME_KEY, DateTime.MinValue.ToString(DATE_TIME_FORMAT)), DATE_TIME_FORMAT, CultureInfo.InvariantCulture); }
			set { SetPreference (LAST_SYNC_TIME_KEY, value.ToString(DATE_TIME_FORMAT)); }
		}
		
        public static string CompanyCode
		{
            // In lite mode the setter still writes the preference, but this getter ignores it.
            get { return IsLiteVersion ? LITE_COMPANY_CODE : Preferences.GetString(COMPANY_CODE_KEY, string.Empty); }
            set { SetPreference(COMPANY_CODE_KEY, value); }
		}

        public static string Username
        {
            get { return IsLiteVersion ? LITE_USERNAME : Preferences.GetString(USERNAME_KEY, string.Empty); }
            set { SetPreference(USERNAME_KEY, value); }
        }

        public static string Password
        {
			get { return IsLiteVersion ? LITE_PASSWORD : Preferences.GetString(PASSWORD_KEY, string.Empty); }
            set { SetPreference(PASSWORD_KEY, value); }
        }

        public static bool RememberPassword
        {
			// True in lite mode whatever is stored, which makes the background re-login and the
			// saving of LocationId always apply.
			get {return IsLiteVersion || Preferences.GetBoolean(REMEMBER_PASSWORD_KEY, false); }
            set { SetPreference(REMEMBER_PASSWORD_KEY, value); }
        }

        /// <summary>
        /// In-memory cache for LocationId. A stored -1, or a missing key, both mean no location.
        /// </summary>
        static int? _locationId;
        public static int? LocationId
        {
            get
            {
                // A null cache means the preferences are read again. When nothing is stored, each
                // get repeats the read, getting -1 and turning it into null.
                if (!_locationId.HasValue)
                {
                    _locationId = Preferences.GetInt(LOCATION_ID_KEY, -1);

                    if (_locationId == -1) _locationId = null;
                }

                return _locationId;
            }
            set
            {
                // The id is persisted only when the password is remembered and the value is not
                // null. Otherwise the stored key is removed, but the value is still cached for the
                // rest of the process. For example, 42 with RememberPassword false is returned
                // until the app restarts, and null afterwards.
                if (RememberPassword && value != null)
                {
                    SetPreference(LOCATION_ID_KEY, value.Value);
                }
                else
                {
                    RemovePreference(LOCATION_ID_KEY);
                }
                _locationId = value;
            }
        }

		public static string PersonFullName {
			get { return Preferences.GetString(PERSON_FULLNAME, string.Empty); }
			set { SetPreference(PERSON_FULLNAME, value); }
		}
		
		public static bool IsEntrepeneur
		{
			get { return !IsLiteVersion && Preferences.GetBoolean (IS_ENTREPENEUR_KEY, false); }
			set { SetPreference (IS_ENTREPENEUR_KEY, value); }
		}
		
		/// <summary>
		/// Sent by UserSoapHeaderBehavior on every request. It is an empty string when nothing is
		/// stored, and setting an empty or whitespace value removes it.
		/// </summary>
		public static string Token
		{
			get { return Preferences.GetString(TOKEN_KEY, string.Empty); }
			set { SetPreference (TOKEN_KEY, value); }
		}
		
		/// <summary>
		/// Reads the package versionName on each access, using Application.Context, so
		/// Config.Context is not needed. Only digits and one decimal point are accepted: "1.5"
		/// gives 1.5, while "1.5.2", "2.0-beta" or a padded value fail, and the ignored TryParse
		/// result leaves 0.
		/// </summary>
		public static decimal VersionNumber
		{
			get
			{
				var pi = Android.App.Application.Context.PackageManager.GetPackageInfo(Android.App.Application.Context.PackageName, 0);
				decimal result;
				decimal.TryParse(pi.VersionName, System.Globalization.NumberStyles.AllowDecimalPoint,
					new CultureInfo("en-US"),
					out result);
				return result;
			}
		}
		
		public static bool LastSectorIsLandbouw
		{
			get
			{
				return !IsLiteVersion && Preferences.GetBoolean(LAST_SECTORNAME_IS_LANDBOUW_KEY, false);
			}
			set
			{
				SetPreference(LAST_SECTORNAME_IS_LANDBOUW_KEY, value);
			}
		}

		public static DateTime RapportageStartDate
		{
			get
			{
				// Without a stored value the range defaults to four months before now. The default
				// is computed on each read and not saved, so it moves with the clock.
				return DateTime.ParseExact(Preferences.GetString(RAPPORTAGE_STARTDATE_KEY, DateTime.Now.AddMonths(-4).ToString(DATE_TIME_FORMAT)), DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
			}
			set
			{
				SetPreference(RAPPORTAGE_STARTDATE_KEY, value.ToString(DATE_TIME_FORMAT));
			}
		}
		
		public static DateTime RapportageEndDate
		{
			get
			{
				// The matching default end lies four months after now, also recomputed on each
				// read.
				return DateTime.ParseExact(Preferences.GetString(RAPPORTAGE_ENDDATE_KEY, DateTime.Now.AddMonths(4).ToString(DATE_TIME_FORMAT)), DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
			}
			set
			{
				SetPreference(RAPPORTAGE_ENDDATE_KEY, value.ToString(DATE_TIME_FORMAT));
			}
		}

        public static bool InternetAvailable
        {
            get
            {
                // Any status other than NotReachable counts as available.
                return (Helper.Reachability.InternetConnectionStatus() != Helper.NetworkStatus.NotReachable);
            }
            
        }

		/// <summary>
		/// Writes the new count to the debug output so unpaired start and end calls can be spotted.
		/// </summary>
		public static void StartNetworkCall()
		{
			ActiveNetworkCalls++;
			Debug.WriteLine("ActiveNetworkCalls:" + ActiveNetworkCalls);
		}
		
		public static void EndNetworkCall()
		{
			ActiveNetworkCalls--;
			Debug.WriteLine("ActiveNetworkCalls:" + ActiveNetworkCalls);
		}
       

        /// <summary>
        /// Set by BaseActivity.OnCreate, so it holds the most recently created activity.
        /// </summary>
        public static Context Context { get; set; }

        static MobileServiceClient _service;
        /// <summary>
        /// Built on the first get and reused afterwards. If construction throws, the error is
        /// logged and null is returned, and the next get tries again because _service is still
        /// null.
        /// </summary>
        public static MobileServiceClient Service
        {
            get
            {
                if (_service == null)
                {
                    // Transport security limits the endpoint to HTTPS. Cookies are allowed so the
                    // server session carries over between calls. Replies may reach 67108864 bytes
                    // (64 MiB), and strings up to 1024 * 1024 * 5 = 5242880 characters.
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport)
                    {
                        AllowCookies = true,
                        Name = "basicHttpBinding",
                        MaxReceivedMessageSize = 67108864,
                        ReaderQuotas = new XmlDictionaryReaderQuotas
                        {
                            MaxArrayLength = Int32.MaxValue - 1,
                            MaxStringContentLength = 1024 * 1024 * 5
                        }
                    };

                    // A five-second limit for open, send and receive. A slower call ends in a
                    // TimeoutException, which HandleException reports as a timeout.
                    var timeout = new TimeSpan(0, 0, 5);
                    binding.SendTimeout = timeout;
                    binding.OpenTimeout = timeout;
                    binding.ReceiveTimeout = timeout;

                    var cb = new CustomBinding(binding);

                    // Wrapping in a CustomBinding lets the cookie container element be inserted at
                    // position 0, the top of the binding element stack.
                    cb.Elements.Insert(0, new HttpCookieContainerBindingElement());

                    try
                    {
                        // The MOBILE_SERVICE_URL environment variable, when set, replaces
                        // BASE_URL.
                        _service = new MobileServiceClient(cb, new EndpointAddress(System.Environment.GetEnvironmentVariable("MOBILE_SERVICE_URL") ?? BASE_URL));
                        // Makes every call carry the token, version and company code.
                        _service.Endpoint.EndpointBehaviors.Add(new UserSoapHeaderBehavior());
                    }
                    catch (Exception ex)
                    {
                        Helper.LogHelper.LogError(ex);
                        Console.WriteLine(ex.Message);
                    }
                }

                return _service;
            }
        }



    }
}
