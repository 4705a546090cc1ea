/*
 * Picks a menu list cell's template for each item: a MenuCellViewModel whose IsVisible is false
 * gets the empty template, and every other one gets the normal template.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.MenuPage
{
    public class MenuCellDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate MenuCellDataTemplate { get; set; }

        public DataTemplate MenuCellEmptyDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The cast requires every item to be a MenuCellViewModel, so any other type throws.
            if (!((CyroDor.ViewModels.MenuPage.MenuCellViewModel)item).IsVisible)
                return MenuCellEmptyDataTemplate;

            return MenuCellDataTemplate;
        }
    }
}
