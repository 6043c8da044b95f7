// The Android host stand-in: one UI thread (the main looper), the activity back stack, dialogs, toasts and the
// app's resources read from its Resources folder and R class, as Android runs an installed app.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Views;

namespace Android.App
{
    internal static class Host
    {
        internal static Assembly AppAssembly;
        internal static Type ResourceClass;
        internal static string DataFolder;
        internal static string ResourceFolder;
        internal static bool NetworkOn = true;
        internal static ManifestInfo Manifest;
        internal static ValueStore Values;

        internal static readonly List<Activity> Stack = new List<Activity>();
        internal static readonly List<Dialog> Dialogs = new List<Dialog>();
        internal static readonly List<string> Events = new List<string>();
        internal static (Activity Caller, int Code, string Output)? PendingCapture;
        internal static bool Closed;

        static readonly Dictionary<Activity, (Activity Caller, int Code)> ResultTargets = new Dictionary<Activity, (Activity, int)>();
        static readonly Dictionary<string, Dictionary<int, string>> Names = new Dictionary<string, Dictionary<int, string>>();
        static Activity _resumed;

        // ---- UI thread ----
        static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
        static Thread _uiThread;
        internal static int Operations;
        static int _busy;
        static long _lastWork = Environment.TickCount64;

        class Looper : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) { Enqueue(() => d(state)); }
            public override void Send(SendOrPostCallback d, object state) { Invoke(() => d(state)); }
            public override void OperationStarted() { Interlocked.Increment(ref Operations); }
            public override void OperationCompleted() { Interlocked.Decrement(ref Operations); }
            public override SynchronizationContext CreateCopy() { return this; }
        }

        internal static void Enqueue(Action action)
        {
            _lastWork = Environment.TickCount64;
            Queue.Add(action);
        }

        internal static bool OnUiThread { get { return Thread.CurrentThread == _uiThread; } }

        internal static void RunOnUiThread(Action action)
        {
            if (OnUiThread) action();
            else Enqueue(action);
        }

        internal static void Invoke(Action action)
        {
            if (OnUiThread) { action(); return; }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Enqueue(() => { try { action(); } catch (Exception ex) { error = ex; } finally { done.Set(); } });
                done.Wait();
            }
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new Looper());
            foreach (var action in Queue.GetConsumingEnumerable())
            {
                Interlocked.Exchange(ref _busy, 1);
                try { action(); }
                catch (Exception ex) { Crash(ex); }
                finally { _lastWork = Environment.TickCount64; Interlocked.Exchange(ref _busy, 0); }
            }
        }

        // An exception that reaches the main looper ends the app, as on Android.
        static void Crash(Exception ex)
        {
            Events.Add("app crashed: " + ex);
            Stack.Clear();
            Dialogs.Clear();
            Closed = true;
        }

        // Runs the posted UI work until nothing has happened for a moment and no service call is open.
        internal static void WaitQuiet(int quietMs = 700, int maxMs = 60000)
        {
            var start = Environment.TickCount64;
            while (Environment.TickCount64 - start < maxMs)
            {
                var idle = Queue.Count == 0 && Volatile.Read(ref _busy) == 0 && Volatile.Read(ref Operations) <= 0 && ThreadPool.PendingWorkItemCount == 0;
                if (idle && Environment.TickCount64 - _lastWork >= quietMs) return;
                Thread.Sleep(20);
            }
        }

        // ---- start ----
        internal static void Start(Assembly app, string dataFolder)
        {
            AppAssembly = app;
            DataFolder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(DataFolder);
            var dir = Path.GetDirectoryName(app.Location);
            ResourceFolder = Path.Combine(dir, "Resources");
            Manifest = new ManifestInfo(Path.Combine(dir, "AndroidManifest.xml"));
            Values = new ValueStore(ResourceFolder);
            ResourceClass = app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Id") != null);
            foreach (var kind in ResourceClass.GetNestedTypes())
                Names[kind.Name] = kind.GetFields(BindingFlags.Public | BindingFlags.Static)
                    .Where(f => f.FieldType == typeof(int)).GroupBy(f => (int)f.GetValue(null)).ToDictionary(g => g.Key, g => g.First().Name);
            Runtime.ResourceIdManager.UpdateIdValues();
            _uiThread = new Thread(Loop) { IsBackground = true, Name = "main" };
            _uiThread.Start();
            Invoke(() =>
            {
                var appType = app.GetTypes().First(t => t.GetCustomAttribute<ApplicationAttribute>() != null);
                var application = (Application)Activator.CreateInstance(appType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, new object[] { IntPtr.Zero, Runtime.JniHandleOwnership.DoNotTransfer }, null);
                Application.Context = application;
                application.OnCreate();
                var main = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                StartActivity(new Intent(application, main) { Action = "android.intent.action.MAIN" }, null, null);
            });
        }

        // ---- activities ----
        internal static IEnumerable<Type> ActivityTypes
        {
            get { return AppAssembly.GetTypes().Where(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>() != null); }
        }

        internal static Type Resolve(Intent intent)
        {
            if (intent.Component != null) return intent.Component;
            var uri = intent.Data;
            // Implicit matching here ignores categories and needs a data uri, so an intent without
            // data never resolves. On Android, startActivity also requires the default category,
            // and a filter with no data matches an intent with no data.
            return ActivityTypes.FirstOrDefault(t => t.GetCustomAttributes<IntentFilterAttribute>().Any(f =>
                f.Actions.Contains(intent.Action) && uri != null
                && string.Equals(f.DataScheme, uri.Scheme, StringComparison.OrdinalIgnoreCase)
                && (f.DataHost == null || string.Equals(f.DataHost, uri.Host, StringComparison.OrdinalIgnoreCase))
                && (f.DataPathPrefix == null || (uri.Path ?? string.Empty).StartsWith(f.DataPathPrefix, StringComparison.Ordinal))));
        }

        internal static Activity Top { get { return Stack.LastOrDefault(a => !a.Finished); } }

        internal static void StartActivity(Intent intent, Activity from, int? requestCode)
        {
            if (intent.Action == Provider.MediaStore.ActionImageCapture && intent.Component == null)
            {
                intent.Extras.TryGetValue(Provider.MediaStore.ExtraOutput, out var output);
                PendingCapture = (from, requestCode ?? -1, (output as Net.Uri)?.FilePath);
                Events.Add("camera opened: answer with 'camera <image file>' or 'camera cancel'");
                return;
            }
            var type = Resolve(intent);
            if (type == null)
            {
                // An unresolved view intent with data is only logged here, where Android hands it
                // to another installed app or throws ActivityNotFoundException when none accepts
                // it.
                if (intent.Action == Intent.ActionView && intent.Data != null) Events.Add("opened " + intent.Data);
                else throw new InvalidOperationException("No activity found to handle the intent " + intent.Action);
                return;
            }
            Enqueue(() => Launch(type, intent, from, requestCode));
        }

        static void Launch(Type type, Intent intent, Activity from, int? requestCode)
        {
            var info = type.GetCustomAttribute<ActivityAttribute>() ?? new ActivityAttribute();
            var existing = Stack.LastOrDefault(a => a.GetType() == type && !a.Finished);
            // SingleTask without ClearTop starts a new instance here, where Android brings the
            // existing one forward and finishes those above it. A reused activity is only moved to
            // the top and never receives the new intent, where Android passes it to OnNewIntent.
            var reuse = existing != null && (info.LaunchMode == LaunchMode.SingleInstance
                || (info.LaunchMode == LaunchMode.SingleTop && existing == Top));
            if (existing != null && (intent.Flags & ActivityFlags.ClearTop) != 0)
            {
                foreach (var above in Stack.Skip(Stack.IndexOf(existing) + 1).ToList()) above.Finished = true;
                reuse |= info.LaunchMode != LaunchMode.Multiple;
                if (!reuse) existing.Finished = true;
            }
            if (reuse)
            {
                Stack.Remove(existing);
                Stack.Add(existing);
                Settle();
                return;
            }
            foreach (var below in Stack.Where(a => a.Info != null && a.Info.NoHistory && !a.Finished)) below.Finished = true;
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            activity.Info = info;
            activity.Title = info.Label ?? type.Name;
            if (requestCode.HasValue && from != null) ResultTargets[activity] = (from, requestCode.Value);
            Stack.Add(activity);
            activity.Create(null);
            Settle();
        }

        internal static void Finish(Activity activity)
        {
            activity.Finished = true;
            Enqueue(Settle);
        }

        // Drops finished activities and resumes the one on top, as Android does after each transition.
        static void Settle()
        {
            foreach (var gone in Stack.Where(a => a.Finished).ToList())
            {
                Stack.Remove(gone);
                gone.Destroy();
                if (ResultTargets.TryGetValue(gone, out var target))
                {
                    ResultTargets.Remove(gone);
                    if (!target.Caller.Finished) target.Caller.DeliverResult(target.Code, Result.Canceled, null);
                }
            }
            var top = Top;
            if (top == null)
            {
                if (Stack.Count == 0 && !Closed) { Closed = true; Events.Add("app closed"); }
                return;
            }
            if (top != _resumed)
            {
                _resumed = top;
                top.Resume();
            }
        }

        internal static void AnswerCapture(string file)
        {
            var pending = PendingCapture ?? throw new InvalidOperationException("The camera is not open");
            PendingCapture = null;
            var result = Result.Canceled;
            if (file != null)
            {
                if (!File.Exists(file)) { PendingCapture = pending; throw new FileNotFoundException("No such image file", file); }
                Directory.CreateDirectory(Path.GetDirectoryName(pending.Output));
                File.Copy(file, pending.Output, true);
                result = Result.Ok;
            }
            // The caller always gets null data here. On Android, a camera app given no output uri
            // returns a small bitmap in the result's extras.
            pending.Caller.DeliverResult(pending.Code, result, null);
            _resumed = null;
            Settle();
        }

        // ---- dialogs and toasts ----
        internal static void ShowDialog(Dialog dialog)
        {
            RunOnUiThread(() => { Dialogs.Remove(dialog); Dialogs.Add(dialog); });
        }

        internal static void DismissDialog(Dialog dialog) { RunOnUiThread(() => Dialogs.Remove(dialog)); }

        internal static void Toast(string text) { RunOnUiThread(() => Events.Add("toast: " + text)); }

        // ---- resources ----
        internal static string ResourceName(string kind, int id)
        {
            foreach (var k in kind == null ? new[] { "Color", "Drawable" } : new[] { kind })
                if (Names.TryGetValue(k, out var map) && map.TryGetValue(id, out var name)) return name;
            throw new InvalidOperationException(string.Format("Resource id 0x{0:x8} is not a {1} resource of the app", id, kind ?? "Color/Drawable"));
        }

        internal static string IdName(int id)
        {
            return id != 0 && Names["Id"].TryGetValue(id, out var name) ? name : null;
        }

        internal static int ResourceId(string kind, string name)
        {
            var field = ResourceClass.GetNestedType(kind)?.GetField(name);
            if (field == null) throw new InvalidOperationException("The app's Resource." + kind + " has no " + name);
            return (int)field.GetValue(null);
        }

        internal static IEnumerable<View> All(View root)
        {
            if (root == null) yield break;
            yield return root;
            if (root is ViewGroup group)
                foreach (var child in group.Children.ToList())
                    foreach (var v in All(child)) yield return v;
        }

        internal class ManifestInfo
        {
            internal readonly string Package;
            internal readonly string VersionName;

            internal ManifestInfo(string path)
            {
                var root = XDocument.Load(path).Root;
                XNamespace android = "http://schemas.android.com/apk/res/android";
                Package = (string)root.Attribute("package");
                VersionName = (string)root.Attribute(android + "versionName");
            }
        }

        internal class ValueStore
        {
            readonly Dictionary<string, string> _strings = new Dictionary<string, string>();
            readonly Dictionary<string, string> _colors = new Dictionary<string, string>();

            internal ValueStore(string folder)
            {
                // Only the plain values folder is read, so qualified folders such as values-de or
                // values-night, which Android picks by locale and configuration, are ignored.
                foreach (var file in Directory.GetFiles(Path.Combine(folder, "values"), "*.xml"))
                    foreach (var e in XDocument.Load(file).Root.Elements())
                    {
                        var name = (string)e.Attribute("name");
                        if (e.Name == "string") _strings[name] = Unescape(e.Value);
                        else if (e.Name == "color" || e.Name == "drawable") _colors[name] = e.Value.Trim();
                    }
            }

            static string Unescape(string s) { return s.Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\n", "\n"); }

            internal string String(string name)
            {
                if (!_strings.TryGetValue(name, out var value)) throw new InvalidOperationException("values/strings.xml has no string " + name);
                return value;
            }

            internal string Text(string attribute)
            {
                if (attribute == null) return null;
                return attribute.StartsWith("@string/") ? String(attribute.Substring(8)) : attribute;
            }

            internal Graphics.Color Color(string name)
            {
                if (!_colors.TryGetValue(name, out var value)) throw new InvalidOperationException("values has no color or drawable color " + name);
                if (value.StartsWith("@color/") || value.StartsWith("@drawable/")) return Color(value.Substring(value.IndexOf('/') + 1));
                var hex = value.TrimStart('#');
                if (hex.Length == 3 || hex.Length == 4) hex = string.Concat(hex.Select(c => new string(c, 2)));
                if (hex.Length == 6) hex = "ff" + hex;
                return new Graphics.Color(Convert.ToUInt32(hex, 16));
            }
        }
    }
}
