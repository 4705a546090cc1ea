/*
 * Builds a tappable icon from a button drawn over a larger background image, with separate image
 * pairs for the normal and the selected look. The constructor places both children in an absolute
 * layout and centres the button inside the image by half the size difference. A tap only flips
 * IsSelected and calls the Clicked callback. The images change only when Select or Deselect runs,
 * so a handler is expected to call one of them. The resize methods compute positions from the
 * circle size given at construction, not from the current one.
 */
using System;
using Xamarin.Forms;

namespace Draritia.Core.UI
{
    public class SelectableIcon : AbsoluteLayout
    {
        private Button iAvatar;

        private Image iAvatarCircle;

        /// <summary>
        /// These size defaults are always overwritten by the constructor, and the circle sizes then
        /// stay the reference box that every later position is centred in.
        /// </summary>
        private double iAvatarHeight = 33;

        private double iAvatarWidth = 64;

        private double iCircleHeight = 50;

        private double iCircleWidth = 105;

        private string iCircle;

        private string iIcon;

        /// <summary>
        /// Stays -1 until SetIndex is called, and Select returns it, so a caller gets -1 when no
        /// index was set.
        /// </summary>
        private int iIndex = -1;

        private string iSelectedCircle;

        private string iSelectedIcon;

        public System.Action<SelectableIcon> Clicked { get; set; }

        public bool IsSelected { get; set; }
        
        public SelectableIcon(string icon, string selectedIcon,
                              string boundImage, string selectedBoundImage,
                              double height, double width)
        {
            HorizontalOptions = LayoutOptions.CenterAndExpand;

            iCircleHeight = height;
            iCircleWidth = width;

            // The button is two thirds of the circle in each direction; for example, a 50x105
            // circle gives a button of about 33.3x70.
            iAvatarHeight = iCircleHeight / 1.5;
            iAvatarWidth = iCircleWidth / 1.5;

            iCircle = boundImage;
            iSelectedCircle = selectedBoundImage;

            iIcon = icon;
            iSelectedIcon = selectedIcon;

            iAvatar = new Button
            {
                BackgroundImage = iIcon,
                HeightRequest = iAvatarHeight,
                WidthRequest = iAvatarWidth,
            };

            iAvatar.Clicked += clicked;

            iAvatarCircle = new Image
            {
                Source = ImageSource.FromFile(boundImage),
                HeightRequest = iCircleHeight,
                WidthRequest = iCircleWidth,
            };

            // These offsets centre the button; with the 50x105 example they are about 8.3 down and
            // 17.5 across.
            var plusWidth = (iCircleWidth - iAvatarWidth) / 2;
            var plusHeight = (iCircleHeight - iAvatarHeight) / 2;

            Children.Add(iAvatarCircle, new Point(0, 0));
            Children.Add(iAvatar, new Point(plusWidth, plusHeight));
        }

        private void clicked(object sender, EventArgs e)
        {
            IsSelected = !IsSelected;

            if (Clicked != null)
            {
                Clicked(this);
            }
        }

        public void ChangeCircleSize(double height, double width, double plusX, double plusY)
        {
            iAvatarCircle.HeightRequest = height;
            iAvatarCircle.WidthRequest = width;

            // Centres against the original circle size, so a smaller circle moves inward by half
            // the shrink, plus the extra offset.
            var plusWidth = (iCircleWidth - width) / 2;
            var plusHeight = (iCircleHeight - height) / 2;

            Children.Remove(iAvatarCircle);
            Children.Add(iAvatarCircle, new Point(plusWidth + plusX, plusHeight + plusY));

            // Keeps the button at least 2 units smaller than the new circle; for example, a
            // 30-high circle limits a 33.3-high button to 28, and the button is then re-centred
            // with no extra offset.
            var newAvatarHeight = iAvatarHeight > height - 2 ? height - 2 : iAvatarHeight;
            var newAvatarWidth = iAvatarWidth > width - 2 ? width - 2 : iAvatarWidth;
            if (newAvatarHeight != iAvatarHeight || newAvatarWidth != iAvatarWidth)
            {
                ChangeSize(newAvatarHeight, newAvatarWidth, 0, 0);
            }
        }

        public void ChangeSize(double height, double width, double plusX, double plusY)
        {
            iAvatar.HeightRequest = height;
            iAvatar.WidthRequest = width;

            var plusWidth = (iCircleWidth - width) / 2;
            var plusHeight = (iCircleHeight - height) / 2;
            // Removing the child and adding it again is how its position in the absolute layout is
            // replaced.
            Children.Remove(iAvatar);
            Children.Add(iAvatar, new Point(plusWidth + plusX, plusHeight + plusY));
        }

        public int Deselect()
        {
            iAvatarCircle.Source = ImageSource.FromFile(iCircle);
            iAvatar.BackgroundImage = iIcon;
            IsSelected = false;

            return -1;
        }

        public int Select()
        {
            iAvatarCircle.Source = ImageSource.FromFile(iSelectedCircle);
            iAvatar.BackgroundImage = iSelectedIcon;
            IsSelected = true;

            return iIndex;
        }

        public void SetIndex(int index)
        {
            iIndex = index;
        }
    }
}
