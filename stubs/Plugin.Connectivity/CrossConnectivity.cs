// Stand-in for the Xam.Plugin.Connectivity package (not served): the members that src/Access calls.
// This machine's network is asked through System.Net.NetworkInformation.
using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        static readonly Lazy<IConnectivity> implementation = new Lazy<IConnectivity>(() => new ConnectivityImplementation());

        public static IConnectivity Current => implementation.Value;
    }

    class ConnectivityImplementation : IConnectivity
    {
        ConnectivityChangedEventHandler connectivityChanged;

        public event ConnectivityChangedEventHandler ConnectivityChanged
        {
            add
            {
                if (connectivityChanged == null)
                    NetworkChange.NetworkAvailabilityChanged += OnNetworkAvailabilityChanged;
                connectivityChanged += value;
            }
            remove
            {
                connectivityChanged -= value;
                if (connectivityChanged == null)
                    NetworkChange.NetworkAvailabilityChanged -= OnNetworkAvailabilityChanged;
            }
        }

        bool IsConnected => NetworkInterface.GetIsNetworkAvailable();

        public Task<bool> CheckInternet() => Task.FromResult(IsConnected);

        void OnNetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            connectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs { IsConnected = e.IsAvailable });
        }
    }
}
