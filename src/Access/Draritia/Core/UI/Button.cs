/*
 * Extends the Xamarin.Forms button with background image, corner radius, clipping, text alignment
 * and size-to-fit values that this class only stores in private fields and announces through
 * PropertyChanged. Most setters raise the notice only when the value changes. Each Set method
 * returns the same button so calls can be chained.
 */
using Cyteno.Core.Extensions;

namespace Draritia.Core.UI
{
    public class Button : Xamarin.Forms.Button, System.ComponentModel.INotifyPropertyChanged
    {
        #region Attributes

        private string iBackgroundImage = string.Empty;
        private bool iClipsToBound = true;
        private float iCornerRadius;
        private Xamarin.Forms.TextAlignment iTextAlignment = Xamarin.Forms.TextAlignment.Center;

        #endregion
        #region Interface

        public string BackgroundImage
        {
            get
            {
                return iBackgroundImage;
            }
            set
            {
                // While IsNullOrEmpty reports the stored image as empty, any assignment is stored
                // and announced, even a repeat of the empty value. After that only a value that
                // Equals rejects gets through, so setting "a.png" twice notifies once.
                if (iBackgroundImage.IsNullOrEmpty() || !iBackgroundImage.Equals(value) )
                {
                    iBackgroundImage = value;
                    OnPropertyChanged("BackgroundImage");
                }
            }
        }

        public float CornerRadius
        {
            get
            {
                return iCornerRadius;
            }
            set
            {
                if (iCornerRadius != value) {
                    iCornerRadius = value;
                    // Property.CORNER_RADIUS holds "CornerRadius", the same name the other
                    // controls here pass as a literal.
                    OnPropertyChanged(Property.CORNER_RADIUS);
                }
            }
        }

        /// <summary>
        /// Starts true, so a new button reports clipping on and setting true again raises nothing.
        /// </summary>
        public bool ClipsToBound
    {
            get {
                return iClipsToBound;
            }
            set {
                if (iClipsToBound != value)
                {
                    iClipsToBound = value;
                    OnPropertyChanged("ClipsToBound");
                }

            }
        }

        public Xamarin.Forms.TextAlignment TextAlignment
        {
            get
            {
                return iTextAlignment;
            }
            set
            {

                if (!iTextAlignment.Equals(value))
                {
                    iTextAlignment = value;
                    OnPropertyChanged("TextAlignment");
                }
            }
        }

        #endregion
        #region Constructor
        public Button() : base()
        {

            // Assigned as a local value, so this white takes precedence over a TextColor setter
            // from an implicit style in the theme.
            TextColor = Xamarin.Forms.Color.White;
        }
        #endregion
        #region Methods

        public Button SetBorderColor(Xamarin.Forms.Color color)
        {
            BorderColor = color;
            return this;
        }

        public Button SetBackgroundImage(string image)
        {
            BackgroundImage = image;
            return this;
        }

        public Button SetBorderWidth(float width)
        {
            BorderWidth = width;
            return this;
        }

        public Button SetClipToBounds(bool val)
        {

            ClipsToBound = val;
            return this;
        }

        public Button SetCornerRadius(float radius)
        {
            CornerRadius = radius;
            return this;
        }

        public Button SetFont(Xamarin.Forms.Font font)
        {

            Font = font;
            return this;
        }

        public Button SetTextColor(Xamarin.Forms.Color color)
        {
            TextColor = color;
            return this;
        }

        /// <summary>
        /// Backs SizeToFit, which starts false and, unlike the other values here, has no chaining
        /// Set method.
        /// </summary>
        private bool iSizeToFit;

        public bool SizeToFit
        {
            get {
                return iSizeToFit;
            }
            set {
                if (!iSizeToFit.Equals(value))
                {
                    iSizeToFit = value;
                    OnPropertyChanged("SizeToFit");
                }
            }
        }
        #endregion
    }
}
