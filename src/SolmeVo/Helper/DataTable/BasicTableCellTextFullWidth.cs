/*
 * Builds a full-width text input without a label, bound to an item's Value. Every edit is copied
 * straight back into the item. The item can ask for a masked password field and a maximum length.
 */
using Android.Content;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace SolmeVo.Helper.DataTable
{
    public class BasicTableCellTextFullWidth : BasicTableCell
    {
        private readonly EditText _edit;

        public BasicTableCellTextFullWidth(Context context, BasicTableViewItem data, ViewGroup parent, BasicTableForm form)
            : base(context, data, parent)
        {
            LayoutInflater inflater = LayoutInflater.FromContext(context);
            var cellView = inflater.Inflate(Resource.Layout.HelperTextFullWidthCell, ParentView, false);

            _edit = cellView.FindViewById<EditText>(Resource.Id.editSmallEdit);
            _edit.Text = data.Value;
            _edit.Hint = data.Hint;
            _edit.SetHintTextColor(Resources.GetColor(Resource.Color.light_gray));
            // Attached after the initial Text is set, so filling the field from the item does not
            // write back into it.
            _edit.AfterTextChanged += delegate(object sender, AfterTextChangedEventArgs args) { data.Value = ((EditText)sender).Text; };
            
            // IsPassword is nullable. Only true masks the input; null and false keep plain text.
            if (data.IsPassword == true)
            {
                _edit.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword;
            }
            if (data.MaxLength != null)
            {
                // SetFilters replaces the field's filter list with this single length filter,
                // which caps typed input at MaxLength characters.
                _edit.SetFilters(new IInputFilter[] { new InputFilterLengthFilter((int)data.MaxLength) });
            }

            SetBackground(cellView);
            AddView(cellView);
        }

        public override void UpdateCell(BasicTableViewItem data)
        {
            _edit.Text = data.Value;
        }
    }
}
