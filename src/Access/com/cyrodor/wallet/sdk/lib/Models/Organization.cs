/*
 * Organization record that can be converted into the app's Company model.
 */
namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class Organization
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }
        public string Image { get; set; }
        public bool HasReachedLimit { get; set; }

        /// <summary>
        /// The organisation as the app's company.
        /// </summary>
        public com.cyrodor.Access.Models.Company transformCompany()
        {
            // An Id of "42" becomes 42, while a null, empty or non-numeric Id becomes -1; only ID
            // and Name are copied across.
            return new com.cyrodor.Access.Models.Company
            {
                ID = long.TryParse(Id, out var id) ? id : -1L,
                Name = Name,
            };
        }
    }
}
