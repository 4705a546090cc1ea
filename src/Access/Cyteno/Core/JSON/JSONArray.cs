/*
 * Wraps a parsed JSON array as an ordered list that is read by index through typed getters and
 * written back to JSON text. The JArray constructor walks the elements once and wraps nested
 * arrays and objects in JSONArray and JSONObject, so GetJSONArray and GetJSONObject only cast.
 * ToString joins each element's rendering; nested wrappers fall through to Convert.ToString, which
 * calls their own ToString.
 */
using Cyteno.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Cyteno.Core.JSON
{
  /// <summary>
  /// Nested JArray and JObject values become JSONArray and JSONObject. Every other element is kept
  /// as the parsed JToken; the typed getters convert it and serializing unwraps it.
  /// </summary>
  public class JSONArray
  {
    /// <summary>
    /// Elements in insertion order; they may be wrappers, JTokens from parsing, or whatever Put
    /// appended unchanged.
    /// </summary>
    private IList<object> iList = new List<object>();

    #region Constructors
    public JSONArray()
    {
    }

    public JSONArray(JArray src)
    {
      foreach(var value in src)
      {
        if (value is JArray)
        {
          iList.Add(new JSONArray((JArray)value));
        }
        else if (value is JObject)
        {
          iList.Add(new JSONObject((JObject)value));
        }
        else
        {
          iList.Add(value);
        }
      }
    }

    public JSONArray(string src) :
        this(JArray.Parse(src))
    {
    }
    #endregion

    public object Get(int index)
    {
      return iList[index];
    }

    public bool GetBoolean(int index)
    {
      // Parsed tokens are converted; other elements are unboxed without converting. A mismatched
      // element type or an out-of-range index throws.
      return iList[index] is JToken ? ((JToken)iList[index]).ToObject<bool>() : (bool)iList[index];
    }

    public int GetInt(int index)
    {
      return iList[index] is JToken ? ((JToken)iList[index]).ToObject<int>() : (int)iList[index];
    }

    public JSONArray GetJSONArray(int index)
    {
      return (JSONArray)iList[index];
    }

    public JSONObject GetJSONObject(int index)
    {
      return (JSONObject)iList[index];
    }

    public long GetLong(int index)
    {
      return iList[index] is JToken ? ((JToken)iList[index]).ToObject<long>() : (long)iList[index];
    }
    public string GetString(int index)
    {
      return iList[index] is JToken ? ((JToken)iList[index]).ToObject<string>() : (string)iList[index];
    }

    public int Length()
    {
      return iList.Count;
    }

    public JSONArray Put(object value)
    {
      // Nothing is converted here, so the typed getters later unbox it and must match its exact
      // stored type.
      iList.Add(value);
      return this;
    }

    public override string ToString()
    {
      // An empty list renders as "[]"; elements are joined with commas and no spaces.
      return "[" + string.Join(",", iList.Select(p => "{0}".Expand(ToString(p))).ToArray()) + "]";
    }

    private string ToString(object obj)
    {
      // Unwrapping first lets a JValue holding true render as "true" instead of Convert's "True",
      // and a null token as "null".
      if (obj is JValue)
      {
        obj = ((JValue)obj).Value;
      }

      if (obj == null)
      {
        return "null";
      }

      if (obj is bool)
      {
        return ((bool)obj) ? "true" : "false";
      }
      else if (obj is string)
      {
        // Quotes and escapes the text, so a stored quote character becomes \" in the output.
        return JsonConvert.ToString((string)obj);
      }

      // Invariant culture keeps 1.5 as "1.5" on devices whose culture would write "1,5".
      return Convert.ToString(obj, CultureInfo.InvariantCulture);
    }

  }
}
