using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    /// <summary>
    /// Chooses a list cell template by whether the item is null.
    /// </summary>
    public class LoadingMoreCellDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate LastItemTemplate { get; set; }
        public DataTemplate ItemTemplate { get; set; }

        /// <summary>
        /// Any non-null item gets ItemTemplate. A null item is the only case that yields
        /// LastItemTemplate.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item != null)
                return ItemTemplate;

            return LastItemTemplate;
        }
    }
}
