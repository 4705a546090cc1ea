namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// Inputs needed to self-enroll a card in a card system for a company.
    /// </summary>
    public class SelfEnrollmentContext
    {
        public bool SelfEnrollable { get; set; }
        public CardSystem CardSystem { get; set; }
        public long CardSystemId { get; set; }
        public long CompanyId { get; set; }
        public string AesKey { get; set; }
        public string ContactUser { get; set; }

        public SelfEnrollmentContext()
        {
        }

        /// <summary>
        /// The step at which a self-enrolment stopped; None when it went through.
        /// </summary>
        public com.cyrodor.wallet.sdk.lib.Models.SelfEnrollStep StepOnFailed { get; set; } = com.cyrodor.wallet.sdk.lib.Models.SelfEnrollStep.None;
    }
}
