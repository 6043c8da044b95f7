/*
 * Holds app-wide session and sync state in one lazily created instance, wrapping the asynchronous
 * login and sync-list calls on Config.Service. Login sends LoginAsync, and LoginCompleted stores
 * the person and locations before raising LoginDone. Synchronize sends GetSyncListAsync, and
 * HandleSyncList passes the result on through SyncDone. ParseSyncList merges that result with
 * local data and asks the user about each check changed on both sides. Answered then uploads the
 * chosen checks and replaces the local lists, and RecalculateReportNumbers adjusts the report
 * counters for a single check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Android.App;
using SolmeVo.Helper;
using SolmeVo.Screens;
using MobileService.Interface;
using MobileService.Interface.Authentication;
using MobileService.Interface.Check;
using MobileService.Interface.CheckList;
using MobileService.Interface.Location;
using Person = MobileService.Interface.Authentication.Person;
using MobileService.Interface.Report;

namespace SolmeVo.AppContext
{
    public class AlriZoContext
    {
        #region "Fields"

        /// <summary>
        /// Backing field for Instance; it is created on first access and never reset in this class.
        /// </summary>
        private static AlriZoContext _alriZoContext;

        /// <summary>
        /// Set to true when a login request is sent; this class does not clear it.
        /// </summary>
        public bool LoggingIn;
        private bool _isSynchronizing;
        /// <summary>
        /// Number of unanswered collision questions in the current ParseSyncList run; Answered
        /// counts it down.
        /// </summary>
        private int _questionCount;

        public Activity
            CurrentActivity
        {
            get;
            set;
        }

        /// <summary>
        /// Serializes reads and writes of _isSynchronizing across threads.
        /// </summary>
        private object _lockValue = new object();

        public delegate void LoginDoneHandler(object sender, EventArgs e);
        public delegate void SyncDoneHandler(object sender, GetSyncListCompletedEventArgs e);
        public delegate void DeletePhotoHandler(object sender, EventArgs e);
        #endregion

        private AlriZoContext()
        {
            // Subscribed once at construction. Login removes and re-adds this handler, so it is
            // attached at most once, even after LoginCompleted has detached it.
            Config.Service.LoginCompleted += LoginCompleted;
        }

        #region "Properties"

        public static AlriZoContext Instance
        {
            // Created lazily without locking; the first caller also triggers the constructor's
            // LoginCompleted subscription.
            get { return _alriZoContext ?? (_alriZoContext = new AlriZoContext()); }
        }

        /// <summary>
        /// Only one-time checks change the report counters. A checked check subtracts one, and an
        /// open check with Id 0 adds one. For example, with Total 10, a one-time checked check
        /// gives 9, and an open one with Id 0 gives 11.
        /// </summary>
        public void RecalculateReportNumbers(Check check)
        {
            var factor = 0;
            if (!check.IsOneTime)
                return;
            if (check.Checked)
                factor = -1;
            if (check.Id == 0 && !check.Checked)
                factor = 1; //offline invulling
            if (factor == 0) //geen wijziging
                return;
            Data.Instance.ReportNumbers.Total += factor;
            // Location and list totals change only when a matching entry exists, while the overall
            // Total changes regardless and the result is saved either way.
            var reportLocation = Data.Instance.ReportNumbers.ReportLocations.FirstOrDefault(x => x.LocationId == check.LocationId);
            if (reportLocation != null)
            {
                reportLocation.Total += factor;
                var reportList = reportLocation.ReportLists.FirstOrDefault(x => x.ListId == check.CheckListId);
                if (reportList != null)
                {
                    reportList.Total += factor;
                }
            }
            Data.Instance.SaveReports();
        }

        public void Login()
        {
            // Offline, no request is made, LoggingIn is left as is and LoginDone is not raised, so
            // subscribers get no callback.
            if (Helper.Reachability.InternetConnectionStatus() == NetworkStatus.NotReachable)
            {
                return; //cannot login to server, we can just continue
            }
            LoggingIn = true;
            var loginRequest = new LoginRequest
                               {
                                   CompanyCode = Config.CompanyCode,
                                   Username = Config.Username,
                                   Password = Config.Password
                               };
            Config.StartNetworkCall();
            // Removing before adding keeps exactly one subscription, whether or not the
            // constructor's or an earlier one is still attached.
            Config.Service.LoginCompleted -= LoginCompleted;
            Config.Service.LoginCompleted += LoginCompleted;
            Config.Service.LoginAsync(loginRequest);
        }

        public bool HasActiveSession { get; set; }

        void LoginCompleted(object sender, LoginCompletedEventArgs e)
        {
            // Detaching here means each response is handled once; the next Login call re-attaches
            // the handler.
            Config.EndNetworkCall();
            Config.Service.LoginCompleted -= LoginCompleted;
            try
            {
                // Any exception while reading the result is logged and sets HasActiveSession to
                // false. A result with Success false leaves HasActiveSession unchanged.
                if (e.Result.Success)
                {
                    Person = e.Result.Person;
                    Config.PersonFullName = Person.FullName;
                    Config.Username = Person.Username;
                    Data.Instance.Locations = e.Result.Person.Locations.ToList();
                    // Exactly one location is preselected; with zero or several, LocationId is
                    // cleared to null.
                    if (Data.Instance.Locations.Count == 1)
                        Config.LocationId = Data.Instance.Locations.First().Id;
                    else
                        Config.LocationId = null;
                    HasActiveSession = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
                HasActiveSession = false;
            }
            // Blocks the current thread for one second before listeners are notified.
            Java.Lang.Thread.Sleep(1000);

            // Raised for both success and failure; handlers must inspect e themselves.
            if (LoginDone != null)
            {
                LoginDone(this, e);
            }
        }

        public bool LoginDoneHasHandler { get { return LoginDone != null; } }

        public event LoginDoneHandler LoginDone;

        public Person Person { get; set; }

        public bool ForceRefresh { get; set; }

        public bool ListChanged { get; set; }

        /// <summary>
        /// Deeplink locationId
        /// </summary>
        public int? UrlLocationId { get; set; }
        /// <summary>
        /// Deeplink checklistId
        /// </summary>
        public int? UrlCheckListId { get; set; }
        /// <summary>
        /// Deeplink checkId
        /// </summary>
        public int? UrlCheckId { get; set; }

        public event SyncDoneHandler SyncDone;

        public bool IsSynchronizing
        {
            get
            {
                lock (_lockValue)
                {
                    return _isSynchronizing;
                }
            }
            set
            {
                lock (_lockValue)
                {
                    _isSynchronizing = value;
                }
            }
        }

        #endregion

        #region "Methods"

        public void Synchronize()
        {
            var request = new GetSyncListRequest();
            // HandleSyncList detaches itself after one response, so each Synchronize call adds
            // exactly one handler for its own request.
            Config.Service.GetSyncListCompleted += HandleSyncList;
            Config.StartNetworkCall();
            Config.Service.GetSyncListAsync(request);
        }

        private List<CheckList> ServerCheckLists { get; set; }

        private List<Check> ServerChecks { get; set; }

        private List<Check> ChecksUpdated { get; set; }

        private List<Check> SendToServer { get; set; }

        /// <summary>
        /// On error, doneAction runs and the sync flag is reset; Answered does not run.
        /// </summary>
        public void ParseSyncList(Activity activity, GetSyncListCompletedEventArgs e, Action doneAction)
        {
            Console.WriteLine("ParseSyncList");
            if (e.Error != null)
            {
                Config.HandleException(activity, e.Error);
                if (doneAction != null)
                    doneAction();
                Instance.IsSynchronizing = false;
                return;
            }
            Console.WriteLine("NoError");
            // Reset on each run; each collision below adds one question that Answered later counts
            // down.
            _questionCount = 0;

            // SendToServer collects the checks to upload, while ServerCheckLists and ServerChecks
            // are held until Answered makes them the local data.
            SendToServer = new List<Check>();
            ServerCheckLists = e.Result.CheckLists.ToList();
            ServerChecks = e.Result.Checks.ToList();

            // Runs before GetChecksUpdatedLocally, so the comparison below works on the pruned
            // local data.
            Data.Instance.RemoveListsInactivatedServerSide(ServerCheckLists);
            Data.Instance.RemoveChecksInactivatedServerSide(ServerChecks);

            Data.Instance.RootCheckLists = e.Result.RootCheckLists.ToList();
            ChecksUpdated = Data.Instance.GetChecksUpdatedLocally(ServerChecks);
            foreach (var check in ChecksUpdated)
            {
                Console.WriteLine("GetCheckLocal");
                // First throws if no local check has this Id, so every check in ChecksUpdated must
                // also exist in Data.Instance.Checks.
                var localCheck = Data.Instance.Checks.First(x => x.Id == check.Id);
                if (check.UolCollision)
                {
                    Console.WriteLine("UolCollision");
                    _questionCount++;
                    // The cast requires the caller to pass a BaseActivity whenever a collision
                    // occurs.
                    var myActivity = (BaseActivity) activity;
                    //string action must be the Instance method action, because otherwise Activity is Disposed
                    myActivity.ShowAlertWithCancel("Synchroniseren",
                                                 string.Format(
                                                     "Taak {0} gewijzigd op server en app. Server versie nemen?",
                                                     check.Description),
                                                 activity.Resources.GetString(Resource.String.ok), activity.Resources.GetString(Resource.String.cancel),
                                                 () =>
                                                 {
                                                     // First callback: nothing is queued for this check,
                                                     // so Answered stores only the server version.
                                                     Answered(doneAction);
                                                 }, () =>
                                                 {
                                                     // Second callback: starts from the server copy,
                                                     // copies over only the fields whose local value
                                                     // differs from its Uol counterpart, then queues the
                                                     // copy with Overwrite set. If only Xcomment changed
                                                     // locally, for example, the server's Checked and
                                                     // Description are kept and only Xcomment is
                                                     // replaced.
                                                     var serverCheck = ChecksUpdated.FirstOrDefault(x => x.Id == check.Id);
                                                     if (serverCheck == null)
                                                         return;
                                                     if (localCheck.BooleanValue != localCheck.UolBooleanValue)
                                                         serverCheck.BooleanValue = localCheck.BooleanValue;
                                                     if (localCheck.Checked != localCheck.UolChecked)
                                                         serverCheck.Checked = localCheck.Checked;
                                                     if (localCheck.Xcomment != localCheck.UolXcomment)
                                                         serverCheck.Xcomment = localCheck.Xcomment;
                                                     if (localCheck.BasedOnListItemSevId != localCheck.UolBasedOnListItemSevId)
                                                         serverCheck.BasedOnListItemSevId = localCheck.BasedOnListItemSevId;
                                                     if (localCheck.Description != localCheck.UolDescription)
                                                         serverCheck.Description = localCheck.Description;
                                                     if (localCheck.PersoonId != localCheck.UolPersoonId)
                                                         serverCheck.PersoonId = localCheck.PersoonId;
                                                     serverCheck.Overwrite = true;
                                                     SendToServer.Add(serverCheck);
                                                     Answered(doneAction);
                                                 });
                }
                else
                {
                    Console.WriteLine("NoCollision");
                    // With no collision, the check is queued unchanged with Overwrite set.
                    check.Overwrite = true;
                    SendToServer.Add(check);
                }
            }
            // With no questions, Answered runs directly; its decrement takes the count to -1,
            // which still passes its check.
            if (_questionCount == 0)
                Answered(doneAction);
        }

        private void Answered(Action doneAction)
        {
            Console.WriteLine("Answered, questionCount: {0}", _questionCount);
            // Only the call that brings the count to zero or below continues. With two collisions,
            // the first answer leaves 1 and returns, and the second reaches 0 and proceeds to the
            // upload.
            _questionCount--;
            if (_questionCount > 0)
                return;
            Console.WriteLine("SendToServer");
            if (SendToServer != null && SendToServer.Any())
            {
                // The upload is sent without a completion handler here, and local data is replaced
                // right after without waiting for the response.
                var request = new PerformChecksRequest();
                request.Checks = SendToServer.ToArray();
                Config.StartNetworkCall();
                Config.Service.PerformChecksAsync(request);
            }
            // The server lists replace the local ones and the offline change markers are cleared,
            // so the next sync starts from this state.
            Data.Instance.CheckLists = ServerCheckLists;
            Data.Instance.Checks = ServerChecks;
            Config.LastSyncTime = DateTime.Now;
            Data.Instance.ResetUpdatesOffline();
            if (doneAction != null)
            {
                Console.WriteLine("Call doneAction");
                doneAction();
            }
        }

        private void HandleSyncList(object sender, GetSyncListCompletedEventArgs e)
        {
            // Detaching first limits the handler to one call per Synchronize; SyncDone subscribers
            // receive the raw result, error included.
            Config.Service.GetSyncListCompleted -= HandleSyncList;
            Config.EndNetworkCall();
            if (SyncDone != null)
            {
                SyncDone(sender, e);
            }
        }

        public event DeletePhotoHandler DeletePhotoDone;

        public void DeletePhoto()
        {
            // Only notifies subscribers with a null sender; this class touches no photo.
            if (DeletePhotoDone != null)
            {
                DeletePhotoDone(null, new EventArgs());
            }
        }

        #endregion
    }
}
