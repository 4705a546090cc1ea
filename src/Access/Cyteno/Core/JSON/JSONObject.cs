/*
 * Holds a JSON object as a string-keyed dictionary with getters that return a default when the key
 * is absent, and renders it back to JSON text. The JObject constructor converts the object to a
 * plain dictionary and wraps nested arrays and objects as JSONArray and JSONObject.
 * Language-specific strings are stored Base64-encoded under "key[language]" by Put(key, language,
 * value) and read back, with a fallback to the plain key, by GetString(key, language). Put with a
 * null value removes the key instead of storing null.
 */
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Cyteno.Core.JSON
{
  public class JSONObject
  {
    public static readonly object NULL = new object();

    private IDictionary<string, object> iDictionary = new Dictionary<string, object>();

    #region Constructors
    public JSONObject()
    {
    }

    public JSONObject(JObject src)
    {
      // After ToObject, primitive values are plain CLR values rather than tokens, while nested
      // containers stay JArray or JObject and are wrapped below; integers therefore arrive as
      // long, which GetInt handles.
      foreach (var pair in src.ToObject<Dictionary<string, object>>())
      {
        var obj = pair.Value;

        if (obj is JArray)
        {
          iDictionary[pair.Key] = new JSONArray((JArray)pair.Value);
        }
        else if (obj is JObject)
        {
          iDictionary[pair.Key] = new JSONObject((JObject)pair.Value);
        }
        else
        {
          iDictionary[pair.Key] = pair.Value;
        }
      }
    }

    public JSONObject(string src) :
        this(JObject.Parse(src))
    {
    }
    #endregion

    public object Get(string key, object defaultValue = null)
    {
      return Has(key) ? iDictionary[key] : defaultValue;
    }

    public bool GetBoolean(string key, bool defaultValue = false)
    {
      var retVal = defaultValue;

      // Unboxing needs an exact bool; any other stored type throws InvalidCastException, which is
      // not caught here.
      if (Has(key))
        retVal = (bool)iDictionary[key];

      return retVal;
    }

    public int GetInt(string key, int defaultValue = 0)
    {
      var retVal = defaultValue;

      if (Has(key))
      {
        try
        {
          var value = iDictionary[key];
          // A long outside int range, e.g. 3000000000, makes Convert.ToInt32 throw
          // OverflowException; that, or any non-int non-long value, is logged and the default is
          // returned.
          retVal = value is long ? Convert.ToInt32((long)value) : (int)value;
        }
        catch(Exception e)
        {
          Log.Exception("GetInt", "Exception", e);
        }
      }

      return retVal;
    }

    public JSONArray GetJSONArray(string key, JSONArray defaultValue = null)
    {
      var retVal = defaultValue;

      if (Has(key))
        retVal = (JSONArray)iDictionary[key];

      return retVal;
    }

    public JSONObject GetJSONObject(string key, JSONObject defaultValue = null)
    {
      var retVal = defaultValue;

      if (Has(key))
        retVal = (JSONObject)iDictionary[key];

      return retVal;
    }

    public long GetLong(string key, long defaultValue = 0)
    {
      var retVal = defaultValue;

      // Unboxing needs an exact long, so a value stored as int through Put throws
      // InvalidCastException.
      if (Has(key))
        retVal = (long)iDictionary[key];

      return retVal;
    }

    public string GetString(string key)
    {
      // An absent key yields the empty string, not null.
      var retVal = string.Empty;

      if (Has(key))
        retVal = (string)iDictionary[key];

      return retVal;
    }

    public string GetString(string key, string language, string defaultValue = null)
    {
      var retVal = defaultValue;

      // For key "name" and language "de" the lookup tries "name[de]" first, then "name"; both are
      // Base64-decoded, so the plain key must also hold an encoded value.
      if (Has(key + "[" + language + "]"))
        retVal = ((string)iDictionary[key + "[" + language + "]"]).Base64Decode();
      else if (Has(key))
        retVal = ((string)iDictionary[key]).Base64Decode();

      return retVal;
    }

    /// <summary>
    /// The key's value, as Get gives it (null when the key is absent).
    /// </summary>
    public object this[string key]
    {
      get { return Get(key); }
    }

    /// <summary>
    /// The object the JSON text holds, as the string constructor reads it.
    /// </summary>
    public static JSONObject Parse(string src)
    {
      return new JSONObject(src);
    }

    public bool Has(string key)
    {
      return iDictionary.ContainsKey(key);
    }

    public int Length()
    {
      return iDictionary.Count;
    }

    public JSONObject Put(string key, object value)
    {
      // A null value deletes the key, so Has and Length never count it.
      if (value == null)
      {
        if (Has(key))
          iDictionary.Remove(key);
      }
      else
      {
        iDictionary[key] = value;
      }

      return this;
    }

    public JSONObject Put(string key, string language, string value)
    {
      if (value == null)
      {
        // Only the language entry is removed; the plain-key fallback written earlier stays.
        if (Has(key + "[" + language + "]"))
          iDictionary.Remove(key + "[" + language + "]");
      }
      else
      {
        iDictionary[key + "[" + language + "]"] = value.Base64Encode();

        // The first language written also fills the plain key, so it becomes the fallback; later
        // languages never overwrite it.
        if (!Has(key))
          iDictionary[key] = value.Base64Encode();
      }

      return this;
    }

    public override string ToString()
    {
      // Pairs are joined with commas in the dictionary's enumeration order; the key text is placed
      // between quotes as it is.
      return "{" + string.Join(",", iDictionary.Select(p => "\"{0}\":{1}".Expand(p.Key, ToString(p.Value))).ToArray()) + "}";
    }

    private string ToString(object obj)
    {
      if (obj == null)
      {
        return "null";
      }

      if (obj is JValue)
      {
        obj = ((JValue)obj).Value;
      }

      if (obj is bool)
      {
        return ((bool)obj) ? "true" : "false";
      }
      else if (obj is string)
      {
        // Wraps the text in double quotes and escapes quotes, backslashes and control characters.
        return JsonConvert.ToString((string)obj, '"', StringEscapeHandling.Default);
      }
      else if (obj is double)
      {
        // The en-US culture keeps a period as the decimal separator, e.g. 0.25 renders "0.25".
        return ((double)obj).ToString(new CultureInfo("en-US"));
      }
      else if (obj.GetType().GetTypeInfo().IsCollection() || obj.GetType().GetTypeInfo().IsArray)
      {
        // Arrays, and types the IsCollection check accepts, are serialized whole by Newtonsoft.
        return JsonConvert.SerializeObject(obj);
      }

      // Remaining values, including long and nested JSONArray or JSONObject, use their own
      // ToString.
      return obj.ToString();
    }

  }
}
