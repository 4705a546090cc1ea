using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// What a reader does with a presented credential, read by BuildingAccessManager when it picks
    /// the credential to present: parse the card data or the card number itself, and authenticate
    /// a DESFire key of one of its applications.
    /// </summary>
    public class ReaderCapabilities
    {
        public bool NeedParsingCardData { get; set; }

        public bool NeedParsingCardNumber { get; set; }

        public bool NeedAuthenticateKey { get; set; }

        public IList<long> DESFireAIDs { get; set; }
    }
}
