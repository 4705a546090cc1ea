using System;

namespace com.cyrodor.wallet.authV2.Services.Contracts
{
    public interface IAuthV2Util : IAuthV2
    {
        string getUuid(string uuidWithSessionId);

        bool canConfigTxPower();

        Guid parseUuid(string uuid);

        string toSerial(byte[] manufacturerData);

        string callObfuscatedFunction();
    }
}
