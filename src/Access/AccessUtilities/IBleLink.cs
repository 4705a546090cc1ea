using com.cyrodor.Access.Models;

namespace AccessUtilities
{
    /// <summary>
    /// A card exchanger that runs over a BLE link: its link can be cleaned up and it keeps the
    /// link's statistics.
    /// </summary>
    public interface IBleLink
    {
        void CleanUp();

        PelririoStats GetBLEStats();
    }
}
