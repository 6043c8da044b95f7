/*
 * Collects an e-mail address on a one-group form and asks the service to mail the report for the
 * checklist and date range held in ActivityHelper. OnCreate builds the form and turns the right
 * top-bar button into a send button. HandleSendClick checks the address, attaches the completion
 * handler and starts the async call. HandleEmailReportChecksCompleted detaches itself, ends the
 * network call and either leaves the screen or reports the error, so each StartNetworkCall made
 * here is matched by one EndNetworkCall.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using Android.App;
using Android.OS;
using Android.Widget;
using SolmeVo.Helper;
using SolmeVo.Helper.DataTable;
using Android.Views;

namespace SolmeVo.Screens
{
    [Activity(Label = "E-mail rapport", Theme = "@style/customTheme")]
    public class EmailReportScreen : BaseActivity
    {
        /// <summary>
        /// Form rows: group 0 holds the read-only list name at index 0 and the editable address at
        /// index 1, which HandleSendClick reads back by position.
        /// </summary>
        private List<BasicTableViewItemGroup> _tableItems;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            this.CreateTableItems();

            this.Window.FindViewById<TextView>(Resource.Id.topbar_title).Text = this.Title;

            var btnLeft = this.Window.FindViewById<Button>(Resource.Id.btn_left);
            btnLeft.Visibility = ViewStates.Gone;

            var btnRight = this.Window.FindViewById<Button>(Resource.Id.btn_right);
            btnRight.Text = this.Resources.GetString(Resource.String.send);
            btnRight.Visibility = ViewStates.Visible;
            btnRight.Click += HandleSendClick;
        }

        private void HandleSendClick(object sender, EventArgs eventArgs)
        {
            // Index [0].Items[1] is the Text row added second in CreateTableItems, so reordering
            // those rows means changing this index too.
            var email = _tableItems[0].Items[1].Value;

            bool found = false;

            MailAddress mail;
            // MailAddress throws on a null, empty or malformed address, so found stays false and
            // the alert is shown instead of sending; a parsed address whose Address is empty is
            // rejected the same way.
            try
            {
                mail = new MailAddress(email);
                found = !String.IsNullOrEmpty(mail.Address);
            }
            catch (Exception ee)
            {
                LogHelper.LogError(ee);
            }

            if (!found)
            {
                ShowAlert(this.Resources.GetString(Resource.String.EmailNotFound));
                return;
            }

            var request = new MobileService.Interface.Check.EmailReportChecksRequest();
            request.CheckListId = AppContext.ActivityHelper.CheckList.Id;
            request.LocationId = AppContext.ActivityHelper.CheckList.LocationId;
            // GetValueOrDefault turns a missing start or end date into DateTime.MinValue instead
            // of throwing.
            request.StartDate = AppContext.ActivityHelper.StartDate.GetValueOrDefault();
            request.EndDate = AppContext.ActivityHelper.EndDate.GetValueOrDefault();
            request.ToAddress = email;

            // The handler is attached before the async call starts so the completion cannot be
            // missed, and it detaches itself when it runs, so repeated sends do not stack
            // handlers.
            AppContext.Config.Service.EmailReportChecksCompleted += HandleEmailReportChecksCompleted;
            AppContext.Config.StartNetworkCall();
            StartLoading(this.Resources.GetString(Resource.String.send));
            AppContext.Config.Service.EmailReportChecksAsync(request);
        }

        private void HandleEmailReportChecksCompleted(object sender, EmailReportChecksCompletedEventArgs e)
        {
            AppContext.Config.EndNetworkCall();
            DoneLoading();
            AppContext.Config.Service.EmailReportChecksCompleted -= HandleEmailReportChecksCompleted;
            // The outcome is handled on the UI thread: a transport error goes to HandleException,
            // a successful result leaves the screen through OnBackPressed, and a failed result
            // shows the server's message.
            RunOnUiThread(() =>
                              {
                                  if (e.Error != null)
                                  {
                                      AppContext.Config.HandleException(this, e.Error);
                                      return;
                                  }

                                  if (e.Result.Success)
                                  {
                                      OnBackPressed();
                                      return;
                                  }

                                  ShowAlert(e.Result.Message);
                              });
        }

        private void CreateTableItems()
        {
            _tableItems = new List<BasicTableViewItemGroup>();

            var group = new BasicTableViewItemGroup();

            group.Items.Add(new BasicTableViewItem()
                                {
                                    Name = this.Resources.GetString(Resource.String.list),
                                    Value = AppContext.ActivityHelper.CheckList.Name,
                                    Type = BasicTableViewItem.BasicTableCellType.LabelSingle
                                });

            // No Value is set, so the address row starts empty and gets its text from the user.
            group.Items.Add(new BasicTableViewItem() { Name = this.Resources.GetString(Resource.String.email), Type = BasicTableViewItem.BasicTableCellType.Text});

            _tableItems.Add(group);

            var scroller = new ScrollView(this);
            var tableForm = new BasicTableForm(this, _tableItems, scroller);
            scroller.AddView(tableForm.GetView());

            SetLayout(scroller);
        }
    }
}
