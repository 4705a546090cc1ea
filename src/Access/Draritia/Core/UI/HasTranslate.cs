/*
 * Contract for objects exposing a parameterless Translate call.
 */
namespace Draritia.Core.UI {

  using Cyteno.Core.Services;

  public interface HasTranslate {
    void Translate();
  }
}
