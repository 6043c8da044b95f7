/*
 * List adapter that shows an array of TableData as two-line rows. GetView reuses a recycled row
 * when Android passes one and fills both text lines. It picks a background from the row's place in
 * the list, so the rows look like one joined block.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace SolmeVo.Helper.DataTable
{
    public class TableSource : BaseAdapter<TableData>
    {
        private Activity _context;
        public TableSource(Activity context, TableData[] items)
            : base()
        {
            _context = context;
            TableItems = items;
        }

        public TableData[] TableItems { get; private set; }
        public override long GetItemId(int position)
        {
            // Ids are the positions themselves.
            return position;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ?? _context.LayoutInflater.Inflate(Resource.Layout.HelperInformationCell, null);
            view.FindViewById<TextView>(Resource.Id.informationCellFirstRow).Text = TableItems[position].FirstRow;
            view.FindViewById<TextView>(Resource.Id.informationCellSecondRow).Text = TableItems[position].SecondRow;

            // A single item gets the single-row background. With 3 items, position 0 gets the top,
            // 1 the center and 2 the bottom background.
            if (position == 0 && TableItems.Count() == 1)
            {
                view.SetBackgroundResource(Resource.Drawable.clickable_single_row_layout);
            }
            else if (position == 0 && TableItems.Count() > 1)
            {
                view.SetBackgroundResource(Resource.Drawable.clickable_top_row_layout);
            }
            else if (position == TableItems.Count() - 1)
            {
                view.SetBackgroundResource(Resource.Drawable.clickable_bottom_row_layout);
            }
            else
            {
                view.SetBackgroundResource(Resource.Drawable.clickable_center_row_layout);
            }
            // Set after the background because applying a background drawable can replace the
            // view's padding.
            view.SetPadding(15, 15, 15, 15);
            return view;
        }

        public override int Count
        {
            get { return TableItems.Count(); }
        }
        public override TableData this[int position]
        {
            get { return TableItems[position]; }
        }
    }
}
