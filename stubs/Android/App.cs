// Stand-in for Android.App: activities, the application object and dialogs, run by the host in Host.cs.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public ActivityAttribute() { }
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public Content.PM.LaunchMode LaunchMode { get; set; }
        public Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        internal string[] Actions { get; private set; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
        public string DataPathPrefix { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public ApplicationAttribute() { }
        public string Name { get; set; }
        public bool Debuggable { get; set; }
    }

    public class Application : Context
    {
        public Application(IntPtr javaReference, Runtime.JniHandleOwnership transfer) { }
        public static Context Context { get; internal set; }
        public virtual void OnCreate() { }
        public virtual void OnTerminate() { }
    }

    public class Activity : Context
    {
        internal Window ActivityWindow;
        internal bool Finished;
        internal bool CustomTitle;
        internal ActivityAttribute Info;

        public Activity() { ActivityWindow = new Window(this); }

        public Intent Intent { get; set; }
        public string Title { get; set; }
        public Window Window { get { return ActivityWindow; } }
        public LayoutInflater LayoutInflater { get { return LayoutInflater.FromContext(this); } }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        public virtual void OnBackPressed() { Finish(); }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        protected virtual void OnDestroy() { }

        internal void Create(Bundle bundle) { OnCreate(bundle); }
        internal void Resume() { OnResume(); }
        internal void Destroy() { OnDestroy(); }
        internal void DeliverResult(int requestCode, Result resultCode, Intent data) { OnActivityResult(requestCode, resultCode, data); }

        /// <summary>
        /// Always returns true and never throws, whereas Android returns whether the feature is
        /// supported and throws if content has already been set.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures featureId) { CustomTitle |= featureId == WindowFeatures.CustomTitle; return true; }
        public void SetContentView(int layoutResID) { ActivityWindow.Content = LayoutInflater.Inflate(layoutResID, null); }
        public void SetContentView(View view) { ActivityWindow.Content = view; }
        public T FindViewById<T>(int id) where T : View { return ActivityWindow.FindViewById<T>(id); }
        public void RunOnUiThread(Action action) { Host.RunOnUiThread(action); }
        public void Finish() { Host.Finish(this); }
        public void StartActivityForResult(Intent intent, int requestCode) { Host.StartActivity(intent, this, requestCode); }
    }

    public class Dialog : Java.Lang.Object
    {
        internal readonly Context Owner;
        internal string DialogTitle;
        internal bool Showing;

        internal Dialog(Context context) { Owner = context; }

        public void SetTitle(string title) { DialogTitle = title; }
        /// <summary>
        /// Ignores the flag, so the cancelable state never changes, unlike Android, where it
        /// decides whether back can cancel the dialog.
        /// </summary>
        public void SetCancelable(bool flag) { }
        public void Show() { Showing = true; Host.ShowDialog(this); }
        public void Dismiss() { Showing = false; Host.DismissDialog(this); }
    }

    public class AlertDialog : Dialog
    {
        internal string Message;
        internal string[] Items;
        internal EventHandler<DialogClickEventArgs> ItemHandler;
        internal readonly string[] ButtonTexts = new string[2];
        internal readonly EventHandler<DialogClickEventArgs>[] Buttons = new EventHandler<DialogClickEventArgs>[2];

        internal AlertDialog(Context context) : base(context) { }

        public void SetMessage(string message) { Message = message; }
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) { ButtonTexts[0] = text; Buttons[0] = handler; }
        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) { ButtonTexts[1] = text; Buttons[1] = handler; }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog _dialog;
            public Builder(Context context) { _dialog = new AlertDialog(context); }
            public Builder SetTitle(string title) { _dialog.SetTitle(title); return this; }
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { _dialog.Items = items; _dialog.ItemHandler = handler; return this; }
            /// <summary>
            /// Returns the same dialog on every call, while Android's Builder.create builds a new
            /// dialog each time.
            /// </summary>
            public AlertDialog Create() { return _dialog; }
            public AlertDialog Show() { _dialog.Show(); return _dialog; }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
    }

    public class DatePickerDialog : AlertDialog
    {
        internal readonly EventHandler<DateSetEventArgs> Callback;
        internal readonly DateTime Initial;

        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            Callback = callBack;
            Initial = new DateTime(year, monthOfYear + 1, dayOfMonth);
        }

        public class DateSetEventArgs : EventArgs
        {
            internal DateSetEventArgs(DateTime date) { Date = date; }
            public DateTime Date { get; private set; }
        }
    }
}
