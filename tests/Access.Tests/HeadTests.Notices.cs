using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Droid;
using Xamarin.Forms;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The app's notices (UI/Utils/Toast) on the phone: the head's notificator shows them as Android toasts.
    /// </summary>
    [Collection("Forms")]
    public class HeadNoticesTests
    {
        [Fact]
        public async Task ANoticeOfTheStartedAppIsShownAsAnAndroidToast()
        {
            Forms.Init(new Android.App.Activity(), null);
            ConfigurationTests.StoreLeashingProbe();
            new MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer).OnCreate();

            Assert.True(await com.cyrodor.Access.UI.Utils.Toast.Error("Door", "is locked", false));

            Assert.Equal("Door\nis locked", Android.Widget.Toast.Shown[Android.Widget.Toast.Shown.Count - 1]);
        }
    }
}
