using Access.Sdk;
using com.cyrodor.Access.BL.Managers.SensorConfiguration;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Utils;
using com.cyrodor.wallet.authV2.Models;
using Platform;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    public partial class ReaderServicePage
    {
        private const string TAG = nameof(ReaderServicePage);

        // The placeholder choice of the page's LED pickers.
        private PickerValue noneValue;

        // The signed-in user whose rights decide what the page offers.
        private User GetUser()
        {
            return ManagerRegistry.Users.GetActiveUser(false);
        }

        // Resets the reader's RFID configuration to stock (ReaderConfigType.ResetStock).
        private void resetRfid()
        {
            _ = processTask(sessionId =>
            {
                return ServiceLocator.get<IReaderService>().config(iReader, onConfigStateHandle, ReaderConfigType.ResetStock, ReaderConfigType.Unknow, sessionId);
            });
        }

        // Restores the reader's factory settings (IReaderService.factoryReset).
        private void restoreFactory()
        {
            _ = processTask(sessionId =>
            {
                var context = ManagementContextV2.create();
                context.convenientDevice(iReader, 0);
                return ServiceLocator.get<IReaderService>().factoryReset(iReader, context, sessionId);
            });
        }
    }
}
