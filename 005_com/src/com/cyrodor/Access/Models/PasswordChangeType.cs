namespace com.cyrodor.Access.Models
{
    public enum PasswordChangeType
    {
        Normal, Expired, Intitial
    }
}
