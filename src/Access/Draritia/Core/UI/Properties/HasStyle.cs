/*
 * Anything carrying a settable style name, as ViewCell does.
 */
namespace Draritia.Core.UI.Properties { 

  public interface HasStyle {
    string StyleName {get;set;}
  }
}
