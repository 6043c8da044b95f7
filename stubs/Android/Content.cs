// Stand-in for Android.Content (Context, Intent, SharedPreferences, PackageManager, Resources) on the console device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.App;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000, ClearTop = 0x04000000 }

    public enum FileCreationMode { Private = 0 }

    public class DialogClickEventArgs : EventArgs
    {
        internal DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; private set; }
    }

    public abstract class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater";
        internal const string ConnectivityService = "connectivity";

        public virtual Context ApplicationContext { get { return Android.App.Application.Context; } }
        public Res.Resources Resources { get { return Res.Resources.Instance; } }
        public PM.PackageManager PackageManager { get { return PM.PackageManager.Instance; } }
        public string PackageName { get { return Host.Manifest.Package; } }

        /// <summary>
        /// Ignores the mode and builds a new object from the file on each call, where Android
        /// returns one shared instance per name; values committed through another object show up
        /// here only after reopening.
        /// </summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return SharedPreferences.Open(name);
        }

        public Java.Lang.Object GetSystemService(string name)
        {
            if (name == LayoutInflaterService) return Views.LayoutInflater.FromContext(this);
            // Any other name gives null here, even for services that Android provides.
            if (name == ConnectivityService) return new Net.ConnectivityManager();
            return null;
        }

        public virtual void StartActivity(Intent intent) { Host.StartActivity(intent, this as Activity, null); }
        public void StartActivity(Type type) { StartActivity(new Intent(this, type)); }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";

        internal Type Component;
        internal ActivityFlags Flags;
        internal readonly Dictionary<string, object> Extras = new Dictionary<string, object>();

        public Intent(Context context, Type type) { Component = type; }
        public Intent(string action) { Action = action; }
        public Intent(string action, Net.Uri uri) { Action = action; Data = uri; }

        public string Action { get; set; }
        public Net.Uri Data { get; set; }

        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent PutExtra(string name, string value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, OS.IParcelable value) { Extras[name] = value; return this; }
    }

    public interface ISharedPreferences
    {
        bool GetBoolean(string key, bool defValue);
        int GetInt(string key, int defValue);
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Remove(string key);
        bool Commit();
    }

    // Preferences kept as a JSON file in the app's data folder, as Android keeps them in shared_prefs/.
    class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        readonly string _path;
        Dictionary<string, JsonElement> _values;
        readonly Dictionary<string, object> _pending = new Dictionary<string, object>();

        SharedPreferences(string path)
        {
            _path = path;
            _values = File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
                : new Dictionary<string, JsonElement>();
        }

        internal static ISharedPreferences Open(string name)
        {
            return new SharedPreferences(Path.Combine(Host.DataFolder, "shared_prefs", name + ".json"));
        }

        public bool GetBoolean(string key, bool defValue) { return _values.TryGetValue(key, out var v) ? v.GetBoolean() : defValue; }
        public int GetInt(string key, int defValue) { return _values.TryGetValue(key, out var v) ? v.GetInt32() : defValue; }
        public string GetString(string key, string defValue) { return _values.TryGetValue(key, out var v) ? v.GetString() : defValue; }
        /// <summary>
        /// Returns this same object after clearing its pending changes, so editors taken from one
        /// preferences object share their changes, where Android gives each Edit call its own
        /// editor.
        /// </summary>
        public ISharedPreferencesEditor Edit() { _pending.Clear(); return this; }
        public ISharedPreferencesEditor PutBoolean(string key, bool value) { _pending[key] = value; return this; }
        public ISharedPreferencesEditor PutInt(string key, int value) { _pending[key] = value; return this; }
        public ISharedPreferencesEditor PutString(string key, string value) { _pending[key] = value; return this; }
        public ISharedPreferencesEditor Remove(string key) { _pending[key] = null; return this; }

        public bool Commit()
        {
            var current = File.Exists(_path)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(_path))
                : new Dictionary<string, JsonElement>();
            foreach (var p in _pending)
            {
                if (p.Value == null) current.Remove(p.Key);
                else current[p.Key] = JsonSerializer.SerializeToElement(p.Value);
            }
            _pending.Clear();
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllText(_path, JsonSerializer.Serialize(current));
            _values = current;
            // Always true here, and a failed write throws instead, where Android's commit returns
            // false.
            return true;
        }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

    public enum ScreenOrientation { Unspecified = -1, Portrait = 1 }

    [Flags]
    public enum PackageInfoFlags { MatchDefaultOnly = 0x10000 }

    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; internal set; }
    }

    public class ResolveInfo : Java.Lang.Object { }

    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        /// <summary>
        /// Ignores both arguments, so any package name gets the app's own version, where Android
        /// throws NameNotFoundException for a package that is not installed.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            return new PackageInfo { VersionName = Host.Manifest.VersionName };
        }

        // The device has a camera app; other intents resolve to the app's own activities that accept them.
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            var found = intent.Action == Provider.MediaStore.ActionImageCapture || Host.Resolve(intent) != null;
            return found ? new List<ResolveInfo> { new ResolveInfo() } : new List<ResolveInfo>();
        }
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();

        public string GetString(int id) { return Host.Values.String(Host.ResourceName("String", id)); }
        public Graphics.Color GetColor(int id) { return Host.Values.Color(Host.ResourceName(null, id)); }
    }
}
