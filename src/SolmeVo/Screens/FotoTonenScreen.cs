/*
 * Shows a photo held as bytes in ActivityHelper.Foto and offers a remove button when
 * ActivityHelper.FotoDeleteable is set. Removing sends an async delete for the current check's
 * photo, deletes the local photo through AlriZoContext and closes the screen at once. The static
 * completion handler only detaches itself and ends the network call that the click started.
 */
using Android.App;
using Android.OS;
using Android.Graphics;
using Android.Widget;
using SolmeVo.AppContext;
using Android.Views;
using MobileService.Interface.Check;

namespace SolmeVo.Screens
{
    /// <summary>
    /// NoHistory keeps this screen off the back stack once the user leaves it.
    /// </summary>
    [Activity(Label = "Foto", Theme = "@style/customTheme", LaunchMode = Android.Content.PM.LaunchMode.SingleInstance, NoHistory = true )]
    public class FotoTonenScreen : BaseActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            PopulateScreen();

            this.Window.FindViewById<TextView>(Resource.Id.topbar_title).Text = this.Title;

            var btnLeft = this.Window.FindViewById<Button>(Resource.Id.btn_left);
            btnLeft.Visibility = ViewStates.Gone;

            var btn_right = this.Window.FindViewById<Button>(Resource.Id.btn_right);
            btn_right.Text = this.Resources.GetString(Resource.String.removePhoto);
            // The caller decides whether removal is allowed; RapportageTaakScreen sets
            // FotoDeleteable to false, so photos opened from a report can only be viewed.
            btn_right.Visibility = ActivityHelper.FotoDeleteable ? ViewStates.Visible : ViewStates.Gone;
            btn_right.Click += verwijder_button_Click;
        }


        private void PopulateScreen()
        {
            SetLayout(Resource.Layout.FotoTonenScreen);
            var imageView = FindViewById<ImageView>(Resource.Id.foto);
            // The whole byte array is decoded, since offset 0 with Length covers every byte.
            var bmp = BitmapFactory.DecodeByteArray(ActivityHelper.Foto, 0, ActivityHelper.Foto.Length);
            imageView.SetImageBitmap(bmp);
        }

        /// <summary>
        /// The completion only ends the network call, and the local photo is removed right away,
        /// so a server failure is not shown here.
        /// </summary>
        private void verwijder_button_Click(object sender, System.EventArgs e)
        {
            AppContext.Config.StartNetworkCall();
            Config.Service.DeleteCheckImageCompleted += Service_DeleteCheckImageCompleted;
            Config.Service.DeleteCheckImageAsync(new DeleteCheckImageRequest
                                                     {
                                                         CheckId = ActivityHelper.Check.Id,
                                                         DocumentId = ActivityHelper.Check.FotoDocumentId,
                                                         LocationId = ActivityHelper.Check.LocationId
                                                     });
            AlriZoContext.Instance.DeletePhoto();

            OnBackPressed();
        }

        /// <summary>
        /// Static and using no screen state, so it can run after this screen has already closed and
        /// still detach itself and end the network call.
        /// </summary>
        private static void Service_DeleteCheckImageCompleted(object sender, DeleteCheckImageCompletedEventArgs e)
        {
            Config.Service.DeleteCheckImageCompleted -= Service_DeleteCheckImageCompleted;
            Config.EndNetworkCall();
        }
	}
}
