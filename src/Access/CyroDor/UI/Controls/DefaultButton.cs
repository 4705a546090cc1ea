/*
 * Pill-shaped buttons whose colors follow IsEnabled. The base constructor sets the border, applies
 * UpdateState once, then listens for property changes: a new height resets the corner radius to
 * half of it, and a change to IsEnabled reapplies UpdateState. The stroke subclass overrides
 * UpdateState to draw an outline that turns gray when the button is disabled.
 */
using System.Dynamic;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls {
    public class DefaultButton: Button {
        public DefaultButton() : base() {

            BorderWidth = 0.9;
            BorderColor = MainColor;
            UpdateState();
            PropertyChanged += (sender, args) => {
                switch (args.PropertyName) {
                    case "Height":
                        // For example, a height of 45 gives a radius of 22, because the cast drops
                        // the .5.
                        CornerRadius = (int) (Height / 2);
                        break;
                    case "IsEnabled":
                        UpdateState();
                        break;
                }
            };
        }

        /// <summary>
        /// UpdateState reads this color each time it runs, so changing it later shows only after
        /// IsEnabled changes again. BorderColor keeps the value it had when the constructor ran.
        /// </summary>
        public Xamarin.Forms.Color MainColor { get; set; } = Color.BlueText;

        protected virtual void UpdateState() {
            TextColor = IsEnabled ? Xamarin.Forms.Color.White : MainColor;
            BackgroundColor = IsEnabled ? MainColor : Xamarin.Forms.Color.Transparent;
        }

    }

    public class DefaultButtonStroke: DefaultButton {

        /// <summary>
        /// The base constructor calls this override, so it runs before any DefaultButtonStroke
        /// constructor body. It reads only MainColor, which its initializer has already set.
        /// </summary>
        protected override void UpdateState() {
            BorderColor = IsEnabled ? MainColor : Xamarin.Forms.Color.Gray;
            TextColor = IsEnabled ? MainColor : Xamarin.Forms.Color.Gray;
            BackgroundColor = Xamarin.Forms.Color.Transparent;
        }

    }
}
