/*
 * Declares one callback that receives the EnumViewModel of a checked item.
 */
namespace com.cyrodor.Access.CyroDor.ViewModels.EnumPage.ActionCommands
{
    public interface IEnumPageAction
    {
        void CheckedAction(EnumViewModel model);
    }
}
