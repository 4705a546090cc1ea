/*
 * Adds helpers to the dc application: showing a jailbroken-device error, disconnecting a connected
 * service with an app-sleep event, restarting through OnStart, and emptying the modal and popup
 * stacks.
 */
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages;
using Rg.Plugins.Popup.Services;


namespace A
{
    public partial class dc : Draritia.Core.Application
    {
        public delegate void dd();


        //METODOS

        private async Task ShowJailbrokenErrorAsync()
        {
            await A(new ErrorBase(TranslationData.JAILBROKEN_ERROR_TITLE, TranslationData.JAILBROKEN_ERROR_MESSAGE, false), false, true);
        }

        private async Task DisconnectReaderAsync()
        {
            // bmt stays true for the whole disconnect; the finally block resets it and calls B
            // even when the service lookup or the disconnect throws.
            bmt = true;

            try
            {
                u service = K.a<u>(this);

                if (service.hasPKIConnected(-1L))
                {
                    await service.disconnectHf(AccessEvent.APP_SLEEP);
                }
            }
            finally
            {
                bmt = false;
                B(da.blt.ba());
            }
        }

        public async void Restart(bool reset = false)
        {
            if (reset)
            {
                D(true);
            }

            OnStart();
        }

        public async Task ClearModalStackAsync()
        {
            // Pops one page at a time, without animation, until the modal stack is empty, then
            // passes the popup navigation instance to J.A.
            while (MainPage.Navigation.ModalStack.Count > 0)
            {
                await MainPage.Navigation.PopModalAsync(false);
            }

            await J.A(PopupNavigation.Instance, false);
        }

    }
}
