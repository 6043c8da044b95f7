/*
 * Shows one report check, taken from ActivityHelper.ReportCheck, as a read-only two-group form
 * with a button that goes home. When the check has a photo, a photo row is added; tapping it
 * raises the form's DataChanged event with that row's name, which starts an async GetCheckImage
 * call. The completion handler ends the network call and, when there is image data, opens
 * FotoTonenScreen; otherwise it alerts. ActivityHelper carries the check into this screen and the
 * photo bytes on to the next.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using SolmeVo.AppContext;
using SolmeVo.Helper.DataTable;
using Android.Views;
using MobileService.Interface.Check;

namespace SolmeVo.Screens
{
    [Activity(Label = "Rapportage taak", Theme = "@style/customTheme")]
    public class RapportageTaakScreen : BaseActivity
    {
        private List<BasicTableViewItemGroup> _tableItems;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            CreateTableItems();

            this.Window.FindViewById<TextView>(Resource.Id.topbar_title).Text = this.Title;

            var btnLeft = this.Window.FindViewById<Button>(Resource.Id.btn_left);
            btnLeft.Visibility = ViewStates.Gone;

            var btn_Home = this.Window.FindViewById<Button>(Resource.Id.btn_right);
            btn_Home.Text = this.Resources.GetString(Resource.String.goToHome);
            btn_Home.Visibility = ViewStates.Visible;
            btn_Home.Click += delegate { GoHome(); };
        }

        #region Tabelitems

        private void CreateTableItems()
        {
            _tableItems = new List<BasicTableViewItemGroup>();

            // A null input date is shown as "-" and a set one as its short date string.
            var inputDate =  ActivityHelper.ReportCheck.InputDate != null ? ActivityHelper.ReportCheck.InputDate.Value.ToShortDateString() : "-";

            // The first group holds the description, last check date, input date and user name;
            // the second holds answer, remarks, document, the optional photo row and action.
            var group = new BasicTableViewItemGroup
            {
                Name = this.Resources.GetString(Resource.String.CollapseInterval)
            };
            group.Items.Add(new BasicTableViewItem
            {
                Name = this.Resources.GetString(Resource.String.ReportDescription),
                Value = ActivityHelper.ReportCheck.Description
            });
            group.Items.Add(new BasicTableViewItem
            {
                Name = this.Resources.GetString(Resource.String.LastCheck),
                Value = ActivityHelper.ReportCheck.EndInterval.GetValueOrDefault().ToShortDateString()
            });
            group.Items.Add(new BasicTableViewItem
                                        {
                                            Name = this.Resources.GetString(Resource.String.TimeSpend),
                                            Value = inputDate
                                        });
            group.Items.Add(new BasicTableViewItem
                                        {
                                            Name = this.Resources.GetString(Resource.String.UserName),
                                            Value = ActivityHelper.ReportCheck.NickName
                                        });
            _tableItems.Add(group);

            // The answer has three states: null gives an empty string, true the Yes resource and
            // false the No resource.
            var value = ActivityHelper.ReportCheck.BooleanValue != null ? ( ActivityHelper.ReportCheck.BooleanValue.Value ? this.Resources.GetString(Resource.String.Yes) : this.Resources.GetString(Resource.String.No)) : string.Empty;
            group = new BasicTableViewItemGroup
                                {
                                    Name = String.Empty
                                };
            group.Items.Add(new BasicTableViewItem
            {
                Name = this.Resources.GetString(Resource.String.Answer),
                Value = value
            });
            group.Items.Add(new BasicTableViewItem
            {
                Name = this.Resources.GetString(Resource.String.Remarks),
                Value = ActivityHelper.ReportCheck.Xcomment
            });
            group.Items.Add(new BasicTableViewItem
            {
                Name = this.Resources.GetString(Resource.String.graphic),
                Value = ActivityHelper.ReportCheck.Document
            });
            
            // The photo row exists only when FotoIngevoegd is set, so SourceOnDataChanged can
            // start a fetch only for checks that have a photo.
            if (ActivityHelper.ReportCheck.FotoIngevoegd)
            {
                // The UrlButton row has no Value; a tap on it reaches this screen through the
                // form's DataChanged event.
                group.Items.Add(new BasicTableViewItem
                                            {
                                                Name = this.Resources.GetString(Resource.String.Foto),
                                                Type = BasicTableViewItem.BasicTableCellType.UrlButton
                                            });
            }
            group.Items.Add(new BasicTableViewItem
            {
                Name = this.Resources.GetString(Resource.String.Action),
                Value = ActivityHelper.ReportCheck.Action
            });
          
            _tableItems.Add(group);

            var scroller = new ScrollView(this);
            var tableForm = new BasicTableForm(this, _tableItems, scroller);
            scroller.AddView(tableForm.GetView());

            SetLayout(scroller);

            // Subscribed after the form is built; the handler reacts only to the photo row.
            tableForm.DataChanged += SourceOnDataChanged;
        }

        private void SourceOnDataChanged(object sender, Helper.DataTable.DataChangedEventArgs e)
        {
            // Rows are matched by display name: the event name is compared with the same Foto
            // resource string used as the photo row's Name, so events from other rows are ignored.
            if(e.Name == Resources.GetString(Resource.String.Foto))
            {
                AppContext.Config.StartNetworkCall();
                StartLoading(Resources.GetString(Resource.String.RetrieveingFotosMessage));
                // The handler is attached before the request is sent and detaches itself when it
                // runs, so each tap gets one completion.
                AppContext.Config.Service.GetCheckImageCompleted += HandleGetCheckImageCompleted;
                AppContext.Config.Service.GetCheckImageAsync(
                    new GetCheckImageRequest
                        {
                            DocumentId = AppContext.ActivityHelper.ReportCheck.FotoDocumentId,
                            CheckId = AppContext.ActivityHelper.ReportCheck.Id,
                            LocationId = AppContext.ActivityHelper.ReportCheck.LocationId
                        });
            }
        }

        private void HandleGetCheckImageCompleted(object sender, GetCheckImageCompletedEventArgs e)
        {
            AppContext.Config.Service.GetCheckImageCompleted -= HandleGetCheckImageCompleted;
            // On the UI thread: an error goes to HandleException, non-null ImageData opens the
            // photo screen, and null ImageData shows the CheckHasNoPhoto alert.
            RunOnUiThread(() =>
                              {
                                  AppContext.Config.EndNetworkCall();
                                  DoneLoading();
                                  if(e.Error != null)
                                  {
                                      AppContext.Config.HandleException(this, e.Error);
                                      return;
                                  }

                                  if(e.Result.ImageData != null)
                                  {
                                      ShowFoto(e.Result.ImageData);
                                      return;
                                  }

                                  ShowAlert(Resources.GetString(Resource.String.CheckHasNoPhoto));
                              });
        }

        private void ShowFoto(byte[] data)
        {
            // The bytes are passed through ActivityHelper because FotoTonenScreen reads its photo
            // from ActivityHelper.Foto.
            AppContext.ActivityHelper.Foto = data;
            // Setting FotoDeleteable to false hides the remove button in FotoTonenScreen, so a
            // report photo can only be viewed there.
            AppContext.ActivityHelper.FotoDeleteable = false;
            var intent = new Intent(this, typeof(FotoTonenScreen));
            StartActivity(intent);
        }

        #endregion
    }
}
