using System;
namespace com.cyrodor.wallet.authV2.Models
{
    public class ManagementContextV2
    {
        public string uuid;
        public Card.Technology cardTech;
        public Card.CardType cardType;
        public Boolean enableDesfire;
        public string encryptCommand;
        public Boolean isInSession;

        public ManagementContextV2(string uuid, Card.Technology cardTech, Card.CardType cardType, Boolean enableDesfire)
        {
            this.uuid = uuid;
            this.cardTech = cardTech;
            this.cardType = cardType;
            this.enableDesfire = enableDesfire;
        }

        /// <summary>
        /// Throws until isInSession is set to true; encryptCommand may still be null after that.
        /// </summary>
        public string GetEncryptedCommand()
        {
            if (!isInSession)
            {
                throw new System.Exception("Need Init Managerment First");
            }
            return encryptCommand;
        }
    }
}
