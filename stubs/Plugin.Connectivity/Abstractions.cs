// Stand-in for the Xam.Plugin.Connectivity package (not served): its abstractions, as the callers use them.
using System;
using System.Threading.Tasks;

namespace Plugin.Connectivity.Abstractions
{
    public delegate void ConnectivityChangedEventHandler(object sender, ConnectivityChangedEventArgs e);

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }
    }

    public interface IConnectivity
    {
        event ConnectivityChangedEventHandler ConnectivityChanged;

        Task<bool> CheckInternet();
    }
}
