/*
 * Extends the Xamarin.Forms entry with alignment, background color and image, border, clipping,
 * corner radius, font, icon and horizontal text margin values, each held in a private field and
 * announced through PropertyChanged. It also adds a plain OneTimeCode flag that raises nothing.
 * BackgroundColor hides the inherited VisualElement member of the same name, so code that reaches
 * this control through a base-class reference reads and writes the inherited value instead. The
 * Set methods call the setters and return the same entry for chaining.
 */
using System.ComponentModel;
using Cyteno.Core.Extensions;

namespace Draritia.Core.UI
{
    public class Entry : Xamarin.Forms.Entry, INotifyPropertyChanged
    {
        #region Attribute

        private Xamarin.Forms.TextAlignment iAlignment;
        private Xamarin.Forms.Color iBackgroundColor = Xamarin.Forms.Color.Transparent;
        private string iBackgroundImage;
        private Xamarin.Forms.Color iBorderColor = Xamarin.Forms.Color.Transparent;
        private float iBorderWidth;
        private bool iClipsToBound;
        private float iCornerRadius;
        private Xamarin.Forms.Font iFont = Xamarin.Forms.Font.Default;
        private string iIcon = string.Empty;
        private float iTextMarginHorizontal;


        public bool OneTimeCode { get; set; }

        #endregion
        #region Interface

        public Xamarin.Forms.TextAlignment Alignment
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
                    // name.
                    OnPropertyChanged("TextAlignment");
                }
            }
        }

        /// <summary>
        /// The inherited BackgroundColor bindable property is left untouched. Only iBackgroundColor
        /// changes, and the change reaches other code solely through PropertyChanged under
        /// "BackgroundColor".
        /// </summary>
        public Xamarin.Forms.Color BackgroundColor
        {
            get
            {
                return iBackgroundColor;
            }
            set
            {
                if (!iBackgroundColor.Equals(value))
                {
                    iBackgroundColor = value;
                    OnPropertyChanged(Property.BACKGROUND_COLOR);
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
                // The image starts null. A null assignment is ignored and keeps the old image,
                // while any non-null value, even the one already stored, is kept and announced, so
                // setting "bg.png" twice notifies twice.
                if (value != null)
                {
                    iBackgroundImage = value;
                    OnPropertyChanged(Property.BACKGROUND_IMAGE);
                }
            }
        }

    public Xamarin.Forms.Color BorderColor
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
                if (iBorderWidth != value )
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

        public new Xamarin.Forms.Font Font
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
                // Because && binds before ||, the test is "stored empty and new non-empty" or "the
                // two differ by string.Equals". So "" to "a.png" and "" to null notify, while
                // "a.png" to "a.png" and null to null do not.
                if (iIcon.IsNullOrEmpty() && !value.IsNullOrEmpty() || !string.Equals(iIcon, value))
                {
                    iIcon = value;
                    OnPropertyChanged("Icon");
                }
            }
        }

        #endregion
        #region Constructor
        public Entry() : base()
        {
            // Black is set as a local value, so it outranks a TextColor setter from an implicit
            // style.
            TextColor = Xamarin.Forms.Color.Black;
        }
        #endregion
        #region Methods

        public Entry SetAlignment(Xamarin.Forms.TextAlignment align)
        {
            Alignment = align;
            return this;
        }

        public Entry SetBackgroundColor(Xamarin.Forms.Color color)
        {
            BackgroundColor = color;
            return this;
        }

        public Entry SetBackgroundImage(string bgImg)
        {
            BackgroundImage = bgImg;
            return this;
        }

        public Entry SetBorderColor(Xamarin.Forms.Color color)
        {
            BorderColor = color;
            return this;
        }

        public Entry SetBorderWidth(float width)
        {
            BorderWidth = width;
            return this;
        }

        public Entry SetClipToBounds(bool val)
        {
            ClipsToBound = val;
            return this;
        }

        public Entry SetCornerRadius(float radius)
        {
            CornerRadius = radius;
            return this;
        }

        public Entry SetFont(Xamarin.Forms.Font font)
        {
            Font = font;
            return this;
        }

        public Entry SetIcon(string icon)
        {
            Icon = icon;
            return this;
        }

        public Entry SetTextColor(Xamarin.Forms.Color color)
        {
            TextColor = color;
            return this;
        }

        public Entry SetTextMarginHorizontal(float margin)
        {
            TextMarginHorizontal = margin;
            return this;
        }
        #endregion
    }
}
