/*
 * Declares enter and exit callbacks that each receive TransitionProps.
 */
namespace com.cyrodor.Access.CyroDor.UI.Pages
{
    public interface ITransitionListener
    {
        void onEnter(TransitionProps props);
        void onExit(TransitionProps props);
    }
}
