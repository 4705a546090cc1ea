/*
 * Static entry point for a SecurityService that saves, loads and removes keyed byte and string
 * values and reports device state; each method only forwards to Service. Service is resolved from
 * the Xamarin.Forms DependencyService on first use unless setEngine or SetSecurityService assigned
 * one earlier; either setter can replace it at any time.
 */
using Xamarin.Forms;

namespace Cyteno.Core.Services
{
  public static class Security
  {
    public static SecurityService Service 
    { 
      get
      {
        // Double-checked locking: only callers that find no service take the lock, and the second
        // check keeps two threads from resolving it twice. If DependencyService returns null, the
        // next access tries again.
        if (iService == null)
          lock (securityServiceLock)
            if (iService == null)
              iService =  DependencyService.Get<SecurityService>();
        return iService;
      }
    }
    /// <summary>
    /// Does the same as SetSecurityService; neither setter takes the lock.
    /// </summary>
    public static void setEngine(SecurityService engine) { iService = engine; }
    public static void SetSecurityService(SecurityService securityService) 
    { 
      iService = securityService; 
    }

    public static byte[] LoadBytes(string key, bool synchronizable = false)
    {
      return Service.LoadBytes(key, synchronizable);
    }
    
    public static string LoadString(string key, bool synchronizable = false)
    {
      return Service.LoadString(key, synchronizable);
    }
    
    public static bool Remove(string key)
    {
      return Service.Remove(key);
    }
    
    public static bool Save(string key, byte[] data, bool synchronizable = false)
    {
      return Service.Save(key, data, synchronizable);
    }
    
    public static bool Save(string key, string data, bool synchronizable = false)
    {
      return Service.Save(key, data, synchronizable);
    }
    
    public static bool InitDeviceState()
    {
      return Service.InitDeviceState();
    }
    public static bool IsDeviceLocked()
    {
      return Service.IsDeviceLocked();
    }

    public static void RemoveWithGeneric(string key, string generic = "")
    {
      Service.RemoveWithGeneric(key, generic);
    }
    
    public static void ListAllRecords()
    {
      Service.ListAllRecords();
    }

    /// <summary>
    /// Stored separately; none of the forwarding methods here use it.
    /// </summary>
    public static ISecureStorage ISecureStorage { get; set; } = null;

    private static readonly object securityServiceLock = new object();
    private static SecurityService iService = null;

  }
}
