/*
 * Base class for the screens. On create the activity becomes Config.Context and gets its own
 * progress dialog. On resume it becomes AlriZoContext's CurrentActivity and sets the thread
 * culture to nl-NL. It also offers alert dialogs, a loading dialog, layout setup with a custom
 * title bar, and a way back to the home screen.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using System.Threading;
using System.Globalization;
using Android.Widget;
using Android.Views;
using SolmeVo.Helper;
using HockeyApp.Android;
using HockeyApp.Android.Metrics;

namespace SolmeVo.Screens
{
	[Activity (Label = "BaseActivity")]			
	public class BaseActivity : Activity
	{
		protected ProgressDialog ProgressDialog;
		
		protected override void OnResume ()
		{
			base.OnResume ();
			
			// Config.BackgroundLoginDone shows its dialogs through this activity's UI thread.
			AppContext.AlriZoContext.Instance.CurrentActivity = this;

			// Set on every resume, so numbers and dates formatted on this thread use Dutch
			// conventions; for example, a decimal 1.5 becomes "1,5".
			CultureInfo cultureInfo = new CultureInfo("nl-NL");
			Thread.CurrentThread.CurrentCulture = cultureInfo;
		}
		
		/// <summary>
		/// The title comes from the activity, and okAction runs before the dialog is dismissed.
		/// </summary>
		public void ShowAlert(string message, Action okAction = null)
        {
            AlertDialog alert = new AlertDialog.Builder(this).Create();

            alert.SetTitle(this.Title);

            alert.SetMessage(message);

            alert.SetButton(Resources.GetString(Resource.String.confirmation_btn_ok),

                (sender, args) =>
                {
                    if (okAction != null)
                    {
                        okAction();
                    }
                    alert.Dismiss();
                });

            alert.Show();
        }
		

        /// <summary>
        /// Both callbacks are invoked without a null check when their button is pressed. That
        /// happens outside this method's try block, so a null callback throws at click time.
        /// </summary>
        public void ShowAlertWithCancel(string title, string message, string ok, string cancel, Action callbackOk, Action callbackCancel)
        {
            try
            {
                AlertDialog alert = new AlertDialog.Builder(this).Create();

                alert.SetTitle(title);

                alert.SetMessage(message);

                alert.SetButton(ok, delegate
                {
                    callbackOk();
                    alert.Dismiss();
                });

                alert.SetButton2(cancel, delegate
                {
                    callbackCancel();
                    alert.Dismiss();
                });

                alert.Show();
            }
            catch (Exception) { }
        }
		

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

			// Set before any other setup, because Config's preferences and dialogs are built from
			// this Context.
			SolmeVo.AppContext.Config.Context = this;

            // AdjustResize shrinks the window when the soft keyboard opens, instead of covering
            // the content.
            this.Window.SetSoftInputMode(SoftInput.AdjustResize);
			
			// StartLoading and DoneLoading depend on this dialog, so they only work after OnCreate
			// has run.
			ProgressDialog = new ProgressDialog(this);
        }
		
		protected void SetLayout(int layoutResId)
		{
			// Android requires RequestWindowFeature before SetContentView, and SetFeatureInt after
			// it, to apply the Title layout. A layout error is logged and rethrown.
			this.RequestWindowFeature(WindowFeatures.CustomTitle);
			
            try
            {
			    SetContentView(layoutResId);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
                throw;
            }

			Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Title);
		}
		
		/// <summary>
		/// Same steps in the same order for a view built in code, with any error logged and
		/// rethrown.
		/// </summary>
		protected void SetLayout(View view)
		{
            try
            {
                this.RequestWindowFeature(WindowFeatures.CustomTitle);

                SetContentView(view);

                Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Title);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
                throw;
            }
		}
		
		/// <summary>
		/// Shows a non-cancelable dialog titled with the activity title. Errors are logged, so a
		/// screen that is closing does not crash here.
		/// </summary>
		public void StartLoading(string message)
		{
			try
			{
				ProgressDialog.SetTitle(Title);
				ProgressDialog.SetMessage(message);
				ProgressDialog.SetCancelable(false);
				ProgressDialog.Show();
			}
			catch(Exception ex)
			{
				LogHelper.LogError(ex);
			}
		}
		
		public void DoneLoading()
		{
			try
			{
				ProgressDialog.Dismiss();
			}
			catch(Exception ex)
			{
				LogHelper.LogError(ex);
			}
		}
		
		public void GoHome()
		{
			var intent = new Intent(this, typeof(Homescreen));

			// SetFlags replaces any existing flags. ClearTop closes the activities above an
			// existing Homescreen instead of stacking a new one on top.
			intent.SetFlags(ActivityFlags.ClearTop);
			
			StartActivity(intent);
		}
	}	
}
