/*
 * Base view for one row of a BasicTableForm. Each subclass inflates its own layout in its
 * constructor, calls SetBackground on it and adds it as a child. BasicTableForm must set the
 * item's FirstItem and LastItem flags before it builds the cell, because SetBackground reads them
 * to choose the row's rounded or middle background.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace SolmeVo.Helper.DataTable
{
    public class BasicTableCell : RelativeLayout
    {
        public enum Type
        {
            EditText = 1,
            UrlButton = 2
        }

        protected BasicTableViewItem TableData;
        protected ViewGroup ParentView;

        /// <summary>
        /// Only this constructor sets TableData, which SetBackground needs.
        /// </summary>
        protected BasicTableCell(Context context, BasicTableViewItem data, ViewGroup parent)
            : base(context)
        {
            TableData = data;
            ParentView = parent;
        }

        /// <summary>
        /// The Xamarin runtime uses this constructor when it wraps an existing Java object.
        /// </summary>
        protected BasicTableCell(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public BasicTableCell(Context context) : base(context)
        {
        }

        public BasicTableCell(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public BasicTableCell(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        /// <summary>
        /// Subclasses override this to copy a new item's text into their views. The base version
        /// does nothing.
        /// </summary>
        public virtual void UpdateCell(BasicTableViewItem data)
        {
        }

        /// <summary>
        /// The passed view must be a ViewGroup whose first child is the visible row. Any other view
        /// is left unchanged.
        /// </summary>
        protected void SetBackground(View view)
        {
            var rel = view as ViewGroup;
            if (rel == null)
            {
                return;
            }

            View innerView = rel.GetChildAt(0);

            // An item that is both first and last, such as the only item in a group, gets the
            // single-row background.
            if (TableData.FirstItem && TableData.LastItem)
            {
                innerView.SetBackgroundResource(Resource.Drawable.listview_only);
            }
            else if (TableData.FirstItem)
            {
                innerView.SetBackgroundResource(Resource.Drawable.listview_first);
            }
            else if (TableData.LastItem)
            {
                innerView.SetBackgroundResource(Resource.Drawable.listview_last);
            }
            else
            {
                innerView.SetBackgroundResource(Resource.Drawable.listview_middle_highlight);
            }

            // Padding is set after the background because setting a background resource can reset
            // the view's padding to the drawable's own padding.
            innerView.SetPadding(15, 15, 15, 15);
        }
    }
}
