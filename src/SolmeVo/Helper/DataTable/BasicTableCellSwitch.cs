/*
 * Builds a checkbox row for a true/false item. A user change is written to the item's Bool and
 * reported to the form through CallDataChanged, with the item's name and the new state. An Updated
 * event from the item sets the box without reporting back.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace SolmeVo.Helper.DataTable
{
    public class BasicTableCellSwitch : BasicTableCell
    {
        private readonly TextView _label;
        private readonly CheckBox _checkbox;
        private BasicTableViewItem _data;
        private BasicTableForm _form;

        public BasicTableCellSwitch(Context context, BasicTableViewItem data, ViewGroup parent, BasicTableForm form)
            : base(context, data, parent)
        {
            _data = data;
            _form = form;
            LayoutInflater inflater = LayoutInflater.FromContext(context);
            var cellView = inflater.Inflate(Resource.Layout.HelperSwitch, ParentView, false);

            _label = cellView.FindViewById<TextView>(Resource.Id.switchText);
            _label.Text = data.Name;

            _checkbox = cellView.FindViewById<CheckBox>(Resource.Id.switchValue);
            // A null Bool shows as unchecked.
            _checkbox.Checked = data.Bool.GetValueOrDefault();
            _checkbox.CheckedChange += CheckboxOnCheckedChange;

            // The handler is detached while Checked is set and then attached again. A change that
            // came from the item is therefore not written back to it or passed to the form as a
            // user edit.
            data.Updated += delegate
                {
                    _checkbox.CheckedChange -= CheckboxOnCheckedChange;
                    _checkbox.Checked = data.Bool.GetValueOrDefault();
                    _checkbox.CheckedChange += CheckboxOnCheckedChange;
                };

            SetBackground(cellView);
            AddView(cellView);
        }

        /// <summary>
        /// The new state is stored on the item before the form is notified, so a form listener that
        /// reads the item sees the updated value.
        /// </summary>
        private void CheckboxOnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs checkedChangeEventArgs)
        {
            _data.Bool = _checkbox.Checked;
            _form.CallDataChanged(sender, new DataChangedEventArgs(_data.Name, _checkbox.Checked));
        }

        public override void UpdateCell(BasicTableViewItem data)
        {
            _label.Text = data.Name;
            _checkbox.Checked = data.Bool.GetValueOrDefault();
        }
    }
}
