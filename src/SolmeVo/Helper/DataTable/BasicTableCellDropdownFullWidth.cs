/*
 * Builds a full-width dropdown row without a label: the current value and a button that opens a
 * dialog of the item's options. Before drawing, it puts a fixed first entry into the item's own
 * option list. That entry can be picked like any other and then becomes the item's value.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace SolmeVo.Helper.DataTable
{
    public class BasicTableCellDropdownFullWidth : BasicTableCell
    {
        private readonly TextView _value;
        private readonly ImageButton _button;
        private readonly BasicTableViewItem _data;
        
        public BasicTableCellDropdownFullWidth(Context context, BasicTableViewItem data, ViewGroup parent, BasicTableForm form)
            : base(context, data, parent)
        {
            _data = data;

            // The Contains check stops the entry from being added twice when a cell is built again
            // for the same item. The insert changes the caller's list and moves every other option
            // up by one index.
            if (data.Options != null && !data.Options.Contains("Selecteer een lijst"))
            {
                data.Options.Insert(0, "Selecteer een lijst");
            }

            LayoutInflater inflater = LayoutInflater.FromContext(context);
            var cellView = inflater.Inflate(Resource.Layout.HelperDropdownFullWidthCell, ParentView, false);
          
            _value = cellView.FindViewById<TextView>(Resource.Id.dropDownValue);
            _value.Text = data.Value;

            _button = cellView.FindViewById<ImageButton>(Resource.Id.dropDownImage);
            _button.Click += delegate
                {
                    // A null list is replaced by a new empty list stored on the item. The dialog
                    // then shows no entries, and later clicks reuse that list.
                    if (data.Options == null)
                    {
                        data.Options = new System.Collections.Generic.List<string>();
                    }
                    string[] options = data.Options.ToArray();
                    var builder = new AlertDialog.Builder(context);
                    builder.SetTitle(data.Name);
                    builder.SetItems(options, ItemSelected);
                    builder.Show();
                };

            SetBackground(cellView);
            AddView(cellView);
        }

        private void ItemSelected(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            var option = _data.Options[dialogClickEventArgs.Which];
            _data.Value = option;
            _value.Text = option;
            ((AlertDialog)sender).Dismiss();
        }

        /// <summary>
        /// Only the shown value changes, since this row has no label.
        /// </summary>
        public override void UpdateCell(BasicTableViewItem data)
        {
            _value.Text = data.Value;
        }
    }
}
