/*
 * Expandable list adapter that splits TableData rows into groups by GroupName. The constructor
 * builds a dictionary from group name to rows and copies its keys into an array. A group position
 * is an index into that array, and a child position is an index into that group's list. Headers
 * show the name in green, and children use the same two-line cell and edge backgrounds as the flat
 * list. GetGroup and GetChild return null, so callers use Keys and GroupData to map a clicked
 * position back to its TableData.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace SolmeVo.Helper.DataTable
{
    public class TableSourceExpandable : BaseExpandableListAdapter
    {
        private Context _context;
        /// <summary>
        /// Filled once in the constructor; group position n refers to _keys[n].
        /// </summary>
        private string[] _keys;
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<TableData>> _groupedData;
        public string[] Keys
        {
            get
            {
                return _keys;
            }
        }
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<TableData>> GroupData
        {
            get
            {
                return _groupedData;
            }
        }
        public TableSourceExpandable(Context context, TableData[] items)
            : base()
        {
            _context = context;
            _groupedData = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<TableData>>();

            // GroupName is the dictionary key, so a null GroupName throws ArgumentNullException
            // here. No items gives zero groups. Rows in a group keep their input order.
            foreach (TableData item in items)
            {
                if (_groupedData.ContainsKey(item.GroupName))
                {
                    _groupedData[item.GroupName].Add(item);
                }
                else
                {
                    _groupedData.Add(item.GroupName, new System.Collections.Generic.List<TableData> { item });
                }
            }

            _keys = _groupedData.Keys.ToArray();
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            try
            {
                if (convertView == null)
                {
                    var inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
                    convertView = inflater.Inflate(Resource.Layout.HelperInformationCell, null);
                }

                System.Collections.Generic.List<TableData> group = _groupedData[_keys[groupPosition]];
                convertView.FindViewById<TextView>(Resource.Id.informationCellFirstRow).Text = group[childPosition].FirstRow;
                convertView.FindViewById<TextView>(Resource.Id.informationCellSecondRow).Text = group[childPosition].SecondRow;

                // Backgrounds are chosen within the group. A group of one gets the single-row
                // background; otherwise the first child is top, the last is bottom and the rest
                // are center.
                if (childPosition == 0 && group.Count() == 1)
                {
                    convertView.SetBackgroundResource(Resource.Drawable.clickable_single_row_layout);
                }
                else if (childPosition == 0 && group.Count() > 1)
                {
                    convertView.SetBackgroundResource(Resource.Drawable.clickable_top_row_layout);
                }
                else if (childPosition == group.Count() - 1)
                {
                    convertView.SetBackgroundResource(Resource.Drawable.clickable_bottom_row_layout);
                }
                else
                {
                    convertView.SetBackgroundResource(Resource.Drawable.clickable_center_row_layout);
                }
                convertView.SetPadding(15, 15, 15, 15);

                return convertView;
            }
            catch (Exception ex)
            {
                // Any failure while binding is written to the console, and the method then returns
                // null instead of a view.
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
            return null;
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            try
            {
                if (convertView == null)
                {
                    // Headers are plain TextViews created in code, so a recycled header view can
                    // be cast back to TextView below.
                    convertView = new TextView(_context);
                }

                var literal = (TextView)convertView;

                // The first row's GroupName equals the dictionary key, and each group was created
                // with one row, so index 0 exists.
                literal.Text = _groupedData[_keys[groupPosition]][0].GroupName;
                literal.SetTextColor(_context.Resources.GetColor(Resource.Color.welronix_green));
                literal.TextSize = 18;
                literal.SetPadding(15, 15, 15, 15);
                return convertView;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
            return null;
        }
        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        public override bool HasStableIds
        {
            get
            {
                return true;
            }
        }
        public override int GroupCount
        {
            get
            {
                return _groupedData.Count;
            }
        }
        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            // No group object is handed out; callers look groups up through Keys and GroupData.
            return null;
        }

        public override int GetChildrenCount(int groupPosition)
        {
            return _groupedData[_keys[groupPosition]].Count;
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }
    }
}
