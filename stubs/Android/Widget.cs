// Stand-in for Android.Widget: widgets keep their state; lists build their rows from their adapters as Android does.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Text;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public enum ChoiceMode { None = 0, Single = 1 }

    public enum ToastLength { Short = 0, Long = 1 }

    public class TextView : View
    {
        string _text = string.Empty;
        internal int MaxLength = int.MaxValue;

        public TextView(Context context) : base(context) { }

        public string Text
        {
            get { return _text; }
            set
            {
                // Unlike Android, whose setText runs the filters given to SetFilters, this setter
                // keeps the whole text, even when it is longer than MaxLength.
                _text = value ?? string.Empty;
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
            }
        }

        public string Hint { get; set; }
        public float TextSize { get; set; }
        public InputTypes InputType { get; set; }

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public void SetFilters(IInputFilter[] filters)
        {
            // Only length filters count here, and the smallest Max among them wins. Any other
            // filter is dropped, where Android applies every filter. With no length filter,
            // MaxLength goes back to int.MaxValue.
            MaxLength = filters.OfType<InputFilterLengthFilter>().Select(f => f.Max).DefaultIfEmpty(int.MaxValue).Min();
        }

        /// <summary>
        /// Both colour setters discard the colour, where Android stores it and draws the text with
        /// it.
        /// </summary>
        public void SetHintTextColor(Graphics.Color color) { }
        public void SetTextColor(Graphics.Color color) { }
    }

    public class EditText : TextView { public EditText(Context context) : base(context) { } }

    public class Button : TextView { public Button(Context context) : base(context) { } }

    public class CompoundButton : Button
    {
        bool _checked;

        public CompoundButton(Context context) : base(context) { }

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value) return;
                _checked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        internal override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            internal CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            internal bool IsChecked { get; private set; }
        }
    }

    public class CheckBox : CompoundButton { public CheckBox(Context context) : base(context) { } }

    public class ImageView : View
    {
        internal Graphics.Bitmap Bitmap;
        public ImageView(Context context) : base(context) { }
        public void SetImageBitmap(Graphics.Bitmap bm) { Bitmap = bm; }
    }

    public class ImageButton : ImageView { public ImageButton(Context context) : base(context) { } }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }

        public Orientation Orientation { get; set; }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        /// <summary>
        /// The attribute set and style are ignored here, where Android reads the view's layout
        /// attributes from them.
        /// </summary>
        public RelativeLayout(Context context, Util.IAttributeSet attrs) : base(context) { }
        public RelativeLayout(Context context, Util.IAttributeSet attrs, int defStyleAttr) : base(context) { }
        public RelativeLayout(IntPtr javaReference, Runtime.JniHandleOwnership transfer) : base(null) { }
    }

    public class ScrollView : ViewGroup { public ScrollView(Context context) : base(context) { } }

    public class FrameLayout : ViewGroup { public FrameLayout(Context context) : base(context) { } }

    public interface IListAdapter { }

    public interface IExpandableListAdapter { }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public BaseAdapter() { }
        public abstract T this[int position] { get; }
    }

    public abstract class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
    {
        public BaseExpandableListAdapter() { }
        public abstract bool HasStableIds { get; }
        public abstract int GroupCount { get; }
        public abstract bool IsChildSelectable(int groupPosition, int childPosition);
        public abstract int GetChildrenCount(int groupPosition);
        public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);
        public abstract Java.Lang.Object GetGroup(int groupPosition);
        public abstract long GetChildId(int groupPosition, int childPosition);
        public abstract long GetGroupId(int groupPosition);
        public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        internal void PerformItemClick(View row, int position)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(row, position));
        }

        public class ItemClickEventArgs : EventArgs
        {
            internal ItemClickEventArgs(View view, int position) { View = view; Position = position; }
            public View View { get; private set; }
            public int Position { get; private set; }
        }
    }

    public class AbsListView : AdapterView
    {
        public AbsListView(Context context) : base(context) { }
        public Graphics.Color CacheColorHint { get; set; }
        public ChoiceMode ChoiceMode { get; set; }
    }

    public class ListView : AbsListView
    {
        internal readonly List<View> Headers = new List<View>();
        IListAdapter _adapter;

        public ListView(Context context) : base(context) { }

        public IListAdapter Adapter
        {
            get { return _adapter; }
            set { _adapter = value; }
        }

        public Graphics.Drawables.Drawable Divider { get; set; }
        public int DividerHeight { get; set; }
        public int HeaderViewsCount { get { return Headers.Count; } }

        public void AddHeaderView(View v) { v.Parent = this; Headers.Add(v); }
        public void SetFooterDividersEnabled(bool enabled) { }
        public void SetHeaderDividersEnabled(bool enabled) { }
        /// <summary>
        /// Does nothing in this stub, where Android scrolls the list to that position.
        /// </summary>
        public void SetSelection(int position) { }

        // The rows as Android lays them out: header views first, then one view per adapter position.
        internal virtual List<View> BuildRows()
        {
            Children.Clear();
            var rows = new List<View>(Headers);
            if (_adapter is BaseAdapter adapter)
                for (var i = 0; i < adapter.Count; i++)
                {
                    // convertView is always null, so no row is ever recycled as Android does.
                    // GetView builds a fresh view for every position on each call.
                    var row = adapter.GetView(i, null, this);
                    if (row != null) row.Parent = this;
                    rows.Add(row);
                }
            Children.AddRange(rows.Where(r => r != null));
            return rows;
        }

        // Pull-to-refresh lists answer a pull; a plain list does not.
        internal virtual bool Pull() { return false; }
    }

    public class ExpandableListView : ListView
    {
        BaseExpandableListAdapter _adapter;
        internal readonly HashSet<int> Expanded = new HashSet<int>();

        public ExpandableListView(Context context) : base(context) { }

        public event EventHandler<ChildClickEventArgs> ChildClick;
        public event EventHandler<GroupCollapseEventArgs> GroupCollapse;

        public void SetAdapter(IExpandableListAdapter adapter) { _adapter = (BaseExpandableListAdapter)adapter; Expanded.Clear(); }
        public bool ExpandGroup(int groupPos) { return Expanded.Add(groupPos); }
        public void SetChildDivider(Graphics.Drawables.Drawable childDivider) { }
        public void SetChildIndicator(Graphics.Drawables.Drawable childIndicator) { }
        public void SetChildIndicatorBounds(int left, int right) { }
        public void SetGroupIndicator(Graphics.Drawables.Drawable groupIndicator) { }
        public void SetIndicatorBounds(int left, int right) { }

        internal BaseExpandableListAdapter Groups { get { return _adapter; } }

        internal void ClickGroup(int group)
        {
            if (Expanded.Remove(group)) GroupCollapse?.Invoke(this, new GroupCollapseEventArgs(group));
            else Expanded.Add(group);
        }

        internal void ClickChild(View row, int group, int child)
        {
            ChildClick?.Invoke(this, new ChildClickEventArgs(row, group, child));
        }

        // Groups and, under each expanded group, its children: keyed (group, child), child -1 for the group row.
        internal List<KeyValuePair<(int, int), View>> BuildTree()
        {
            Children.Clear();
            var rows = new List<KeyValuePair<(int, int), View>>();
            if (_adapter == null) return rows;
            for (var g = 0; g < _adapter.GroupCount; g++)
            {
                var open = Expanded.Contains(g);
                rows.Add(new KeyValuePair<(int, int), View>((g, -1), _adapter.GetGroupView(g, open, null, this)));
                if (!open) continue;
                var count = _adapter.GetChildrenCount(g);
                for (var c = 0; c < count; c++)
                    rows.Add(new KeyValuePair<(int, int), View>((g, c), _adapter.GetChildView(g, c, c == count - 1, null, this)));
            }
            foreach (var r in rows.Where(r => r.Value != null)) { r.Value.Parent = this; Children.Add(r.Value); }
            return rows;
        }

        public class ChildClickEventArgs : EventArgs
        {
            internal ChildClickEventArgs(View view, int group, int child) { ClickedView = view; GroupPosition = group; ChildPosition = child; }
            internal View ClickedView { get; private set; }
            public int GroupPosition { get; private set; }
            public int ChildPosition { get; private set; }
        }

        public class GroupCollapseEventArgs : EventArgs
        {
            internal GroupCollapseEventArgs(int group) { GroupPosition = group; }
            public int GroupPosition { get; private set; }
        }
    }

    public class Toast : Java.Lang.Object
    {
        readonly string _text;
        Toast(string text) { _text = text; }
        /// <summary>
        /// Context and duration are ignored, where Android shows a Long toast for longer than a
        /// Short one.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) { return new Toast(text); }
        public void Show() { App.Host.Toast(_text); }
    }
}
