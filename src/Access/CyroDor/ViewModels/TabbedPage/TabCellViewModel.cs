/*
 * Holds one tab's title, content and icons. Its title colour and shown icon follow IsSelected:
 * black with ActivedImageSource when selected, silver with UnactivedImageSource otherwise.
 * NotifyPropertyChanged applies these whenever IsSelected or UnactivedImageSource is set.
 */
namespace com.cyrodor.Access.CyroDor.ViewModels.TabbedPage
{
    using com.cyrodor.Access.ViewModels;
    using System.Runtime.CompilerServices;
    using Xamarin.Forms;

    public class TabCellViewModel : CellViewModel
    {
        #region Fields

        private bool isSelected;
        private string title;
        /// <summary>
        /// Silver matches the unselected colour set in NotifyPropertyChanged, so a new tab starts
        /// looking unselected.
        /// </summary>
        private Color titleColor = Color.Silver;
        private ContentView content;

        /// <summary>
        /// Starts empty and gets a real value once IsSelected or UnactivedImageSource is set.
        /// </summary>
        private string      imageSource = string.Empty;
        private string activedImageSource;
        private string unactivedImageSource;

        #endregion

        /// <summary>
        /// Plain value without change notification.
        /// </summary>
        public int Key {get; set;}

        #region Properties

        public bool IsSelected
        {
            get => this.isSelected;

            set
            {
                this.isSelected = value;
                this.NotifyPropertyChanged();
            }
        }

        public string Title
        {
            get => this.title;
            set
            {
                this.title = value;
                this.NotifyPropertyChanged();
            }
        }

        public Color TitleColor
        {
            get => this.titleColor;
            set
            {
                this.titleColor = value;
                this.NotifyPropertyChanged();
            }
        }

        public ContentView Content
        {
            get => this.content;
            set
            {
                this.content = value;
                this.NotifyPropertyChanged();
            }
        }

        public string ActivedImageSource
        {
            get => this.activedImageSource;
            set
            {
                this.activedImageSource = value;
                NotifyPropertyChanged();
            }
        }

        public string ImageSource
        {
            get => this.imageSource;
            set
            {
                this.imageSource = value;
                this.NotifyPropertyChanged();
            }
        }

        public string UnactivedImageSource
        {
            get => this.unactivedImageSource;
            set
            {
                this.unactivedImageSource = value;
                NotifyPropertyChanged();
            }
        }

        #endregion

        /// <summary>
        /// Changing ActivedImageSource alone does not update ImageSource; the new value is applied
        /// at the next IsSelected assignment. Setting TitleColor and ImageSource here re-enters
        /// this method, but neither name matches a case.
        /// </summary>
        protected override void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.NotifyPropertyChanged(propertyName);

            switch (propertyName)
            {
                case nameof(this.IsSelected):
                    this.TitleColor = this.IsSelected ? Color.Black : Color.Silver;
                    this.ImageSource = this.IsSelected  ? this.ActivedImageSource : this.UnactivedImageSource;
                    break;

                case nameof(this.UnactivedImageSource):
                    // A new inactive icon shows at once only when the tab is unselected; a
                    // selected tab keeps its active icon.
                    if( ! this.IsSelected)
                        this.ImageSource = this.UnactivedImageSource;
                    break;
            }
        }
    }
}
