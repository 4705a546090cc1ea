/*
 * Notification rule model that the base class maps to and from server JSON, looking up each
 * property's API name with GetPropertyAPIName. Writes send users and readers as id lists under
 * USER_KEYS and READER_KEYS, while reads return full objects under USERS and READERS. parseList
 * and toJsonArray handle those list keys. Status is worked out on read from whether this device is
 * in the DEVICES list, then sent back as an enum name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Cyteno.Core.JSON;
using Cyteno.Core.Services;

#pragma warning disable 1591

namespace com.cyrodor.Access.Models
{
  public class NotificationRule : BaseIdentity
  {
    private const string TAG = "NotificationRule";

    public const string NOTIFICATION_RULE_KEY = "NOTIFICATION_RULE_KEY";

    public NotificationRule() { }

    /// <summary>
    /// Numbered 0 and 1, but toJsonCustom sends the name text, not the number.
    /// </summary>
    public enum NotificationRuleStatus
    {
      ENABLE = 0,
      DISABLE = 1,
    }

    [DataMember(Name = "NAME")]
    public string NotificationRuleName { get; set; }

    [DataMember(Name = "DESCRIPTION")]
    public string NotificationRuleDescription { get; set; }

    /// <summary>
    /// Stays DISABLE unless a parsed DEVICES list contains this device.
    /// </summary>
    [DataMember(Name = "STATUS")]
    public NotificationRuleStatus Status { get; set; } = NotificationRuleStatus.DISABLE;

    [DataMember(Name = "ACTIONS")]
    public IList<string> NotificationRuleActions { get; set; }

    [DataMember(Name = "USER_KEYS")] // Write
    public IList<long> UserIds { get; set; }

    [DataMember(Name = "READER_KEYS")] // Write
    public IList<long> SensorIds { get; set; }

    [DataMember(Name = "USERS")]  // Read
    public IList<User> Users { get; set; }

    [DataMember(Name = "READERS")] // Read
    public IList<Reader> Sensors { get; set; }

    [DataMember(Name = "DEVICES")]
    public IList<DeviceInfo> Devices { get; set; }

    /// <summary>
    /// NOTIFICATION_RULE_KEY fills the inherited ID.
    /// </summary>
    protected override IDictionary<string, string> fieldMap()
    {
      var final = base.fieldMap();
      final[NOTIFICATION_RULE_KEY] = "ID";
      return final;
    }

    /// <summary>
    /// The base class parses the array first; the branches below then set the typed lists. A failed
    /// parse of users, readers or devices is logged and leaves that property as it was.
    /// </summary>
    protected override void parseList(string serverKey, JSONArray array)
    {
      base.parseList(serverKey, array);

      if (serverKey == GetPropertyAPIName("Users"))
      {
        try
        {
          Users = this.genericParse<User>(array);
        }
        catch (Exception e)
        {
          Log.Exception(TAG, e.Message, e);
        }
      }
      else if (serverKey == GetPropertyAPIName("Sensors"))
      {
        try
        {
          Sensors = this.genericParse<Reader>(array);
        }
        catch (Exception e)
        {
          Log.Exception(TAG, e.Message, e);
        }
      }
      else if (serverKey == GetPropertyAPIName("Devices"))
      {
        try
        {
          Devices = this.genericParse<DeviceInfo>(array);
          // Enabled only for this device: with devices whose Udid values are A and B, a device
          // whose UDID is B gets ENABLE, one with C gets DISABLE, and an empty list gives DISABLE.
          Status = Devices.Count > 0 && (Devices.Any(d => d.Udid == Device.Info.UDID))
            ? NotificationRuleStatus.ENABLE : NotificationRuleStatus.DISABLE;
        }
        catch (Exception e)
        {
          Log.Exception(TAG, e.Message, e);
        }
      }
      else if (String.Equals(serverKey, GetPropertyAPIName("NotificationRuleActions")))
      {
        // Rebuilds the list from scratch, turning each element into a string with
        // Convert.ToString, so a numeric element 5 becomes "5".
        NotificationRuleActions = new List<string>();
        for (int i = 0; i < array.Length(); i++)
        {
          var item = array.Get(i);
          NotificationRuleActions.Add(Convert.ToString(item));
        }
        return;
      }
    }

    /// <summary>
    /// Writes the id lists and the actions as flat JSON arrays of values; a null list, or any other
    /// key, falls through to the base class.
    /// </summary>
    protected override JSONArray toJsonArray(string key)
    {
      if (key == GetPropertyAPIName("UserIds"))
      {
        if (UserIds != null)
        {
          var JSONArray = new JSONArray();
          foreach (long id in UserIds)
          {
            JSONArray.Put(id);
          }
          return JSONArray;
        }
      }
      else if (key == GetPropertyAPIName("SensorIds"))
      {
        if (SensorIds != null)
        {
          var JSONArray = new JSONArray();
          foreach (long id in SensorIds)
          {
            JSONArray.Put(id);
          }
          return JSONArray;
        }
      }
      else if (key == GetPropertyAPIName("NotificationRuleActions"))
      {
        if (NotificationRuleActions != null)
        {
          var JSONArray = new JSONArray();
          foreach (string action in NotificationRuleActions)
          {
            JSONArray.Put(action);
          }
          return JSONArray;
        }
      }
      return base.toJsonArray(key);
    }

    /// <summary>
    /// Status goes out as the enum name, "ENABLE" or "DISABLE", not as its number.
    /// </summary>
    protected override bool toJsonCustom(string key, JSONObject jObj)
    {
      if (key == GetPropertyAPIName("Status"))
      {
        jObj.Put(key, Enum.GetName(typeof(NotificationRuleStatus), Status));
        return true;
      }
      return base.toJsonCustom(key, jObj);
    }
  }
}
