/*
 * Application subclass that passes every unhandled managed exception and every unobserved task
 * exception to HockeyApp's ManagedExceptionHandler.SaveException, and logs the exit when the
 * process terminates.
 */
using Android.Runtime;
using System.Threading.Tasks;
using System;

namespace SolmeVo {

	[global::Android.App.ApplicationAttribute (
		Name="nl.AlriZo.PAServiceApp", Debuggable = false)]
    public class MyApplication : Android.App.Application
    {
        /// <summary>
        /// Constructor with a JNI handle, which Android uses to create the managed wrapper for the
        /// Java application object.
        /// </summary>
        protected MyApplication(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            // Registered in OnCreate, which runs before any activity is created, so exceptions
            // from every screen are saved.
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                HockeyApp.ManagedExceptionHandler.SaveException (e.ExceptionObject);
            };
            // Raised for faulted tasks whose exception was never observed, typically when such a
            // task is finalized.
            TaskScheduler.UnobservedTaskException += (sender, e) =>
            {
                HockeyApp.ManagedExceptionHandler.SaveException (e.Exception);
            };
        }

        public override void OnTerminate()
        {
            Helper.LogHelper.LogExit();
            base.OnTerminate();
        }
    }
}
