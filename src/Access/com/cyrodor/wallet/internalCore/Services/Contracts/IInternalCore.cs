namespace com.cyrodor.wallet.internalCore.Services.Contracts
{
    /// <summary>
    /// Base of every internal core service contract; InternalCore.get resolves a service by its
    /// contract type.
    /// </summary>
    public interface IInternalCore
    {
    }
}
