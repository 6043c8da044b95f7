/*
 * Shows an item's Value in a single read-only text row. Besides UpdateCell, the label follows the
 * item's Updated event, so it is refreshed whenever that item signals a change.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace SolmeVo.Helper.DataTable
{
    public class BasicTableCellLabelSingle : BasicTableCell
    {
        private readonly TextView _leftLabel;

        public BasicTableCellLabelSingle(Context context, BasicTableViewItem data, ViewGroup parent, BasicTableForm form)
            : base(context, data, parent)
        {
            LayoutInflater inflater = LayoutInflater.FromContext(context);
            var cellView = inflater.Inflate(Resource.Layout.HelperTextCell, ParentView, false);
            _leftLabel = cellView.FindViewById<TextView>(Resource.Id.titleCellLabel);
            _leftLabel.Text = data.Value;
            SetBackground(cellView);
            AddView(cellView);

            // The handler reads data.Value at the time of each Updated event, not the value held
            // when the cell was built.
            data.Updated += delegate { _leftLabel.Text = data.Value; };
        }

        public override void UpdateCell(BasicTableViewItem data)
        {
            _leftLabel.Text = data.Value;
        }
    }
}
