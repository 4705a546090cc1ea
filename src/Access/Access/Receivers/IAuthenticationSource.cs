using System;

namespace Access.Receivers
{
    /// <summary>
    /// A source of authentication results as JSON envelopes; a null listener stops delivery.
    /// </summary>
    public interface IAuthenticationSource
    {
        void SetAuthenticationListener(Action<string> listener);
    }
}
