/*
 * Extends the Xamarin.Forms picker with alignment, background image, border, clipping, corner
 * radius, font, icon and horizontal text margin values held in private fields and announced
 * through PropertyChanged. Most setters notify only on a change. Font notifies on every
 * assignment, and background image and icon notify whenever the stored value is empty. The Set
 * methods call these setters, except SetTextColor, which writes the inherited TextColor, and each
 * returns the same picker.
 */
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace Draritia.Core.UI
{
    public class Picker : Xamarin.Forms.Picker
    {
        #region Attribute

        /// <summary>
        /// Holds TextAlignment.Start, the enum's zero value, until set, so setting Start first
        /// raises nothing.
        /// </summary>
        private TextAlignment iAlignment;
        private string iBackgroundImage = string.Empty;
        private Color iBorderColor = Color.Transparent;
        private float iBorderWidth;
        private bool iClipsToBound;
        private float iCornerRadius;
        private Font iFont = Font.Default;
        private string iIcon = string.Empty;
        private float iTextMarginHorizontal;


        #endregion

        #region Interface

        public TextAlignment Alignment
        {
            get
            {
                return iAlignment;
            }
            set
            {

                if (iAlignment != value)
                {
                    iAlignment = value;
                    // Raised as "TextAlignment", not "Alignment", so listeners must watch that
                    // name to see changes here.
                    OnPropertyChanged("TextAlignment");
                }
            }
        }

        public string BackgroundImage
        {
            get
            {
                return iBackgroundImage;
            }
            set
            {
                // While the stored image is empty, every assignment notifies, even "" again. Once
                // "bg.png" is stored, only a different value gets through, so a second "bg.png"
                // raises nothing.
                if (iBackgroundImage.IsNullOrEmpty() || !iBackgroundImage.Equals(value) )
                {
                    iBackgroundImage = value;
                    OnPropertyChanged("BackgroundImage");
                }
            }
        }

        public Color BorderColor
        {
            get
            {
                return iBorderColor;
            }
            set
            {
                if (!iBorderColor.Equals(value))
                {
                    iBorderColor = value;
                    OnPropertyChanged("BorderColor");
                }
            }
        }

        public float BorderWidth
        {
            get
            {
                return iBorderWidth;
            }
            set
            {
                // A != test, so assigning NaN notifies every time, because NaN never compares
                // equal to itself.
                if (iBorderWidth != value)
                {
                    iBorderWidth = value;
                    OnPropertyChanged("BorderWidth");
                }
            }
        }

        public bool ClipsToBound
        {
            get
            {
                return iClipsToBound;
            }
            set
            {
                if (iClipsToBound != value)
                {
                    iClipsToBound = value;
                    OnPropertyChanged("ClipsToBound");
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
                if (iCornerRadius != value)
                {
                    iCornerRadius = value;
                    OnPropertyChanged("CornerRadius");
                }
            }
        }

        public Font Font
        {
            get
            {
                return iFont;
            }
            set
            {
                // Stores and notifies on every assignment, with no comparison against the previous
                // font.
                iFont = value;
                OnPropertyChanged("Font");
            }
        }

        public string Icon
        {
            get
            {
                return iIcon;
            }
            set
            {
                // Example: from the empty start, "a.png" notifies and a second "a.png" does not.
                // Setting "" then notifies, and so does every later "" until a non-empty icon is
                // stored again.
                if (iIcon.IsNullOrEmpty() || !iIcon.Equals(value))
                {
                    iIcon = value;
                    OnPropertyChanged("Icon");
                }
            }
        }

        public float TextMarginHorizontal
        {
            get
            {
                return iTextMarginHorizontal;
            }
            set
            {
                if (iTextMarginHorizontal != value)
                {
                    iTextMarginHorizontal = value;
                    OnPropertyChanged("TextMarginHorizontal");
                }
            }
        }

        #endregion
        #region Constructor
        /// <summary>
        /// Sets nothing, so text color and the other inherited values keep the base control's
        /// defaults.
        /// </summary>
        public Picker() : base ()
        {
        }
        #endregion
        #region Methods

        public Picker SetAlignment(TextAlignment align)
        {
            Alignment = align;
            return this;
        }

        public Picker SetBackgroundImage(string bgImg)
        {
            BackgroundImage = bgImg;
            return this;
        }

        public Picker SetBorderColor(Color color)
        {
            BorderColor = color;
            return this;
        }

        public Picker SetBorderWidth(float width)
        {
            BorderWidth = width;
            return this;
        }

        public Picker SetClipToBounds(bool val)
        {
            ClipsToBound = val;
            return this;
        }

        public Picker SetCornerRadius(float radius)
        {
            CornerRadius = radius;
            return this;
        }

        public Picker SetFont(Font font)
        {
            Font = font;
            return this;
        }

        public Picker SetIcon(string icon)
        {
            Icon = icon;
            return this;
        }

        public Picker SetTextColor(Color color)
        {
            // Writes the inherited TextColor as a local value, which outranks a style setter for
            // it.
            TextColor = color;
            return this;
        }

        public Picker SetTextMarginHorizontal(float margin)
        {
            TextMarginHorizontal = margin;
            return this;
        }
        #endregion
    }
}
