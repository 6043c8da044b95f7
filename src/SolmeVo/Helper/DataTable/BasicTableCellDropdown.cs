/*
 * Builds a form row that shows an item's name and current value, with a button that lists the
 * item's options in a dialog. Picking an option stores that string as the item's value, updates
 * the shown text and closes the dialog.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace SolmeVo.Helper.DataTable
{
    public class BasicTableCellDropdown : BasicTableCell
    {
        private readonly TextView _label;
        private readonly TextView _value;
        private readonly ImageButton _button;
        private readonly BasicTableViewItem _data;
        
        public BasicTableCellDropdown(Context context, BasicTableViewItem data, ViewGroup parent, BasicTableForm form)
            : base(context, data, parent)
        {
            _data = data;

            LayoutInflater inflater = LayoutInflater.FromContext(context);
            var cellView = inflater.Inflate(Resource.Layout.HelperDropdownCell, ParentView, false);
          
            _label = cellView.FindViewById<TextView>(Resource.Id.dropDownLabel);
            _label.Text = data.Name;

            _value = cellView.FindViewById<TextView>(Resource.Id.dropDownValue);
            _value.Text = data.Value;

            _button = cellView.FindViewById<ImageButton>(Resource.Id.dropDownImage);
            _button.Click += delegate
                {
                    // A null option list becomes an empty array, so the dialog opens with no
                    // entries instead of failing.
                    string[] options = (data.Options ?? new System.Collections.Generic.List<string>()).ToArray();
                    var builder = new AlertDialog.Builder(context);
                    builder.SetTitle(data.Name);
                    builder.SetItems(options, ItemSelected);
                    builder.Show();
                };

            SetBackground(cellView);
            AddView(cellView);
        }

        /// <summary>
        /// Which is an index into the array built from Options. It points at the same string only
        /// while the list is not changed during the dialog.
        /// </summary>
        private void ItemSelected(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            var option = _data.Options[dialogClickEventArgs.Which];
            _data.Value = option;
            _value.Text = option;
            ((AlertDialog)sender).Dismiss();
        }

        /// <summary>
        /// Refreshes only the two texts. _data is readonly and keeps the item given to the
        /// constructor.
        /// </summary>
        public override void UpdateCell(BasicTableViewItem data)
        {
            _label.Text = data.Name;
            _value.Text = data.Value;
        }
    }
}
