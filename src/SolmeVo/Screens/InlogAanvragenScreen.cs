/*
 * Shows a form for requesting a login and sends the entered data to a mobile service.
 * CreateTableItems builds one group of twelve cells and the screen layout. The form's DataChanged
 * event is filtered down to the request button, which triggers validation and an asynchronous
 * service call. The completion handler ends the loading state and shows the result, and on success
 * returns to LoginScreen. HandleAanvragenTouch and Validate read cell values by fixed position in
 * _tableItems, so the item order in CreateTableItems must stay in step with those indexes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace SolmeVo.Screens
{
    /// <summary>
    /// NoHistory keeps this activity off the back stack once the user leaves it, so returning from
    /// LoginScreen never comes back to a filled-in form.
    /// </summary>
    [Activity(Label = "Inlog aanvragen", Theme = "@style/customTheme", NoHistory = true)]
    public class InlogAanvragenScreen : BaseActivity
    {

        /// <summary>
        /// Holds the single group whose Items are read by index later: 0–7 are the text fields, 8
        /// the sector dropdown, 9 the company type, 10 the newsletter switch and 11 the request
        /// button.
        /// </summary>
        private List<Helper.DataTable.BasicTableViewItemGroup> _tableItems;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Must run before the top-bar lookups below, because CreateTableItems calls SetLayout
            // and those views only exist after the layout is set.
            CreateTableItems();

            //Title textview
            Window.FindViewById<TextView>(Resource.Id.topbar_title).Text = Title;

            //Add FirstButton
            Button rightButton = Window.FindViewById<Button>(Resource.Id.btn_right);
            // Both top-bar buttons are hidden, so leaving the screen goes through OnBackPressed.
            rightButton.Visibility = ViewStates.Gone;

            //Add Secondbutton
            Button leftButton = Window.FindViewById<Button>(Resource.Id.btn_left);
            leftButton.Text = Resources.GetString(Resource.String.TerugButtonText);
            leftButton.Visibility = ViewStates.Gone;
        }

        private void CreateTableItems()
        {
            // A new list is created on each call, so the indexes read later always refer to this
            // freshly built group.
            _tableItems = new List<Helper.DataTable.BasicTableViewItemGroup>();

            var group = new Helper.DataTable.BasicTableViewItemGroup();
            group.Items.Add(new Helper.DataTable.BasicTableViewItem
            {
                Name = Resources.GetString(Resource.String.BedrijfsnaamText),
                Type = Helper.DataTable.BasicTableViewItem.BasicTableCellType.Text,
            });
            group.Items.Add(new Helper.DataTable.BasicTableViewItem
            {
                Name = Resources.GetString(Resource.String.ContactpersoonText),
                Type = Helper.DataTable.BasicTableViewItem.BasicTableCellType.Text,
            });
            group.Items.Add(new Helper.DataTable.BasicTableViewItem
            {
                Name = Resources.GetString(Resource.String.StraatText),
                Type = Helper.DataTable.BasicTableViewItem.BasicTableCellType.Text,
            });
            group.Items.Add(new Helper.DataTable.BasicTableViewItem
            {
                Name = Resources.GetString(Resource.String.HuisnummerText),
                Type = Helper.DataTable.BasicTableViewItem.BasicTableCellType.Text,
            });
            group.Items.Add(new Helper.DataTable.BasicTableViewItem
            {
                Name = Resources.GetString(Resource.String.PostcodeText),
                Type = Helper.DataTable.BasicTableViewItem.BasicTableCellType.Text,
            });
            group.Items.Add(new Helper.DataTable.BasicTableViewItem
            {
                Name = Resources.GetString(Resource.String.PlaatsText),
                Type = Helper.DataTable.BasicTableViewItem.BasicTableCellType.Text,
            });
            group.Items.Add(new Helper.DataTable.BasicTableViewItem
            {
                Name = Resources.GetString(Resource.String.TelefoonnummerText),
                Type = Helper.DataTable.BasicTableViewItem.BasicTableCellType.Text,
            });
            group.Items.Add(new Helper.DataTable.BasicTableViewItem
            {
                Name = Resources.GetString(Resource.String.EmailAdresText),
                Type = Helper.DataTable.BasicTableViewItem.BasicTableCellType.Text,
            });
            // The dropdown starts on the second option, so an untouched form sends whatever that
            // string maps to in HandleAanvragenTouch.
            group.Items.Add(new Helper.DataTable.BasicTableViewItem
            {
                Name = Resources.GetString(Resource.String.SectorText),
                Type = Helper.DataTable.BasicTableViewItem.BasicTableCellType.Dropdown,
                Options = new List<string> 
                { 
                    Resources.GetString(Resource.String.SectorV1Text),
                    Resources.GetString(Resource.String.SectorV2Text)
                },
                Value = Resources.GetString(Resource.String.SectorV2Text),
            });
            group.Items.Add(new Helper.DataTable.BasicTableViewItem
            {
                Name = Resources.GetString(Resource.String.BedrijfstypeText),
                Type = Helper.DataTable.BasicTableViewItem.BasicTableCellType.Text,
            });
            // The switch starts switched on; HandleAanvragenTouch reads it through Bool rather
            // than Value.
            group.Items.Add(new Helper.DataTable.BasicTableViewItem
            {
                Name = Resources.GetString(Resource.String.NieuwsbriefAbonnementText),
                Type = Helper.DataTable.BasicTableViewItem.BasicTableCellType.Switch,
                Bool = true
            });
            // This cell's localized name is also the key SourceOnDataChanged matches on, so
            // renaming the string resource changes both sides together.
            group.Items.Add(new Helper.DataTable.BasicTableViewItem
            {
                Name = Resources.GetString(Resource.String.InlogAanvragenText),
                Type = Helper.DataTable.BasicTableViewItem.BasicTableCellType.UrlButton,
            });
            // Only one group is added, which is why every later read uses _tableItems[0].
            _tableItems.Add(group);

            SetLayout(Resource.Layout.BasicTableScreen);

            var ContentView = FindViewById<ScrollView>(Resource.Id.BasicTableView);

            //TableView genereren
            var TableForm = new Helper.DataTable.BasicTableForm(this, _tableItems, ContentView);
            // The form's view is added to the scroll view from the layout; the form itself is kept
            // alive only through the DataChanged subscription.
            ContentView.AddView(TableForm.GetView());
            //Handle data change events
            TableForm.DataChanged += SourceOnDataChanged;
        }

        /// <summary>
        /// Receives change events from every cell and acts only when the name equals the request
        /// button's localized text.
        /// </summary>
        private void SourceOnDataChanged(object sender, Helper.DataTable.DataChangedEventArgs e)
        {
            //Inlog aanvragen handeling
            if (e.Name == Resources.GetString(Resource.String.InlogAanvragenText))
            {
                HandleAanvragenTouch();
            }
        }

        /// <summary>
        /// Inlog aanvragen handeling
        /// </summary>
        private void HandleAanvragenTouch()
        {
            //Validate

            if (!Validate())
                return;

            // Indexes must match the order in CreateTableItems; moving a cell there without
            // updating these reads sends values in the wrong fields.
            var bedrijfsnaam = _tableItems[0].Items[0].Value;
            var contactpersoon = _tableItems[0].Items[1].Value;
            var straat = _tableItems[0].Items[2].Value;
            var huisnummer = _tableItems[0].Items[3].Value;
            var postcode = _tableItems[0].Items[4].Value;
            var plaats = _tableItems[0].Items[5].Value;
            var telefoonnummer = _tableItems[0].Items[6].Value;
            var email = _tableItems[0].Items[7].Value;
            var sector = _tableItems[0].Items[8].Value;
            var bedrijfstype = _tableItems[0].Items[9].Value;
            // A null switch value counts as not subscribed.
            var nieuwsbrief = _tableItems[0].Items[10].Bool ?? false;

            // The sector string is compared against InlogAanvragenSectorText: an exact match gives
            // Sector2, and any other value, including null, gives Sector1.
            var dataObject = new MobileService.Interface.Authentication.InlogAanvragenRequest
            {
                Bedrijfsnaam = bedrijfsnaam,
                Contactpersoon = contactpersoon,
                Straat = straat,
                Huisnummer = huisnummer,
                Postcode = postcode,
                Plaats = plaats,
                Telefoonnummer = telefoonnummer,
                EmailAdres = email,
                Sector = (sector == Resources.GetString(Resource.String.InlogAanvragenSectorText)) ? MobileService.Interface.Authentication.InlogAanvragenRequest.SectorType.Sector2 : MobileService.Interface.Authentication.InlogAanvragenRequest.SectorType.Sector1,
                TypeBedrijf = bedrijfstype,
                Nieuwsbrief = nieuwsbrief
            };

            // The handler is attached before the async call starts so the completion cannot be
            // missed; it removes itself when it runs.
            AppContext.Config.Service.InlogAanvragenCompleted += ServiceOnInlogAanvragenCompleted;
            // StartNetworkCall here is paired with EndNetworkCall in the completion handler.
            AppContext.Config.StartNetworkCall();
            StartLoading(Resources.GetString(Resource.String.InlogAanvragenLoadingText));
            AppContext.Config.Service.InlogAanvragenAsync(dataObject);
        }

        /// <summary>
        /// Runs once per request, then unsubscribes; any further request attaches it again.
        /// </summary>
        private void ServiceOnInlogAanvragenCompleted(object sender, InlogAanvragenCompletedEventArgs e)
        {
            AppContext.Config.Service.InlogAanvragenCompleted -= ServiceOnInlogAanvragenCompleted;

            // The completion can arrive off the UI thread, so all view work, including ending the
            // loading state, is moved onto it.
            this.RunOnUiThread(() =>
            {
                AppContext.Config.EndNetworkCall();
                DoneLoading();

                //Maak messagebox aan
                if (e.Error != null)
                {
                    // Error is checked first because e.Result is only read when no error was
                    // reported.
                    AppContext.Config.HandleException(this, e.Error);
                }
                else if (e.Result.Success)
                {
                    // On success the navigation is deferred into the alert's action, so the user
                    // sees the message before LoginScreen opens.
                    Action act = () =>
                    {
                        Intent view_int = new Intent(this, typeof(LoginScreen));
                        // ClearTop drops any activities above an existing LoginScreen instance
                        // instead of stacking a new screen on top.
                        view_int.SetFlags(ActivityFlags.ClearTop);
                        StartActivity(view_int);
                    };

                    ShowAlert(e.Result.Message, act);
                }
                else
                {
                    ShowAlert(e.Result.Message, null);
                }
            });
        }

        /// <summary>
        /// Collects every missing required field into one message rather than stopping at the
        /// first, and returns false after showing at most one alert. Sector, company type and
        /// newsletter are not checked.
        /// </summary>
        private bool Validate()
        {
            {
                var bedrijfsnaam = _tableItems[0].Items[0].Value;
                var contactpersoon = _tableItems[0].Items[1].Value;
                var straat = _tableItems[0].Items[2].Value;
                var huisnummer = _tableItems[0].Items[3].Value;
                var postcode = _tableItems[0].Items[4].Value;
                var plaats = _tableItems[0].Items[5].Value;
                var telefoonnummer = _tableItems[0].Items[6].Value;
                var email = _tableItems[0].Items[7].Value;

                // The message starts with the general missing-fields text and each empty field
                // appends its own text; for example, empty street and email give general + street
                // + email text.
                var message = Resources.GetString(Resource.String.MissingFieldsText);
                var IsValid = true;

                if (String.IsNullOrWhiteSpace(bedrijfsnaam))
                {
                    message += Resources.GetString(Resource.String.MissingBedrijfsnaamText);
                    IsValid = false;
                }
                if (String.IsNullOrWhiteSpace(contactpersoon))
                {
                    message += Resources.GetString(Resource.String.MissingContactpersoonText);
                    IsValid = false;
                }
                if (String.IsNullOrWhiteSpace(straat))
                {
                    message += Resources.GetString(Resource.String.MissingStraatText);
                    IsValid = false;
                }
                if (String.IsNullOrWhiteSpace(huisnummer))
                {
                    message += Resources.GetString(Resource.String.MissingHuisnummerText);
                    IsValid = false;
                }
                if (String.IsNullOrWhiteSpace(postcode))
                {
                    message += Resources.GetString(Resource.String.MissingPostcodeText);
                    IsValid = false;
                }
                if (String.IsNullOrWhiteSpace(plaats))
                {
                    message += Resources.GetString(Resource.String.MissingPlaatsText);
                    IsValid = false;
                }
                if (String.IsNullOrWhiteSpace(telefoonnummer))
                {
                    message += Resources.GetString(Resource.String.MissingTelefoonnummerText);
                    IsValid = false;
                }
                if (String.IsNullOrWhiteSpace(email))
                {
                    message += Resources.GetString(Resource.String.MissingEmailAdresText);
                    IsValid = false;
                }

                // The email format is only checked once all required fields are filled, so the
                // user never gets two alerts in one press.
                if (IsValid)
                {
                    try
                    {
                        // The MailAddress constructor throws when the address cannot be parsed;
                        // any exception is treated as an invalid format.
                        var address = new System.Net.Mail.MailAddress(email);
                        Console.WriteLine("Mail adres: {0}", address.Address);
                    }
                    catch
                    {
                        ShowAlert(Resources.GetString(Resource.String.InvalidEmailFormatMessageText), null);
                        IsValid = false;
                    }
                }
                else
                {
                    // Trailing whitespace and commas are stripped from the combined text before it
                    // is shown.
                    message = message.Trim().TrimEnd(',');
                    ShowAlert(message, null);
                }

                return IsValid;
            }
        }

        /// <summary>
        /// Replaces the default back behaviour: base is not called, and LoginScreen is started with
        /// ClearTop instead. Because of NoHistory, this screen is not kept on the stack.
        /// </summary>
        public override void OnBackPressed()
        {
            Intent view_int = new Intent(this, typeof(LoginScreen));
            view_int.AddFlags(ActivityFlags.ClearTop);
            StartActivity(view_int);
        }
    }
}
