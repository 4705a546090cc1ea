/*
 * Extends the Xamarin.Forms date picker with alignment, background image, border, clipping, corner
 * radius, font, icon and horizontal text margin values held in private fields. Each property
 * raises PropertyChanged when its setter sees a change; image, icon and font also notify whenever
 * the stored value is empty. Alignment is announced under the name TextAlignment. The Set methods
 * wrap the setters so calls can be chained.
 */
using System.ComponentModel;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace Draritia.Core.UI
{
    public class DatePicker : Xamarin.Forms.DatePicker, INotifyPropertyChanged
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
        /// <summary>
        /// Starts as "calendar.png", so Icon notifies only once some other value is assigned.
        /// </summary>
        private string iIcon = "calendar.png";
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

                if (!iAlignment.Equals(value))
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
                // The stored image starts empty, so the first assignment always notifies, even of
                // an empty string; after that only a different value does.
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
                // float.Equals treats NaN as equal to NaN, so assigning NaN twice notifies once,
                // where the != test in CornerRadius would notify each time.
                if (!iBorderWidth.Equals(value))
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
                // Notifies when the current family is empty or the family, size or attributes
                // differ.
                if (iFont.FontFamily.IsNullOrEmpty()  || !iFont.FontFamily.Equals(value.FontFamily) || iFont.FontSize != value.FontSize || iFont.FontAttributes != value.FontAttributes)
                {
                    // Example: with Arial at 14 stored, Arial at 14 bold notifies because the
                    // attributes differ, while the same Arial at 14 does not.
                    iFont = value;
                    OnPropertyChanged("Font");
                }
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
                if (iIcon.IsNullOrEmpty() || !iIcon.Equals(value) )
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
        public DatePicker()
        {

        }
        #endregion
        #region Methods

        public DatePicker SetAlignment(TextAlignment align)
        {
            Alignment = align;
            return this;
        }

        public DatePicker SetBackgroundImage(string bgImg)
        {
            BackgroundImage = bgImg;
            return this;
        }

        public DatePicker SetBorderColor(Color color)
        {
            BorderColor = color;
            return this;
        }

        public DatePicker SetBorderWidth(float width)
        {
            BorderWidth = width;
            return this;
        }

        public DatePicker SetClipToBounds(bool val)
        {
            ClipsToBound = val;
            return this;
        }

        public DatePicker SetCornerRadius(float radius)
        {
            CornerRadius = radius;
            return this;
        }

        public DatePicker SetFont(Font font)
        {
            Font = font;
            return this;
        }

        public DatePicker SetIcon(string icon)
        {
            Icon = icon;
            return this;
        }

        public DatePicker SetTextColor(Color color)
        {
            // Writes the inherited TextColor as a local value, which outranks a style setter for
            // it.
            TextColor = color;
            return this;
        }

        public DatePicker SetTextMarginHorizontal(float margin)
        {
            TextMarginHorizontal = margin;
            return this;
        }
        #endregion
    }
}
