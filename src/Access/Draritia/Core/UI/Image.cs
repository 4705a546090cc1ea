/*
 * Extends the Xamarin.Forms image with a Rounded flag and chainable setters for rounding, source
 * and requested size.
 */
using System;

using Xamarin.Forms;
using System.ComponentModel;

namespace Draritia.Core.UI
{
    public class Image : Xamarin.Forms.Image, INotifyPropertyChanged
    {
        #region Attribute

        private bool iRounded = false;

        #endregion
        #region Interface

        public bool Rounded {
            get {
                return iRounded;
            }
            // Notifies on every assignment, even an unchanged one, and does so under
            // Property.CLIPS_TO_BOUND ("ClipsToBound") rather than "Rounded", so listeners must
            // watch that name.
            set {
                iRounded = value;
                OnPropertyChanged(Property.CLIPS_TO_BOUND);
            }
        }

        #endregion
        #region Consturctor
        public Image() : base()
        {

        }

        /// <summary>
        /// Goes through the setter, so this constructor raises one notice even for false.
        /// </summary>
        public Image(bool rounded) : base() {
            Rounded = rounded;
        }
        #endregion
        #region Method

        public Image SetRounded(bool rounded) {
            Rounded = rounded;
            return this;
        }

        public Image SetSource(Xamarin.Forms.ImageSource src) {

            Source = src;
            return this;
        }


        public Image SetWidthRequest(double w) {

            WidthRequest = w;
            return this;
        }

        public Image SetHeightRequest(double h) {

            HeightRequest = h;
            return this;
        }
        #endregion
    }
}
