using System;
using System.Threading;
using AccessControl;
using AccessUtilities;
using App.Bluetooth;
using App.Readers;
using Messages;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using com.cyrodor.Access.Models;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;

namespace BlePelririo
{
    /// <summary>
    /// Classe métier permettant de gérer une connexion BLE entre un Mobile et un lecteur Pelririo
    /// </summary>
    public partial class PelririoBleConnection : ICharacteristicSession, IBleAdapterService, IBluetoothDevice
    {
        /// <summary>
        /// Timeouts are in milliseconds. The shown methods pass their own literals (2000, 1000,
        /// 5000, 8000), so changing these constants alone does not change their behaviour.
        /// </summary>
        private const int ScanTimeout = 40000;
        private const int ConnectAttempts = 1;
        private const int ConnectTimeout = 12000;
        private const int ServiceTimeout = 5500;
        private const int ReadTimeout = 2000;
        private const int NotifyTimeout = 2000;
        private const int WriteTimeout = 1000;

        private static readonly string ClassName = typeof(PelririoBleConnection).FullName;


        #region Events

        /// <summary>
        /// The backing field is named for connection loss and is raised from
        /// Adapter_DeviceConnectionLost, while the public event that exposes it is
        /// OperationCompleted.
        /// </summary>
        event EventHandler<MessageEventArgs> _myConnectionLost;
        public event EventHandler<MessageEventArgs> OperationCompleted
        {
            add => _myConnectionLost += value;
            remove => _myConnectionLost -= value;
        }

        /// <summary>
        /// Nothing in this class raises it: the reader's answers are read through ReadAsync.
        /// </summary>
        public event EventHandler<MessageEventArgs> MessageReceived;

        event EventHandler<EventArgs> _myDisconnected;
        public event EventHandler<EventArgs> Disconnected
        {
            add => _myDisconnected += value;
            remove => _myDisconnected -= value;
        }

        #endregion Events

        #region Properties

        public IAdapter Adapter { get; set; }

        public ICharacteristic Characteristic { get; set; }

        public ICharacteristic PendingCharacteristic { get; set; }

        public PelririoStats Stats { get; set; }

        /// <summary>
        ///  Pour pouvoir lire et écrire une donnée, il faut récupérer une caractérisitique.
        /// [https://www.bluetooth.com/specifications/gatt/characteristics]
        /// Plugin.BLE Api renvoie un command characteristic depuis l'appel de
        /// Service.GetCharacteristicAsync(Guid)
        /// [https://github.com/xabre/xamarin-bluetooth-le/blob/master/Sample/BluetoothLEExample/ViewModels/CharacteristicDetailPageViewModel.cs]
        /// </summary>
        public IService Service { get; set; }

        ///<summary>
        /// Command characteristic, pour ecrire toutes les commandes ECP et ECP avec le mobile,
        /// mais pas lire
        /// </summary>
        public ICharacteristic ActiveCharacteristic { get; set; }

        /// <summary>
        /// Assigning an IDeviceInfo that is not a PluginDevice stores null, and the connection
        /// checks then treat the device as absent.
        /// </summary>
        public IDeviceInfo Device
        {
            get => _device;
            set => _device = value as PluginDevice;
        }
        #endregion Properties

        private void Trace(string message)
        {
            // Every line is tagged with the managed thread id because callbacks arrive on adapter
            // threads and Task.Run threads.
            Log.Debug(ClassName, string.Format(LogMessages.d(), Thread.CurrentThread.ManagedThreadId, message));
        }
    }
}
