/*
 * Closes the last open context menu and reports whether one is open.
 */
namespace Platform
{
    public interface IContextMenuService
    {
        void CloseLastContextMenu();
        bool IsContextMenuOpen();
    }
}
