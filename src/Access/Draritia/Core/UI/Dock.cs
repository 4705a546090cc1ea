/*
 * The four sides an item, such as an icon, can be docked to.
 */
namespace Draritia.Core.UI {
  public enum Dock {
    Left, Top,
    Right, Bottom,
  }
}
