namespace Cyteno.Core.Services
{
    /// <summary>
    /// Identifies which app build is running this shared library.
    /// </summary>
    public enum AppPackage
    {
        Wallet,
        Wallet_Admin,
        Wallet_Swdk,
        Pelririo_Admin,
        Huawei,
        RELEASE,
        Enterprise
    }
}
