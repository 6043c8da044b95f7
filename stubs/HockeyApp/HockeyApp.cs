// Stand-in for the HockeyApp crash and update service: crashes are saved to files in the app's data folder and
// reported once at the next start; no update is ever found.
using System;
using System.IO;

namespace HockeyApp
{
    public static class ManagedExceptionHandler
    {
        internal static string Folder { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "hockeyapp"); } }

        public static void SaveException(object exception)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, "crash-" + DateTime.Now.Ticks + ".log"), Convert.ToString(exception));
        }
    }

    public static class CrashManager
    {
        public static void Register(global::Android.Content.Context context, string appId)
        {
            if (!Directory.Exists(ManagedExceptionHandler.Folder)) return;
            foreach (var file in Directory.GetFiles(ManagedExceptionHandler.Folder, "crash-*.log"))
            {
                Console.Error.WriteLine("HockeyApp (" + appId + "): crash report sent: " + Path.GetFileName(file));
                File.Delete(file);
            }
        }
    }

    public static class UpdateManager
    {
        public static void Register(global::Android.App.Activity activity, string appId) { }
    }
}

namespace HockeyApp.Android { internal static class NamespaceMarker { } }
namespace HockeyApp.Android.Metrics { internal static class NamespaceMarker { } }
