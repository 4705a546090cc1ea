using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The popup as AccountLoader builds an invitation with it: created with the condition that
    /// the invitation still waits for an answer, then filled by InitAsync from its providers.
    /// </summary>
    public partial class CyrodorPopupPage
    {
        private const string INITIALS_COLOR = "#18181D";

        private readonly Func<bool> iIsPending;
        private Func<User> iUserProvider;

        /// <summary>
        /// While the condition holds, the popup stays open when the app goes inactive (the answer
        /// is still awaited); else UnActive closes it.
        /// </summary>
        public CyrodorPopupPage(Func<bool> isPending)
        {
            iIsPending = isPending;
        }

        /// <summary>
        /// Builds the popup on the main thread: the title, the message and a button for each
        /// action given (none, one or two), with the image in the logo's place when there is one.
        /// </summary>
        public Task InitAsync(Func<User> userProvider, Func<ImageSource> imageProvider, Func<string> titleProvider, Func<string> valueProvider, PopupAction? pa1 = null, PopupAction? pa2 = null)
        {
            iUserProvider = userProvider;
            return Xamarin.Forms.Device.InvokeOnMainThreadAsync(() =>
            {
                var actions = new List<PopupAction>();
                if (pa1.HasValue)
                {
                    actions.Add(pa1.Value);
                }
                if (pa2.HasValue)
                {
                    actions.Add(pa2.Value);
                }
                CloseWhenUnActive = !(iIsPending?.Invoke() ?? false);
                this.Content = this.CreateMainView(titleProvider?.Invoke(), valueProvider?.Invoke(), actions.ToArray(), null);
                var image = imageProvider?.Invoke();
                if (image != null)
                {
                    iLogo.Source = image;
                }
            });
        }

        /// <summary>
        /// The company's initials (the first letters of its first two words) drawn as the logo.
        /// </summary>
        public ImageSource createCompanyInitialsImage(string companyName)
        {
            var words = (companyName ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var initials = string.Empty;
            for (int i = 0; i < words.Length && i < 2; i++)
            {
                initials += char.ToUpper(words[i][0]);
            }
            return createInitialsImage(initials);
        }

        /// <summary>
        /// The initials of the user the popup was given (userProvider) drawn as the logo; null when
        /// it has none.
        /// </summary>
        public ImageSource createInitialialsImage()
        {
            var user = iUserProvider?.Invoke();
            if (user == null)
            {
                return null;
            }
            var initials = string.Empty;
            if (!string.IsNullOrEmpty(user.FirstName)) initials += char.ToUpper(user.FirstName[0]);
            if (!string.IsNullOrEmpty(user.LastName)) initials += char.ToUpper(user.LastName[0]);
            return createInitialsImage(initials);
        }

        private ImageSource createInitialsImage(string initials)
        {
            if (string.IsNullOrEmpty(initials))
            {
                return null;
            }
            return new FontImageSource { Glyph = initials, Color = Color.FromHex(INITIALS_COLOR), Size = ICON_SIZE };
        }
    }
}
