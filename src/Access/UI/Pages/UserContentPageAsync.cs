/*
 * Specializes the async content page base for User, passing null to its constructor.
 */
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.UI.Pages
{
    public class UserContentPageAsync : ContentPageAsync<User>
    {
        public UserContentPageAsync() : base(null)
        {
        }
    }
}
