/*
 * Base for installer service screens that work on a reader: it forwards config-state updates to
 * the progress dialog and hands transport tasks to the shared CoreLoading instance. It also shows
 * the navigation bar as a details root page without a back button.
 */
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI;
using com.cyrodor.Access.UI.Pages;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller {
    public class BaseServicePage : ContentPageAsync<Reader>, INavigationBar
    {
        public BaseServicePage(Reader reader) : base(reader) { }
        // The reader the service screen works on; each screen sets it from its constructor.
        protected Reader iReader;
        protected void onConfigStateHandle(PelririoConfigContext context)
        {
            iProgressDialog.UpdateConfigState(context);
        }

        protected Task processTask<T>(Func<ulong, Task<PelririoTransportContext<T>>> task)
        {
            // The delegate receives its ulong argument from CoreLoading.ProcessTask, which also
            // decides when it runs.
            return CoreLoading.GetInstance().ProcessTask(task);
        }
        public override void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            base.InitializeNavigationBar(page, customNavigationPage);
            // These settings run after the base setup, so they are the last ones applied to the
            // navigation page.
            customNavigationPage.IsDetailsRootPage = true;
            NavigationPage.SetHasBackButton(customNavigationPage, false);
        }
    }
}
