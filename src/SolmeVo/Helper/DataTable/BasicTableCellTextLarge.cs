/*
 * Builds a labelled text input row from the larger text layout, showing the item's name, its Value
 * and a light gray hint. Each edit is copied back into the item's Value as it happens.
 */
using Android.Content;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace SolmeVo.Helper.DataTable
{
    public class BasicTableCellTextLarge : BasicTableCell
    {
        private readonly TextView _label;
        private readonly EditText _edit;

        public BasicTableCellTextLarge(Context context, BasicTableViewItem data, ViewGroup parent, BasicTableForm form)
            : base(context, data, parent)
        {

            LayoutInflater inflater = LayoutInflater.FromContext(context);
            var cellView = inflater.Inflate(Resource.Layout.HelperTextLargeCell, ParentView, false);

            _label = cellView.FindViewById<TextView>(Resource.Id.editLargeLabel);
            _label.Text = data.Name;

            _edit = cellView.FindViewById<EditText>(Resource.Id.editLargeEdit);
            _edit.Text = data.Value;
            _edit.Hint = data.Hint;
            _edit.SetHintTextColor(Resources.GetColor(Resource.Color.light_gray));
            // Subscribed only after the field has been filled, so the initial value is not echoed
            // into the item. The sender is always _edit, so the cast holds.
            _edit.AfterTextChanged += delegate(object sender, AfterTextChangedEventArgs args)
                                          {
                                              data.Value = ((EditText)sender).Text;
                                          };
            SetBackground(cellView);
            AddView(cellView);
        }

        /// <summary>
        /// Only the texts are refreshed; no handler is moved or added.
        /// </summary>
        public override void UpdateCell(BasicTableViewItem data)
        {
            _label.Text = data.Name;
            _edit.Text = data.Value;
        }
    }
}
