/*
 * Extends the platform time picker with extra look settings (border, corner radius, background
 * image, icon, font, text margin, alignment and a minute step), which the picker here only stores.
 * Each setter raises PropertyChanged with a name string when its value changes, and that is how
 * code watching the control learns of the change. TimePickerProperty holds the name used for the
 * minute step. The Set methods wrap the properties and return the picker so that calls can be
 * chained.
 */
using System;
using System.ComponentModel;
using Draritia.Core.Utils;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace Draritia.Core.UI
{
    /// <summary>
    /// Adds the minute-step name to the names inherited from Property, so listeners and the
    /// MinuteInterval setter use the same string.
    /// </summary>
    public class TimePickerProperty : Property
    {
        public const string MinuteInterval = "MinuteInterval";
    }

    public class TimePicker : Xamarin.Forms.TimePicker, INotifyPropertyChanged
    {
        #region private fields
        private TextAlignment iAlignment;
        private string iBackgroundImage = string.Empty;
        private float iBorderWidth = 0;
        private Color iBorderColor = Color.Transparent;
        private bool iClipsToBound = false;
        private float iCornerRadius = 0;
        private Font iFont = Font.Default;
        /// <summary>
        /// Used as the icon until Icon is set.
        /// </summary>
        private string iIcon = "clock.png";
        /// <summary>
        /// The minute step defaults to 1 and has no Set method, so it changes only through the
        /// property.
        /// </summary>
        private int iMinuteInterval = 1;
        private float iTextMarginHorizontal = 0;
        #endregion

        #region public properties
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
                    // The raised name is TextAlignment, not Alignment, so listeners must match on
                    // that string.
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
                // Compares through string.Equals, so a null current value is handled as well as
                // the empty default.
                if (((iBackgroundImage.IsNullOrEmpty() && !value.IsNullOrEmpty()) || !string.Equals(iBackgroundImage, value)))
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
                // Compares through Color.Equals, so setting the same colour again raises nothing.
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
				// Raises the change on every set, even when the font is the same.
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
                // An empty or null current icon always accepts the new value and raises the
                // change, even when that value is also empty; otherwise only a different name
                // does.
                if (iIcon.IsNullOrEmpty() || !iIcon.Equals(value))
                {
                    iIcon = value;
                    OnPropertyChanged("Icon");
                }
            }
        }

        public int MinuteInterval
        {
            get
            {
                return iMinuteInterval;
            }
            set
            {
                if (iMinuteInterval != value)
                {
                    iMinuteInterval = value;
                    // Uses the shared constant, so the raised name matches
                    // TimePickerProperty.MinuteInterval.
                    OnPropertyChanged(TimePickerProperty.MinuteInterval);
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


        #region public methods
        public TimePicker()
        {

        }

        /// <summary>
        /// Each Set method returns this picker, as in new
        /// TimePicker().SetBorderWidth(1).SetCornerRadius(4).
        /// </summary>
        public TimePicker SetAlignment(TextAlignment align)
        {
            Alignment = align;
            return this;
        }

        public TimePicker SetBackgroundImage(string bgImg)
        {
            BackgroundImage = bgImg;
            return this;
        }

        public TimePicker SetBorderColor(Color color)
        {
            BorderColor = color;
            return this;
        }

        public TimePicker SetBorderWidth(float width)
        {
            BorderWidth = width;
            return this;
        }

        public TimePicker SetClipToBounds(bool val)
        {
            ClipsToBound = val;
            return this;
        }
        public TimePicker SetCornerRadius(float radius)
        {
            CornerRadius = radius;
            return this;
        }

        public TimePicker SetFont(Font font)
        {
            Font = font;
            return this;
        }

        public TimePicker SetIcon(string icon)
        {
            Icon = icon;
            return this;
        }

        public TimePicker SetTextColor(Color color)
        {
            // Sets the platform picker's own TextColor bindable property, so the change is raised
            // by the base control and not through a custom name here.
            TextColor = color;
            return this;
        }

        public TimePicker SetTextMarginHorizontal(float margin)
        {
            TextMarginHorizontal = margin;
            return this;
        }


        #endregion
    }
}
