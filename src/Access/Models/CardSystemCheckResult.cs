/*
 * Holds the server's answer to a card-system check, mapping CHECK_EXISTED, BEING_USED,
 * CARD_SYSTEM_KEY and CARD_NUMBER onto properties. IsBeingUsed stays a string as sent, not a bool.
 * The false and 0 defaults stand until parsing overwrites them.
 */
namespace com.cyrodor.Access.Models
{
    public class CardSystemCheckResult : Base
    {

        private const string CHECK_EXISTED = "CHECK_EXISTED";
        private const string BEING_USED = "BEING_USED";
        private const string CARD_SYSTEM_KEY = "CARD_SYSTEM_KEY";
        private const string CARD_NUMBER = "CARD_NUMBER";
        public bool Existed { get; set; } = false;
        public string IsBeingUsed { get; set; }
        public long CardSystemKey { get; set; } = 0;
        public long CardNumber { get; set; } = 0;
        protected override System.Collections.Generic.IDictionary<string, string> fieldMap()
        {
            System.Collections.Generic.IDictionary<string, string> dictionary = base.fieldMap();
            dictionary[BEING_USED] = "IsBeingUsed";
            dictionary[CHECK_EXISTED] = "Existed";
            dictionary[CARD_SYSTEM_KEY] = "CardSystemKey";
            dictionary[CARD_NUMBER] = "CardNumber";

            return dictionary;
        }
    }
}
