using System;
using System.Collections.Generic;
using System.Linq;
using MobileService.Interface.Check;
using System.IO;
using MobileService.Interface.CheckList;
using System.Xml.Serialization;
using MobileService.Interface.Authentication;
using MobileService.Interface.Location;
using Person = MobileService.Interface.Location.Person;
using MobileService.Interface.Report;
using SolmeVo.Helper;

namespace SolmeVo.AppContext
{
    /// <summary>
    /// Contains all static data of the application. This class caches data to prevent multiple disk reads.
    /// Call the Save methods to first save the changed data to disk and then clear the cache.
    /// </summary>
    public class Data
    {
        #region Const

        /// <summary>
        /// The file names take the username as {0} and LITE_NAME or an empty string as {1}. So user
        /// "user1" gets "./CheckList_user1_LITE.xml" in the lite edition and
        /// "./CheckList_user1.xml" otherwise, and each user and edition keeps separate files.
        /// </summary>
        private const string CHECK_LIST_DATA_FILE = "./CheckList_{0}{1}.xml";
        private const string CHECKS_DATA_FILE = "./Checks_{0}{1}.xml";
        private const string LISTITEMS_DATA_FILE = "./AllChecks_{0}{1}.xml";
        private const string LOCATIONS_DATA_FILE = "./Locations_{0}{1}.xml";
        private const string PERSON_DATA_FILE = "./Persons_{0}{1}.xml";
        private const string REPORT_DATA_FILE = "./Report_{0}{1}.xml";
        private const string LITE_NAME = "_LITE";

        #endregion

        #region constructor/destructor

        private Data()
        {
        }

        #endregion

        #region properties

        /// <summary>
        /// The value is worked out once from Checks, which may read the checks file, and then kept.
        /// A value set here stays until ResetUpdatesOffline clears it, even if Checks changes
        /// meanwhile.
        /// </summary>
        public bool UpdatesOffline
        {
            get
            {
                if (!_updatesOffline.HasValue)
                {
                    _updatesOffline = Checks.Any(x => x.UpdatedOffline);
                }

                return _updatesOffline.Value;
            }
            set => _updatesOffline = value;
        }

        public void ResetUpdatesOffline()
        {
            _updatesOffline = null;
        }

        #endregion

        private List<Check> _checks;
        private List<ListItem> _rootCheckLists;
        private List<CheckList> _checkLists;
        private Report _reportNumbers;
        private List<Location> _locations;
        private List<Person> _persons;
        private bool? _updatesOffline;

        private static Data _instance;

        /// <summary>
        /// The single instance is created on first access, and all data access goes through it.
        /// </summary>
        public static Data Instance => _instance ?? (_instance = new Data());

        /// <summary>
        /// Local lists whose Id is not in the server list are dropped and the result is written to
        /// disk. An empty server list therefore removes every local list.
        /// </summary>
        public void RemoveListsInactivatedServerSide(List<CheckList> checkLists)
        {
            var serverCheckListIds = checkLists.Select(x => x.Id);
            CheckLists.RemoveAll(x => !serverCheckListIds.Contains(x.Id));
            SaveCheckLists();
        }

        public void RemoveChecksInactivatedServerSide(List<Check> checks)
        {
            var serverCheckIds = checks.Select(x => x.Id);
            // Checks with Id 0 exist only locally and have no server Id yet, so they are kept even
            // though the server list cannot contain them.
            Checks.RemoveAll(x => !serverCheckIds.Contains(x.Id) && x.Id != 0);
            SaveChecks();
        }

        /// <summary>
        /// This merges server checks with local offline edits field by field. The Uol* values act
        /// as the last known server value. It returns the checks to send back: new local checks (Id
        /// 0), checks with a local photo, and checks whose local edits win or collide.
        /// </summary>
        public List<Check> GetChecksUpdatedLocally(List<Check> checks)
        {
            var localChecks = new List<Check>();

            localChecks.AddRange(Checks.Where(x => x.Id == 0));

            var allLocalChecks = Data.Instance.Checks.Where(x => x.UpdatedOffline).ToList();
            Console.WriteLine("Checks with images: {0}", allLocalChecks.Count(x => x.FotoIngevoegd));
            // Only positive Ids go into the dictionary, so several unsent checks with Id 0 do not
            // clash. Any two offline-updated checks sharing a positive Id make ToDictionary throw.
            var allLocalChecksDictionary = allLocalChecks.Where(x => x.Id > 0).ToDictionary(x => x.Id);
            var localIds = allLocalChecks.Select(x => x.Id);
            var retrievedChecks = checks.Where(x => localIds.Contains(x.Id));

            foreach (var retrievedCheck in retrievedChecks)
            {
                // The lookup expects every matched server check to have a positive Id. An Id of 0
                // passes the filter above but is not in the dictionary.
                var localCheck = allLocalChecksDictionary[retrievedCheck.Id];

                // A locally added photo is carried onto the server copy, which is then always sent
                // back, even when no other field differs.
                if (localCheck.FotoIngevoegd)
                {
                    retrievedCheck.Foto = localCheck.Foto;
                    retrievedCheck.FotoDocumentId = localCheck.FotoDocumentId;
                    retrievedCheck.FotoIngevoegd = true;

                    localChecks.Add(retrievedCheck);
                }

                // Check for collision and save copy flag

                // Situation 1 (changes were made on the server, no changes locally)
                if (localCheck.BooleanValue == localCheck.UolBooleanValue && localCheck.BooleanValue !=  retrievedCheck.BooleanValue)
                    localCheck.BooleanValue = retrievedCheck.BooleanValue;
                
                // Situation 2 (changes made locally)
                else if (localCheck.BooleanValue != localCheck.UolBooleanValue)
                {
                    // changes correspond, update to server values
                    if (localCheck.UolBooleanValue == retrievedCheck.BooleanValue)
                    {
                        // Worked example: base false, local true, server false. Only the local
                        // side changed, so the server copy takes true and is sent back.
                        retrievedCheck.BooleanValue = localCheck.BooleanValue;
                        if(!localChecks.Contains(retrievedCheck))
                            localChecks.Add(retrievedCheck);
                    }
                    // changes differ: collision
                    else
                    {
                        // Both sides changed from the base. With base false, local true and server
                        // true the values agree, but this still counts as a collision, because
                        // only the base is compared with the server.
                        retrievedCheck.UolCollision = true;
                        if(!localChecks.Contains(retrievedCheck))
                            localChecks.Add(retrievedCheck);
                    }
                }

                // Each of the following fields uses the same three-way rule as BooleanValue. An
                // unchanged local value takes the server value, a lone local change is pushed to
                // the server copy, and a change on both sides sets UolCollision. The Contains test
                // keeps a check from being queued once per differing field.
                if (localCheck.Checked == localCheck.UolChecked && localCheck.Checked != retrievedCheck.Checked)
                    localCheck.Checked = retrievedCheck.Checked;

                else if (localCheck.Checked != localCheck.UolChecked)
                {
                    // changes correspond, update to server values
                    if (localCheck.UolChecked == retrievedCheck.Checked)
                    {
                        retrievedCheck.Checked = localCheck.Checked;
                        if (!localChecks.Contains(retrievedCheck))
                            localChecks.Add(retrievedCheck);
                    }
                    // changes differ: collision
                    else
                    {
                        retrievedCheck.UolCollision = true;
                        if(!localChecks.Contains(retrievedCheck))
                            localChecks.Add(retrievedCheck);
                    }
                }

                if (localCheck.Xcomment == localCheck.UolXcomment && localCheck.Xcomment != retrievedCheck.Xcomment)
                    localCheck.Xcomment = retrievedCheck.Xcomment;

                else if (localCheck.Xcomment != localCheck.UolXcomment)
                {
                    // changes correspond, update to server values
                    if (localCheck.UolXcomment == retrievedCheck.Xcomment)
                    {
                        retrievedCheck.Xcomment = localCheck.Xcomment;
                        if (!localChecks.Contains(retrievedCheck))
                            localChecks.Add(retrievedCheck);
                    }
                    // changes differ: collision
                    else
                    {
                        retrievedCheck.UolCollision = true;
                        if(!localChecks.Contains(retrievedCheck))
                            localChecks.Add(retrievedCheck);
                    }
                }
                
                if(localCheck.Description == localCheck.UolDescription && localCheck.Description != retrievedCheck.Description)
                    localCheck.Description = retrievedCheck.Description;

                else if (localCheck.Description != localCheck.UolDescription)
                {
                    // changes correspond, update to server values
                    if (localCheck.UolDescription == retrievedCheck.Description)
                    {
                        retrievedCheck.Description = localCheck.Description;
                        if (!localChecks.Contains(retrievedCheck))
                            localChecks.Add(retrievedCheck);
                    }
                    // changes differ: collision
                    else
                    {
                        retrievedCheck.UolCollision = true;
                        if(!localChecks.Contains(retrievedCheck))
                            localChecks.Add(retrievedCheck);
                    }
                }

                if (localCheck.BasedOnListItemSevId == localCheck.UolBasedOnListItemSevId &&
                    localCheck.BasedOnListItemSevId != retrievedCheck.BasedOnListItemSevId)
                    localCheck.BasedOnListItemSevId = retrievedCheck.BasedOnListItemSevId;

                else if (localCheck.BasedOnListItemSevId != localCheck.UolBasedOnListItemSevId)
                {
                    // changes correspond, update to server values
                    if (localCheck.UolBasedOnListItemSevId == retrievedCheck.BasedOnListItemSevId)
                    {
                        retrievedCheck.BasedOnListItemSevId = localCheck.BasedOnListItemSevId;
                        if (!localChecks.Contains(retrievedCheck))
                            localChecks.Add(retrievedCheck);
                    }
                    // changes differ: collision
                    else
                    {
                        retrievedCheck.UolCollision = true;
                        if(!localChecks.Contains(retrievedCheck))
                            localChecks.Add(retrievedCheck);
                    }
                }

                if(localCheck.PersoonId == localCheck.UolPersoonId && localCheck.PersoonId != retrievedCheck.PersoonId)
                    localCheck.PersoonId = retrievedCheck.PersoonId;

                else if (localCheck.PersoonId != localCheck.UolPersoonId)
                {
                    // changes correspond, update to server values
                    if (localCheck.UolPersoonId == retrievedCheck.PersoonId)
                    {
                        retrievedCheck.PersoonId = localCheck.PersoonId;
                        if (!localChecks.Contains(retrievedCheck))
                            localChecks.Add(retrievedCheck);
                    }
                    // changes differ: collision
                    else
                    {
                        retrievedCheck.UolCollision = true;
                        if(!localChecks.Contains(retrievedCheck))
                            localChecks.Add(retrievedCheck);
                    }
                }
            }

            // Server values taken into local checks change the cached objects only; nothing here
            // calls SaveChecks.
            return localChecks;
        }

        /// <summary>
        /// The list is read from disk on first use and kept until a save clears it.
        /// </summary>
        public List<CheckList> CheckLists
        {
            get
            {
                if (_checkLists != null) return _checkLists;
                var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = Path.Combine(folder,
                    string.Format(CHECK_LIST_DATA_FILE, Config.Username, Config.IsLiteVersion ? LITE_NAME : string.Empty));
                try
                {
                    using (var stream = new StreamReader(path))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(List<CheckList>));
                        _checkLists = serializer.Deserialize(stream) as List<CheckList>;
                        stream.Close();
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(string.Format("Error deserializing checklists: {0}", e.Message));
                    // A file that is there but cannot be read is kept aside, so the next save does
                    // not overwrite what it held.
                    if (File.Exists(path))
                        File.Copy(path, path + ".unreadable", true);
                    _checkLists = new List<CheckList>();
                }
                return _checkLists;
            }
            set
            {
                // The setter writes at once, and the save clears the cache, so the next get reads
                // the file again and returns a new list rather than the one assigned.
                _checkLists = value;
                SaveCheckLists();
            }
         }

        /// <summary>
        /// _checkLists is written as it stands, so callers load or assign the list first. A save
        /// before any load writes whatever the field holds.
        /// </summary>
        public void SaveCheckLists()
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var path = Path.Combine(folder, string.Format(CHECK_LIST_DATA_FILE, Config.Username, Config.IsLiteVersion ? LITE_NAME : string.Empty));

            try
            {
                using (var stream = new StreamWriter(path))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(List<CheckList>));
                    serializer.Serialize(stream, _checkLists);
                    stream.Close();
                    // The cache is cleared only after a successful write. When writing fails, the
                    // in-memory data stays and later gets keep returning it.
                    _checkLists = null;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(string.Format("Error serializing checklists: {0}", e.Message));
            }
        }

        public List<Check> Checks
        {
            get
            {
                // An empty cached list counts as not loaded. While the list is empty, every get
                // reads the file again, and after a failed read it also copies the file again.
                if (_checks != null && _checks.Count > 0) return _checks;
                var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = Path.Combine(folder,
                    string.Format(CHECKS_DATA_FILE, Config.Username, Config.IsLiteVersion ? LITE_NAME : string.Empty));
                try
                {
                    using (var stream = new StreamReader(path))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(List<Check>));
                        _checks = serializer.Deserialize(stream) as List<Check>;
                        stream.Close();
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(string.Format("Error deserializing checks: {0}", e.Message));
                    // The true flag overwrites an earlier .unreadable copy, so only the most
                    // recent unreadable file is kept.
                    if (File.Exists(path))
                        File.Copy(path, path + ".unreadable", true);
                    _checks = new List<Check>();
                }
                return _checks;
            }
            set
            {
                _checks = value;
                SaveChecks();
            }
        }

        public List<Check> OneTimeChecks
        {
            get
            {
                // This returns a new filtered list. Adding to or removing from it does not touch
                // the cache; assign through the setter instead.
                if (_checks != null && _checks.Count > 0) return _checks.Where(x => x.IsOneTime).ToList();
                var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = Path.Combine(folder,
                    string.Format(CHECKS_DATA_FILE, Config.Username, Config.IsLiteVersion ? LITE_NAME : string.Empty));
                try
                {
                    using (var stream = new StreamReader(path))
                    {
                        var serializer = new XmlSerializer(typeof(List<Check>));
                        _checks = serializer.Deserialize(stream) as List<Check>;
                        stream.Close();
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(string.Format("Error deserializing checks: {0}", e.Message));
                    if (File.Exists(path))
                        File.Copy(path, path + ".unreadable", true);
                    _checks = new List<Check>();
                }
                // The null check covers a file that deserializes to something other than
                // List<Check>, where "as" yields null.
                return (_checks ?? new List<Check>()).Where(x => x.IsOneTime).ToList();
            }
            // Only the one-time checks are replaced. Regular checks stay, and the whole list is
            // then saved.
            set
            {
                var checks = Checks;
                if (checks != null)
                {
                    checks.RemoveAll(x => x.IsOneTime);
                    if (value != null)
                        checks.AddRange(value);
                }
                else
                    _checks = value;

                SaveChecks();
            }
        }

        public List<ListItem> RootCheckLists
        {
            get
            {
                if (_rootCheckLists != null) return _rootCheckLists;
                var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = Path.Combine(folder,
                    string.Format(LISTITEMS_DATA_FILE, Config.Username,
                        Config.IsLiteVersion ? LITE_NAME : string.Empty));
                try
                {
                    using (var stream = new StreamReader(path))
                    {
                        var serializer = new XmlSerializer(typeof(List<ListItem>));
                        _rootCheckLists = serializer.Deserialize(stream) as List<ListItem>;
                        stream.Close();
                    }
                }
                catch (Exception)
                {
                    _rootCheckLists = new List<ListItem>();
                }
                return _rootCheckLists;
            }
            set
            {
                _rootCheckLists = value;
                SaveListItems();
            }
        }

        /// <summary>
        /// The root list items are written from _rootCheckLists, and the cache is cleared after a
        /// successful write.
        /// </summary>
        public void SaveListItems()
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var path = Path.Combine(folder, string.Format(LISTITEMS_DATA_FILE, Config.Username, Config.IsLiteVersion ? LITE_NAME : string.Empty));

            try
            {
                using (var stream = new StreamWriter(path))
                {
                    var serializer = new XmlSerializer(typeof(List<ListItem>));
                    serializer.Serialize(stream, _rootCheckLists);
                    stream.Close();
                    _rootCheckLists = null;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(string.Format("Error serializing checks: {0}", e.Message));
            }
        }

        /// <summary>
        /// _checks is written as it stands. RemoveChecksInactivatedServerSide and the OneTimeChecks
        /// setter call Checks first, so the field holds the list they changed.
        /// </summary>
        public void SaveChecks()
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var path = Path.Combine(folder,
                string.Format(CHECKS_DATA_FILE, Config.Username, Config.IsLiteVersion ? LITE_NAME : string.Empty));

            try
            {
                using (var stream = new StreamWriter(path))
                {
                    var serializer = new XmlSerializer(typeof(List<Check>));
                    serializer.Serialize(stream, _checks);
                    stream.Close();
                    _checks = null;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(string.Format("Error serializing checks: {0}", e.Message));
            }
        }

        /// <summary>
        /// The report numbers are read from disk on first use. A failed read gives a new Report,
        /// and the next save overwrites the file with it.
        /// </summary>
        public Report ReportNumbers
        {
            get
            {
                if (_reportNumbers != null) return _reportNumbers;
                var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = Path.Combine(folder,
                    string.Format(REPORT_DATA_FILE, Config.Username, Config.IsLiteVersion ? LITE_NAME : string.Empty));
                try
                {
                    using (var stream = new StreamReader(path))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(Report));
                        _reportNumbers = serializer.Deserialize(stream) as Report;
                        stream.Close();
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(string.Format("Error deserializing reports: {0}", e.Message));
                    _reportNumbers = new Report();
                }
                return _reportNumbers;
            }
            set
            {
                _reportNumbers = value;
                SaveReports();
            }
        }

        public void SaveReports()
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var path = Path.Combine(folder,
                string.Format(REPORT_DATA_FILE, Config.Username, Config.IsLiteVersion ? LITE_NAME : string.Empty));

            try
            {
                using (var stream = new StreamWriter(path))
                {
                    var serializer = new XmlSerializer(typeof(Report));
                    serializer.Serialize(stream, _reportNumbers);
                    stream.Close();
                    _reportNumbers = null;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(string.Format("Error serializing reports: {0}", e.Message));
            }
        }

        /// <summary>
        /// Locations and Persons use the same load-on-first-use and clear-after-save pattern as the
        /// other lists. Their save methods are private, so a change is written only by assigning
        /// the property.
        /// </summary>
        public List<Location> Locations
        {
            get
            {
                if (_locations != null) return _locations;
                var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = Path.Combine(folder, string.Format(LOCATIONS_DATA_FILE, Config.Username, Config.IsLiteVersion ? LITE_NAME : string.Empty));
                try
                {
                    using (var stream = new StreamReader(path))
                    {
                        var serializer = new XmlSerializer(typeof(List<Location>));
                        _locations = serializer.Deserialize(stream) as List<Location>;
                        stream.Close();
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(string.Format("Error deserializing locations: {0}", e.Message));
                    _locations = new List<Location>();
                }
                return _locations;
            }
            set
            {
                _locations = value;
                SaveLocations();
            }
        }

        private void SaveLocations()
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var path = Path.Combine(folder, string.Format(LOCATIONS_DATA_FILE, Config.Username, Config.IsLiteVersion ? LITE_NAME : string.Empty));

            try
            {
                using (var stream = new StreamWriter(path))
                {
                    var serializer = new XmlSerializer(typeof(List<Location>));
                    serializer.Serialize(stream, _locations);
                    stream.Close();
                    _locations = null;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(string.Format("Error serializing locations: {0}", e.Message));
            }
        }

        public List<Person> Persons
        {
            get
            {
                if (_persons != null) return _persons;
                var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = Path.Combine(folder, string.Format(PERSON_DATA_FILE, Config.Username, Config.IsLiteVersion ? LITE_NAME : string.Empty));
                try
                {
                    using (var stream = new StreamReader(path))
                    {
                        var serializer = new XmlSerializer(typeof(List<Person>));
                        _persons = serializer.Deserialize(stream) as List<Person>;
                        stream.Close();
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(string.Format("Error deserializing persons: {0}", e.Message));
                    _persons = new List<Person>();
                }
                return _persons;
            }
            set
            {
                _persons = value;
                SavePersons();
            }
        }

        private void SavePersons()
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var path = Path.Combine(folder,
                string.Format(PERSON_DATA_FILE, Config.Username, Config.IsLiteVersion ? LITE_NAME : string.Empty));

            try
            {
                using (var stream = new StreamWriter(path))
                {
                    var serializer = new XmlSerializer(typeof(List<Person>));
                    serializer.Serialize(stream, _persons);
                    stream.Close();
                    _persons = null;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(string.Format("Error serializing persons: {0}", e.Message));
            }
        }
    }
}
