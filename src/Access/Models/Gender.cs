/*
 * Two gender values: Male is 0 and Female is 1, by declaration order.
 */
namespace com.cyrodor.Access.Models
{
    public enum Gender
    {
        Male,
        Female
    }
}
