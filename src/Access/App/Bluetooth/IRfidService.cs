/*
 * BLE session that sends a card blob as RFID; under nullable annotations, the resulting string may
 * be null.
 */
using System;
using System.Threading.Tasks;
using AccessControl;
#nullable enable
namespace App.Bluetooth
{
    public interface IRfidService : IBleSession
    {
        public Task<String?> SendRfidAsync(byte[] cardBlob);
    }
}
