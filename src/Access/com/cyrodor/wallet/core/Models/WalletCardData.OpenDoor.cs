using System.Threading.Tasks;
using AccessUtilities;

namespace com.cyrodor.wallet.core.Models
{
    public partial class WalletCardData
    {
        /// <summary>
        /// Opens a door with this card by hand (long-press on the card): the nearest online
        /// reader of the credential is authenticated against.
        /// </summary>
        public Task openDoor()
        {
            return DoorAccessService.PushToAuthenticate(Credential);
        }
    }
}
