/*
 * Concrete, empty subclass that MenuPageViewModel instantiates for every menu entry.
 */
namespace com.cyrodor.Access.CyroDor.ViewModels.MenuPage
{
    public class MenuCellViewModel : BaseMenuCellViewModel
    {
    }
}
