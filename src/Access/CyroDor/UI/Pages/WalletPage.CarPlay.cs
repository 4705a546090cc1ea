using Cyteno.Core.Services;
using Platform;

namespace com.cyrodor.Access.CyroDor.UI.Pages
{
    // The members getSensorsForCarPlay uses: the broadcast switch of the car circuit and the
    // status of the stored readers.
    public partial class WalletPage
    {
        private readonly CarCircuitManager carCircuitManager = new CarCircuitManager();

        /// <summary>
        /// Logs the connection state of each stored reader (the sensors the car circuit reaches).
        /// </summary>
        private void getCarSensorsStatus()
        {
            foreach (var sensor in ManagerRegistry.Readers.GetAll())
            {
                Log.Debug(TAG, $"car sensor {sensor.Name}: {(sensor.IsDisconnected ? "disconnected" : "in range")}");
            }
        }
    }
}
