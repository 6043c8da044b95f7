/*
 * Row that shows the item's name as a button, with an optional header label above it. A click
 * passes the item's name and value to the form's DataChanged event.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace SolmeVo.Helper.DataTable
{
    public class BasicTableCellUrlButton : BasicTableCell
    {
        private readonly Button _button;
        private readonly TextView _label;

        public BasicTableCellUrlButton(Context context, BasicTableViewItem data, ViewGroup parent,
                                       BasicTableForm form) : base(context, data, parent)
        {
            LayoutInflater inflater = LayoutInflater.FromContext(context);
            View v = inflater.Inflate(Resource.Layout.Activity_BasicTableCellUrlButton, ParentView, false);
            _button = v.FindViewById<Button>(Resource.Id.basicCellUrlButtonButton);
            _button.Text = data.Name;

            _label = v.FindViewById<TextView>(Resource.Id.basicCellUrlButtonLabel);
            // A null or empty header hides the label with Gone, so it takes no space. Any other
            // header makes it visible.
            if (!string.IsNullOrEmpty(data.Header))
            {
                _label.Text = data.Header;
                _label.Visibility = ViewStates.Visible;
            }
            else
            {
                _label.Visibility = ViewStates.Gone;
            }

            // Without a form the button gets no click handler and does nothing.
            if (form != null)
            {
                // The lambda reads data.Name and data.Value when it is clicked, so it always
                // passes the current values.
                _button.Click += (sender, args) => { form.CallDataChanged(sender, new DataChangedEventArgs(data.Name, data.Value)); };
            }

            SetBackground(v);
            AddView(v);
        }

        /// <summary>
        /// Only the name and header are refreshed here. The value is read live when the button is
        /// clicked.
        /// </summary>
        public override void UpdateCell(BasicTableViewItem data)
        {
            _button.Text = data.Name;
            if (!string.IsNullOrEmpty(data.Header))
            {
                _label.Text = data.Header;
                _label.Visibility = ViewStates.Visible;
            }
            else
            {
                _label.Visibility = ViewStates.Gone;
            }
        }
    }
}
