/*
 * Extends the Xamarin.Forms label with border, clipping, corner radius, icon and horizontal text
 * margin values held in private fields and announced through PropertyChanged when they change.
 * Alignment, background color, font and text color are not kept here: their Set methods write the
 * inherited Label properties directly. Every Set method returns the same label for chaining.
 */
using System.ComponentModel;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace Draritia.Core.UI
{
    public class Label : Xamarin.Forms.Label, INotifyPropertyChanged
    {

        #region Attribute

        /// <summary>
        /// Transparent until set, so setting Transparent first raises nothing.
        /// </summary>
        private Color iBorderColor = Color.Transparent;
        private float iBorderWidth;
        private bool iClipsToBound;
        private float iCornerRadius;
        private string iIcon = string.Empty;
        private float iTextMarginHorizontal;



        #endregion
        #region Interface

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
                    // Uses Property.CORNER_RADIUS, whose value "CornerRadius" is the literal the
                    // other controls here raise, so one listener name covers all of them.
                    OnPropertyChanged(Property.CORNER_RADIUS);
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
                // The icon starts empty, so the first assignment always notifies, even of an empty
                // string; after that only a different value does.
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
                    OnPropertyChanged(Property.TEXT_MARGIN_HORIZONTAL);
                }
            }
        }

        #endregion
        #region Constructor

        public Label() : base()
        {
            // iClipsToBound already starts false, so this assignment finds no change and raises no
            // PropertyChanged.
            ClipsToBound = false;
            // Both are local values, so they outrank TextColor and BackgroundColor setters from an
            // implicit style.
            TextColor = Color.White;
            BackgroundColor = Color.Transparent;
        }
        
        #endregion

        #region Methods
        
        public Label SetAlignment(TextAlignment align)
        {
            // Sets only the horizontal alignment; vertical alignment keeps its current value.
            HorizontalTextAlignment = align;
            return this;
        }

        public Label SetBackgroundColor(Color bgColor)
        {
            BackgroundColor = bgColor;
            return this;
        }

        public Label SetBorderColor(Color color)
        {
            BorderColor = color;
            return this;
        }

        public Label SetBorderWidth(float width)
        {
            BorderWidth = width;
            return this;
        }

        public Label SetClipToBounds(bool val)
        {
            ClipsToBound = val;
            return this;
        }

        public Label SetCornerRadius(float radius)
        {
            CornerRadius = radius;
            return this;
        }

        public Label SetFont(Xamarin.Forms.Font value)
        {
            // Copies attributes, family and size one at a time into the inherited font properties
            // instead of storing the Font value, so the label reports them through its usual font
            // properties.
            FontAttributes = value.FontAttributes;
            FontFamily = value.FontFamily;
            FontSize = value.FontSize;
            return this;
        }

        public Label SetIcon(string icon)
        {
            Icon = icon;
            return this;
        }

        public Label SetTextColor(Color color)
        {
            TextColor = color;
            return this;
        }

        public Label SetTextMarginHorizontal(float margin)
        {
            TextMarginHorizontal = margin;
            return this;
        }
        #endregion
    }
}
