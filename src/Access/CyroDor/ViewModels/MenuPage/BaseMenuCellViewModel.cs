/*
 * Backs one menu entry whose icon and title colour follow IsSelected, and lazily builds and caches
 * a navigation page for that entry. CreatePage supplies the content page, which is wrapped in a
 * CustomNavigationPage on the first PageNav access and reused afterwards. CreateNewPage swaps in a
 * fresh page only when AlwaysCreateNewPage returns true. Reading PageNav also overwrites PageType
 * with the type of the wrapped root page.
 */
namespace com.cyrodor.Access.CyroDor.ViewModels.MenuPage
{
    using System;

    using Xamarin.Forms;

    using com.cyrodor.Access.ViewModels;
    using System.Runtime.CompilerServices;

    using com.cyrodor.Access.UI.Pages;
    using com.cyrodor.Access.CyroDor.UI.Pages.Base;

    public abstract class BaseMenuCellViewModel : CellViewModel
    {
        #region Fields

        private string icon;

        private Color titleColor = Color.Black;
        private bool isSelected;
        private bool isVisible = true;

        private Func<bool> alwaysCreateNewPage;

        #endregion Fields

        #region Events

        /// <summary>
        /// Reacts only to IsSelected: a selected entry shows EnabledIcon in black, an unselected
        /// one DisabledIcon in grey. Setting Icon and TitleColor re-enters this method, but those
        /// calls stop at the name check.
        /// </summary>
        protected override void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.NotifyPropertyChanged(propertyName);

            if (propertyName != nameof(this.IsSelected))
                return;

            if (this.IsSelected)
            {
                this.Icon = this.EnabledIcon;
                this.TitleColor = Color.Black;
            }
            else
            {
                this.Icon = this.DisabledIcon;
                this.TitleColor = Color.FromHex("#8c8e92");
            }
        }

        #endregion

        #region Properties

        public string Icon
        {
            get => this.icon;

            set
            {
                this.icon = value; this.NotifyPropertyChanged();
            }
        }

        public string EnabledIcon { get; set; }

        public string DisabledIcon { get; set; }

        public Color TitleColor
        {
            get => this.titleColor;

            set
            {
                this.titleColor = value; this.NotifyPropertyChanged();
            }
        }

        public bool IsSelected
        {
            get => this.isSelected;

            set
            {
                this.isSelected = value; this.NotifyPropertyChanged();
            }
        }

        public bool IsVisible
        {
            get => this.isVisible;

            set
            {
                this.isVisible = value; this.NotifyPropertyChanged();
            }
        }

        public Func<bool>  AlwaysCreateNewPage
        {
            get => this.alwaysCreateNewPage;

            set
            {
                this.alwaysCreateNewPage = value;
                this.NotifyPropertyChanged();
            }
        }

        public Type PageType { get; set; }

        public bool HasBackButton { get; set; }

        /// <summary>
        /// Write-only to outside code; only doCreatePage reads it.
        /// </summary>
        public Func<Page> CreatePage { private get; set; }

        private Page pageNav = null;
        public Page PageNav
        {
            get
            {
                // The first access builds the page; later accesses return the same instance until
                // CreateNewPage replaces it.
                if(null == this.pageNav)
                    this.pageNav = this.doCreatePage();

                // The cast holds because pageNav is only assigned from doCreatePage, which always
                // returns a CustomNavigationPage; a null RootPage leaves PageType null.
                this.PageType = ((CustomNavigationPage)this.pageNav).RootPage?.GetType();

                return this.pageNav;
            }
        }
        private Page doCreatePage()
        {
            var page = this.CreatePage?.Invoke();

            // Pages derived from BaseContentPage are marked as the detail root before wrapping;
            // other pages are wrapped as they are.
            var basePage = page as BaseContentPage;
            if(null != basePage)
                basePage.IsDetailRootPage = true;

            var navPage = new CustomNavigationPage(basePage ?? page);

            return navPage;
        }
        public void CreateNewPage()
        {
            // AlwaysCreateNewPage must be set before this is called, since the delegate is invoked
            // directly; a true result makes the next PageNav read return the new page.
            if(this.AlwaysCreateNewPage())
                this.pageNav = this.doCreatePage();
        }
        #endregion Properties
    }
}
