// Stand-in for Android.Views: views keep their state in memory; layouts are built from the app's layout/*.axml.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public enum WindowFeatures { CustomTitle = 7 }

    [Flags]
    public enum SoftInput { AdjustResize = 16 }

    public class View : Java.Lang.Object
    {
        internal readonly Context ViewContext;
        internal ViewGroup Parent;
        internal int BackgroundResource;

        public View(Context context) { ViewContext = context; }

        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public bool Selected { get; set; }
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public Content.Res.Resources Resources { get { return Content.Res.Resources.Instance; } }

        public event EventHandler Click;
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public class FocusChangeEventArgs : EventArgs
        {
            internal FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            internal bool HasFocus { get; private set; }
        }

        internal bool HasClickHandler { get { return Click != null; } }
        internal virtual void PerformClick() { Click?.Invoke(this, EventArgs.Empty); }
        internal void Focus(bool hasFocus) { FocusChange?.Invoke(this, new FocusChangeEventArgs(hasFocus)); }

        public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }

        public View FindViewById(int id)
        {
            return Host.All(this).FirstOrDefault(v => v.Id == id);
        }

        /// <summary>
        /// Colour and padding are dropped here, unlike Android, which draws them; only the
        /// background resource id is stored.
        /// </summary>
        public void SetBackgroundColor(Graphics.Color color) { }
        public void SetBackgroundResource(int resid) { Host.ResourceName(null, resid); BackgroundResource = resid; }
        public void SetPadding(int left, int top, int right, int bottom) { }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public void AddView(View child)
        {
            // A child that already has a parent is moved here, whereas Android's addView throws
            // IllegalStateException in that case.
            child.Parent?.Children.Remove(child);
            child.Parent = this;
            Children.Add(child);
        }

        public void RemoveAllViews()
        {
            foreach (var c in Children) c.Parent = null;
            Children.Clear();
        }

        public View GetChildAt(int index) { return index >= 0 && index < Children.Count ? Children[index] : null; }

        public class LayoutParams : Java.Lang.Object
        {
            public const int FillParent = -1;
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            /// <summary>
            /// Width and height are not stored, and neither are the margins below, unlike Android,
            /// which keeps them for layout.
            /// </summary>
            public LayoutParams(int width, int height) { }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public void SetMargins(int left, int top, int right, int bottom) { }
        }
    }

    public class Window : Java.Lang.Object
    {
        readonly Activity _activity;
        internal View Title;
        internal View Content;

        internal Window(Activity activity) { _activity = activity; }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)new[] { Title, Content }.Where(v => v != null).Select(v => v.FindViewById(id)).FirstOrDefault(v => v != null);
        }

        public void SetFeatureInt(WindowFeatures featureId, int value)
        {
            if (featureId == WindowFeatures.CustomTitle) Title = LayoutInflater.FromContext(_activity).Inflate(value, null);
        }

        /// <summary>
        /// The soft input mode is ignored in this stub.
        /// </summary>
        public void SetSoftInputMode(SoftInput mode) { }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context _context;
        LayoutInflater(Context context) { _context = context; }

        public static LayoutInflater FromContext(Context context) { return new LayoutInflater(context); }

        public View Inflate(int resource, ViewGroup root) { return Inflate(resource, root, root != null); }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var name = Host.ResourceName("Layout", resource);
            var doc = XDocument.Load(System.IO.Path.Combine(Host.ResourceFolder, "layout", name + ".axml"));
            var view = Build(doc.Root);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        /// <summary>
        /// Only the id, visibility, text, hint and checked attributes are read, whereas Android
        /// applies every attribute in the layout XML.
        /// </summary>
        View Build(XElement element)
        {
            var name = element.Name.LocalName;
            var type = Type.GetType("Android.Widget." + name) ?? Type.GetType("Android.Views." + name)
                ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name, false, true)).FirstOrDefault(t => t != null);
            if (type == null || !typeof(View).IsAssignableFrom(type)) throw new InvalidOperationException("Unknown view element <" + name + ">");
            var view = (View)Activator.CreateInstance(type, _context);
            var id = (string)element.Attribute(AndroidNs + "id");
            if (id != null) view.Id = Host.ResourceId("Id", id.Substring(id.IndexOf('/') + 1));
            var visibility = (string)element.Attribute(AndroidNs + "visibility");
            if (visibility != null) view.Visibility = (ViewStates)Enum.Parse(typeof(ViewStates), visibility, true);
            if (view is Widget.TextView text)
            {
                text.Text = Host.Values.Text((string)element.Attribute(AndroidNs + "text"));
                text.Hint = Host.Values.Text((string)element.Attribute(AndroidNs + "hint"));
            }
            if (view is Widget.CompoundButton compound) compound.Checked = (string)element.Attribute(AndroidNs + "checked") == "true";
            if (view is ViewGroup group)
                foreach (var child in element.Elements()) group.AddView(Build(child));
            return view;
        }
    }
}
