/*
 * Holds the display state of one tab for data binding and raises PropertyChanged on every property
 * set, even when the value is unchanged. Selection drives two derived values: setting IsSelected
 * copies the active or inactive color and image into TitleColor and ImageSource. Changing the
 * inactive color or image updates them right away while the tab is unselected. Changes to the
 * active color or image show only on the next IsSelected set, so set them before selecting.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.ViewModels
{
    using Color = Xamarin.Forms.Color;

    public class TabItemViewModel : INotifyPropertyChanged
    {
        private string activedImageSource;
        private string imageSource;
        private string unactivedImageSource;
        private string title;
        private bool isSelected;
        private ContentView tabContent;
        private ICommand tappedCommand;

        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// The defaults match the unselected state, since isSelected starts false, so TitleColor
        /// already shows the inactive color. ImageSource stays null until IsSelected or
        /// UnactivedImageSource is set.
        /// </summary>
        private Color titleColor = Color.Silver;
        private Color activedTitleColor = Color.Black;
        private Color unactivedTitleColor = Color.Silver;

        public Color TitleColor
        {
            get => titleColor;
            set
            {
                titleColor = value;
                this.NotifyPropertyChanged();
            }
        }

        public Color ActivedTitleColor
        {
            get => activedTitleColor;
            set
            {
                activedTitleColor = value;
                NotifyPropertyChanged();
            }
        }

        public Color UnactivedTitleColor
        {
            get => unactivedTitleColor;
            set
            {
                unactivedTitleColor = value;
                this.NotifyPropertyChanged();
            }
        }

        public string ActivedImageSource
        {
            get => activedImageSource;
            set
            {
                activedImageSource = value;
                this.NotifyPropertyChanged();
            }
        }

        public string ImageSource
        {
            get => imageSource;
            set
            {
                imageSource = value;
                this.NotifyPropertyChanged();
            }
        }

        public string UnactivedImageSource
        {
            get => unactivedImageSource;
            set
            {
                unactivedImageSource = value;
                this.NotifyPropertyChanged();
            }
        }

        public string Title
        {
            get => title;
            set
            {
                title = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Assigning the same value again still re-applies the derived color and image.
        /// </summary>
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                this.NotifyPropertyChanged();
            }
        }

        public ContentView TabContent
        {
            get => tabContent;
            set
            {
                tabContent = value;
                this.NotifyPropertyChanged();
            }
        }

        public ICommand TappedCommand
        {
            get => tappedCommand;
            set
            {
                tappedCommand = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// The event is raised before the derived updates, so listeners see IsSelected change
        /// first, then TitleColor and ImageSource. Those derived setters re-enter this method under
        /// names with no case here, so the chain stops after one level.
        /// </summary>
        protected virtual void NotifyPropertyChanged([CallerMemberName] String propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            switch (propertyName)
            {
                case "IsSelected" :
                    // With the defaults, IsSelected = true gives Black and IsSelected = false
                    // gives Silver.
                    TitleColor = IsSelected ? ActivedTitleColor : UnactivedTitleColor;
                    
                    ImageSource = IsSelected ? ActivedImageSource : UnactivedImageSource;
                    break;
                // There are no cases for the active color or image, so while the tab is selected,
                // edits to those are not shown until IsSelected is set again.
                case "UnactivedImageSource" : if (!IsSelected) ImageSource = UnactivedImageSource;
                    break;
                case "UnactivedTitleColor" : if (!IsSelected) TitleColor = UnactivedTitleColor;
                    break;
            }
        }
    }
}
