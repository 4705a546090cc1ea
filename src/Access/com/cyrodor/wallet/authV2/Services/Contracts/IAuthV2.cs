namespace com.cyrodor.wallet.authV2.Services.Contracts
{
    /// <summary>
    /// Base of every auth V2 service contract; AuthV2.get resolves a service by its contract type.
    /// </summary>
    public interface IAuthV2
    {
    }
}
