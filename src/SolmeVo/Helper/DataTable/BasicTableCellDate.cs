/*
 * Builds a form row for a date item: a label, the date as text, and a button that opens the
 * Android date picker. A picked date is written back into the current item and shown at once.
 * UpdateCell rebinds the row to another item, and later picks then go to that item.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace SolmeVo.Helper.DataTable
{
    public class BasicTableCellDate : BasicTableCell
    {
        private readonly TextView _label;
        private readonly TextView _value;
        /// <summary>
        /// Not readonly because UpdateCell swaps in a new item. The click handler and DateSet read
        /// this field, so they act on the latest item and not on the one given to the constructor.
        /// </summary>
        private BasicTableViewItem _data;

        public BasicTableCellDate(Context context, BasicTableViewItem data, ViewGroup parent, BasicTableForm form)
            : base(context, data, parent)
        {
            _data = data;

            LayoutInflater inflater = LayoutInflater.FromContext(context);
            var cellView = inflater.Inflate(Resource.Layout.HelperDateCell, ParentView, false);

            _label = cellView.FindViewById<TextView>(Resource.Id.dateLabel);
            _label.Text = data.Name;

            _value = cellView.FindViewById<TextView>(Resource.Id.dateValue);
            // A null date shows as today, as in UpdateCell and the picker.
            _value.Text = data.Date.GetValueOrDefault(DateTime.Now).ToString("dd-MM-yyyy");

            ImageButton button = cellView.FindViewById<ImageButton>(Resource.Id.dateButton);
            button.Click += delegate
                               {
                                   DateTime currentDate = _data.Date.GetValueOrDefault(DateTime.Now);
                                   // DatePickerDialog counts months from zero, so month 3 from
                                   // DateTime is passed as 2. The year and day pass unchanged.
                                   var dialog = new DatePickerDialog(context, DateSet,
                                                               currentDate.Year,
                                                               currentDate.Month - 1, currentDate.Day);
                                   dialog.Show();
                               };
            SetBackground(cellView);
            AddView(cellView);
        }

        /// <summary>
        /// The picker calls this with the chosen date. The date is stored on the item so it
        /// outlasts the dialog, and the text is refreshed in the same day-month-year format.
        /// </summary>
        private void DateSet(object sender, DatePickerDialog.DateSetEventArgs dateSetEventArgs)
        {
            _data.Date = dateSetEventArgs.Date;
            _value.Text = dateSetEventArgs.Date.ToString("dd-MM-yyyy");
        }

        public override void UpdateCell(BasicTableViewItem data)
        {
            _data = data;
            _label.Text = data.Name;
            _value.Text = data.Date.GetValueOrDefault(DateTime.Now).ToString("dd-MM-yyyy");
        }
    }
}
