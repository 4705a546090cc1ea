/*
 * Application that runs the shared lifecycle set-up, then initializes Forms without a bundle, the
 * auth, internal-core and motion assemblies, and ContextHelper. After that it wires the DESFire
 * HCE manager. ContextHelper.Init has to run before setupHce, which resolves the manager through
 * it.
 */
using Android.App;
using Android.OS;
using System;
using com.cyrodor.wallet.authV2.Droid.Services;
using com.cyrodor.wallet.internalCore.Droid.Services;
using com.cyrodor.wallet.authV2.Services.Contracts;
using com.cyrodor.Access.Droid.Utils;
using com.cyrodor.Access.Droid.di;
using com.cyrodor.wallet.authV2.Models;

namespace com.cyrodor.Access.Droid
{
    [Application]
    public class MainApplication : BaseMainApplication
    {
        public MainApplication(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            Xamarin.Forms.Forms.Init(this, null);
            com.cyrodor.wallet.authV2.Droid.Services.Assembly.Init();
            com.cyrodor.wallet.internalCore.Droid.Services.Assembly.Init();
            com.cyrodor.access.Motion.Assembly.Init();
            ContextHelper.Init();

            setupHce();
        }

        void setupHce()
        {
            // The manager is initialized with the application context before its listeners are
            // set.
            ContextHelper.Resolve<IAuthV2DesfireManager>().init(this);
            ContextHelper.Resolve<IAuthV2DesfireManager>().setNfcListener(
            (transaction) =>
            {
                // Returns unless the last session recorded a kill by the user; the OS-kill case is
                // taken care of in RestorationService.OnCreate.
                if (Utils.Utils.GetLastSessionInfo(this).killReason != APP_KILL_REASON.BY_USER)
                {
                    return;
                }
                // Records that this start came from HCE, then starts the foreground service and
                // schedules a wake-up alarm.
                Utils.Utils.SaveHceSessionInfo(RestorationService.APP_START_BY_HCE.BY_HCE, this);
                Utils.Utils.StartForegroundService(this);
                Utils.Utils.setupAlarmForWakeup(this, 300);
            },
            async (transaction) =>
            {
                // The second and third callbacks both hand the transaction to App.Instance for the
                // access report and result display.
                await App.Instance.onHceSendAccessReportAndShowResult(transaction);
            },
            async (transaction) =>
            {
                await App.Instance.onHceSendAccessReportAndShowResult(transaction);
            });
        }
    }
}
