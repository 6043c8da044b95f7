/*
 * Row with a label and an editable text field that writes every edit back into the item's Value.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.InputMethodServices;
using Android.Views.InputMethods;
using Object = Java.Lang.Object;

namespace SolmeVo.Helper.DataTable
{
	public class BasicTableCellText : BasicTableCell
	{
        private readonly TextView _label;
        private readonly EditText _edit;

        public BasicTableCellText(Context context, BasicTableViewItem data, ViewGroup parent, BasicTableForm form) : base(context, data, parent)
		{
			LayoutInflater inflater = LayoutInflater.FromContext(context);
            View v = inflater.Inflate(Resource.Layout.Activity_BasicTableCellText, ParentView, false);

            _label = v.FindViewById<TextView>(Resource.Id.basicCellTextLabel);
            _label.Text = data.Name;

            _edit = v.FindViewById<EditText>(Resource.Id.basicCellTextEdit);
            _edit.Text = data.Value;
			_edit.Hint = data.Hint;
			_edit.SetHintTextColor(Resources.GetColor(Resource.Color.theme_grey));
			if (data.IsPassword)
			{
				// The password input type shows the typed text masked.
				_edit.InputType = InputTypes.TextVariationPassword | InputTypes.ClassText;
			}
            // Writing back to data.Value raises the item's Updated event. This runs after each
            // change, not only when focus leaves the field.
            _edit.AfterTextChanged += (sender, args) => { data.Value = _edit.Text; };
            _edit.FocusChange += (sender, args) =>
            {
            };
            SetBackground(v);

            AddView(v);
		}

        /// <summary>
        /// Setting _edit.Text triggers AfterTextChanged, which writes the same text back into
        /// data.Value and raises Updated again.
        /// </summary>
        public override void UpdateCell(BasicTableViewItem data)
        {
            _label.Text = data.Name;
            _edit.Text = data.Value;
        }
	}
}
