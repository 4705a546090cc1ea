/*
 * Generic typed variable store keyed by string. SetVariable and RemoveVariable return the store,
 * so calls can be chained.
 */
namespace Draritia.Core.UI.Properties { 

  public interface ExtendProperty {

    T GetVariable<T>(string key);

    bool HasVariable(string key);

    ExtendProperty SetVariable<T>(string key, T value);

    ExtendProperty RemoveVariable(string key);
  }
}
