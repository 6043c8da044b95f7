// Stand-in for the PullToRefresharp library: a list that raises RefreshActivated when the device pulls it, a plain
// wrapper container, and the resource ids the app's Resource.designer.cs hands on.
using System;

namespace PullToRefresharp.Android.Widget
{
    public class ListView : global::Android.Widget.ListView
    {
        bool _refreshing;

        public ListView(global::Android.Content.Context context) : base(context) { }

        public event EventHandler RefreshActivated;

        public void OnRefreshCompleted() { _refreshing = false; }

        /// <summary>
        /// Raises RefreshActivated on every call, without the real list's header and
        /// release-to-refresh step; further pulls do nothing until OnRefreshCompleted.
        /// </summary>
        internal override bool Pull()
        {
            if (_refreshing) return true;
            _refreshing = true;
            RefreshActivated?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }
}

namespace PullToRefresharp.Android.Views
{
    public class ViewWrapper : global::Android.Widget.FrameLayout
    {
        public ViewWrapper(global::Android.Content.Context context) : base(context) { }
    }
}

namespace PullToRefresharp
{
    /// <summary>
    /// Every id here stays zero and the styleable array stays null, unlike the library's generated
    /// fields, which hold real resource ids.
    /// </summary>
    public class Resource
    {
        public static class Attribute
        {
            public static int contentViewId, headerIconDrawable, headerId, headerTextColor, ptrHeaderBackground, pullDownProgressIndicatorId,
                pullDownTension, pullEnabled, pullToRefreshText, refreshingText, releaseToRefreshText, snapbackDuration;
        }

        public static class Color
        {
            public static int ptrsharp_sb_gradient_end, ptrsharp_sb_gradient_start, ptrsharp_sb_header_text, ptrsharp_sb_header_text_shadow;
        }

        public static class Drawable
        {
            public static int progress_medium_holo, ptrsharp_serious_business_gradient, serious_business_arrow, serious_business_arrow2,
                spinner_20_inner_holo, spinner_20_outer_holo;
        }

        public static class Id
        {
            public static int header, header_container, icon, pullDownProgressIndicator, text;
        }

        public static class Layout
        {
            public static int ptrsharp_header;
        }

        public static class String
        {
            public static int library_name, ptrsharp_pull_to_refresh, ptrsharp_refreshing, ptrsharp_release_to_refresh;
        }

        public static class Style
        {
            public static int HoloProgressMedium;
        }

        public static class Styleable
        {
            public static int[] PullToRefresharpWrapper;
            public static int PullToRefresharpWrapper_contentViewId, PullToRefresharpWrapper_headerIconDrawable, PullToRefresharpWrapper_headerId,
                PullToRefresharpWrapper_headerTextColor, PullToRefresharpWrapper_ptrHeaderBackground, PullToRefresharpWrapper_pullDownProgressIndicatorId,
                PullToRefresharpWrapper_pullDownTension, PullToRefresharpWrapper_pullEnabled, PullToRefresharpWrapper_pullToRefreshText,
                PullToRefresharpWrapper_refreshingText, PullToRefresharpWrapper_releaseToRefreshText, PullToRefresharpWrapper_snapbackDuration;
        }
    }
}
