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
        Enterprise,
        // No package chosen yet (the sign-in page then reads the server URL from an EntryWithImage).
        NONE,
        PelririoMobile,
        MobileAccess = Wallet,
        // The core package (UIService.CreateButton gives it the stateful button).
        Core = PelririoMobile + 1
    }
}
