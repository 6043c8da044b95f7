/*
 * Row that shows an item's name on the left and its value on the right.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace SolmeVo.Helper.DataTable
{
	public class BasicTableCellLabel : BasicTableCell
	{
        private readonly TextView _leftLabel;
        private readonly TextView _rightLabel;

        public BasicTableCellLabel(Context context, BasicTableViewItem data, ViewGroup parent, BasicTableForm form) : base(context, data, parent)
		{
			LayoutInflater inflater = LayoutInflater.FromContext(context);
            // The parent is passed only so the layout params are resolved. attachToRoot is false
            // because the view is added to this cell below.
            View v = inflater.Inflate(Resource.Layout.Activity_BasicTableCellLabel, ParentView, false);

            _leftLabel = v.FindViewById<TextView>(Resource.Id.basicCellLabelLeft);
            _leftLabel.Text = data.Name;

            _rightLabel = v.FindViewById<TextView>(Resource.Id.basicCellLabelRight);
            _rightLabel.Text = data.Value;

            SetBackground(v);

            AddView(v);

            // Any setter on the item raises Updated, but only Value is copied back here, so a
            // changed Name shows only after UpdateCell.
            data.Updated += () => { _rightLabel.Text = data.Value; };
		}

        public override void UpdateCell(BasicTableViewItem data)
        {
            _leftLabel.Text = data.Name;
            _rightLabel.Text = data.Value;
        }
	}
}
