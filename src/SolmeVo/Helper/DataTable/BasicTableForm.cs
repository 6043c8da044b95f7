/*
 * Vertical LinearLayout that builds a grouped form from a list of item groups. GetView adds a
 * header for each group, then one cell for each item, chosen by the item's type, with a thin
 * separator between rows. Before it builds each cell it sets FirstItem and LastItem, which the
 * cell uses to choose its background. Cells that take input push their changes into the items.
 * Clicks on URL buttons come back through CallDataChanged and the DataChanged event.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace SolmeVo.Helper.DataTable
{
    public class BasicTableForm : LinearLayout
    {
        /// <summary>
        /// Signature for handlers of DataChanged. Cells raise it through CallDataChanged.
        /// </summary>
        public delegate void DataChangedHandler(object sender, DataChangedEventArgs e);

        protected List<BasicTableViewItemGroup> _tableItems;
        protected Context _context;
        protected ViewGroup _parent;

        /// <summary>
        /// The constructor only stores its arguments and sets the layout. No child views exist
        /// until GetView runs.
        /// </summary>
        public BasicTableForm(Context context, List<BasicTableViewItemGroup> tableItems, ViewGroup parent)
            : base(context)
        {
            _context = context;
            _tableItems = tableItems;
            _parent = parent;

            Orientation = Orientation.Vertical;
            LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(LayoutParams.MatchParent,
                                                                         LayoutParams.MatchParent);
            LayoutParameters = lp;
        }

        /// <summary>
        /// This only removes the child views. To show the rows again the caller must call GetView
        /// again, which rebuilds every group from _tableItems.
        /// </summary>
        public void ReloadData()
        {
            RemoveAllViews();
        }

        /// <summary>
        /// Returns this form after adding all of its rows, so the caller attaches the form itself.
        /// A second call without ReloadData adds a second copy of every row.
        /// </summary>
        public View GetView()
        {
            LayoutInflater inflater = LayoutInflater.FromContext(_context);

            foreach (BasicTableViewItemGroup tableItem in _tableItems)
            {
                bool firstView = true;

                View tableCell = inflater.Inflate(Resource.Layout.Activity_BasicTableCellGroup, _parent, false);
                AddView(tableCell);

                var groupLabel = (TextView)tableCell.FindViewById(Resource.Id.basicCellGroupLabel);
                groupLabel.Text = tableItem.Name;

                // In a group of 3 items, item 1 gets FirstItem, item 2 gets neither and item 3
                // gets LastItem. In a group of 2, one item is first and the other is last. A
                // single item gets both. These flags are only ever set to true here and never
                // cleared.
                int count = tableItem.Items.Count;
                int i = 0;
                foreach (BasicTableViewItem item in tableItem.Items)
                {
                    i++;
                    
                    if (count == 1)
                    {
                        item.FirstItem = true;
                        item.LastItem = true;
                    }
                    else if(firstView)
                    {
                        item.FirstItem = true;
                        firstView = false;
                    }
                    else if(i == count)
                    {
                        item.LastItem = true;
                    }

                    // tableCell is reused here for the item's cell. A type value outside the enum
                    // makes GetView(item) return null, and the next line then throws.
                    tableCell = GetView(item);
                    tableCell.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                
                    AddView(tableCell);

                    // A separator 2 px high with 30 px side margins goes after every row except
                    // the last row in its group.
                    if (!item.LastItem)
                    {
                        var separator = new ImageView(_context);
                        var separatorParams = new LayoutParams(ViewGroup.LayoutParams.MatchParent, 2);
                        separatorParams.SetMargins(30, 0, 30, 0);
                        separator.LayoutParameters = separatorParams;
                        separator.SetBackgroundColor(Resources.GetColor(Resource.Color.theme_green_grey));
                        AddView(separator);
                    }
                }
            }

            return this;
        }

        /// <summary>
        /// Maps each enum value to its cell class. Every named BasicTableCellType has a case. Each
        /// cell gets this form so it can call CallDataChanged.
        /// </summary>
        private View GetView(BasicTableViewItem data)
        {
            View newView;
            switch (data.Type)
            {
                case BasicTableViewItem.BasicTableCellType.Date:
                    newView = new BasicTableCellDate(_context, data, _parent, this);
                    break;
                case BasicTableViewItem.BasicTableCellType.Dropdown:
                    newView = new BasicTableCellDropdown(_context, data, _parent, this);
                    break;
                case BasicTableViewItem.BasicTableCellType.DropdownWide:
                    newView = new BasicTableCellDropdownFullWidth(_context, data, _parent, this);
                    break;
                case BasicTableViewItem.BasicTableCellType.Label:
                    newView = new BasicTableCellLabel(_context, data, _parent, this);
                    break;
                case BasicTableViewItem.BasicTableCellType.LabelSingle:
                    newView = new BasicTableCellLabelSingle(_context, data, _parent, this);
                    break;
                case BasicTableViewItem.BasicTableCellType.LabelSingleLarge:
                    newView = new BasicTableCellLabelSingleLarge(_context, data, _parent, this);
                    break;
                case BasicTableViewItem.BasicTableCellType.Switch:
                    newView = new BasicTableCellSwitch(_context, data, _parent, this);
                    break;
                case BasicTableViewItem.BasicTableCellType.Text:
                    newView = new BasicTableCellText(_context, data, _parent, this);
                    break;
                case BasicTableViewItem.BasicTableCellType.TextWide:
                    newView = new BasicTableCellTextFullWidth(_context, data, _parent, this);
                    break;
                case BasicTableViewItem.BasicTableCellType.TextLarge:
                    newView = new BasicTableCellTextLarge(_context, data, _parent, this);
                    break;
                case BasicTableViewItem.BasicTableCellType.UrlButton:
                    newView = new BasicTableCellUrlButton(_context, data, _parent, this);
                    break;
                default:
                    newView = null;
                    break;
            }
            return newView;
        }

        public event DataChangedHandler DataChanged;
        /// <summary>
        /// With no subscribers the event is skipped, so cells can call this safely at any time.
        /// </summary>
        public void CallDataChanged(object sender, DataChangedEventArgs e)
        {
            if (DataChanged != null)
            {
                DataChanged(sender, e);
            }
        }
    }
}
