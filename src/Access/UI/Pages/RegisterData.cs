/*
 * Plain holder of the fields collected for registering an account, with no validation or change
 * notification.
 */
namespace com.cyrodor.Access.UI.Pages
{
    public class RegisterData
    {
        public string AccountName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Country { get; set; }
        public long CountryCode { get; set; }
        public string UserToken {get; set;}
    }
}
