/*
 * Maps model properties to and from JSON objects through per-type tables that the first instance
 * of each concrete type builds. fieldMap gives server key to property name, and tagMap gives each
 * tag its list of server keys; the constructor stores both in static dictionaries keyed by the
 * type's full name. Parse walks the TAG_ALL keys and converts each JSON value by the property's
 * type, while toJson walks one tag's keys to build a POST, PUT or full body. Subclasses take over
 * single keys through the parseCustom, parseList, parseRef, toJsonCustom, toJsonArray and
 * toJsonRef hooks. Equals and GetHashCode compare only mapped properties.
 */
using com.cyrodor.Access.CoreUtils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Org.BouncyCastle.Utilities.Collections;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// fieldMap and tagMap are called from the Base constructor, before any subclass constructor
    /// body runs, so overrides must not depend on state a subclass constructor sets.
    /// </summary>
    public abstract class Base: Model
    {
        /// <summary>
        /// Tag names are the keys of tagMap: TAG_ALL drives Parse and toJson(), TAG_PUT drives
        /// toPut, TAG_POST drives toPost.
        /// </summary>
        public const string TAG_ALL = "ALL_PROPERTIES";
        public const string TAG_PUT = "PUT_REQUEST_DATA";
        public const string TAG_POST = "POST_REQUEST_DATA";
        private const string TAG = "Base";

        /// <summary>
        /// A fieldMap value equal to this marks a server key with no backing property; registration
        /// skips it, so only parseCustom or toJsonCustom can handle that key.
        /// </summary>
        protected const string CUSTOM_FIELD_API = "CUSTOM_FIELD_API";

        /// <summary>
        /// Guards the registration done in the constructor.
        /// </summary>
        private static readonly object Locker = new object();
        /// <summary>
        /// Type full name to true once that type's mappings are registered.
        /// </summary>
        private static IDictionary<string, bool> InitedMap = new Dictionary<string, bool>();
        /// <summary>
        /// Keyed by type full name, a dot and a tag, e.g. A.B.ALL_PROPERTIES; the value lists the
        /// server keys for that tag.
        /// </summary>
        private static IDictionary<string, string[]> TagMap = new Dictionary<string, string[]>();
        /// <summary>
        /// Keyed by type full name, a dot and a server key; the value is the property that key
        /// reads and writes.
        /// </summary>
        private static IDictionary<string, PropertyInfo> ServerMap = new Dictionary<string, PropertyInfo>();
        /// <summary>
        /// Type full name to the properties registered from fieldMap; Equals and GetHashCode look
        /// only at these.
        /// </summary>
        private static IDictionary<string, HashSet<PropertyInfo>> ServerClientTags = new Dictionary<string, HashSet<PropertyInfo>>();

        protected Base()
        {
            // Registration is per runtime type, so each subclass gets its own tables even when it
            // inherits fieldMap unchanged.
            var className = GetType().FullName;
            // The first check also reads the map under the lock, and the check inside the lock
            // stops two threads from registering the same type twice.
            bool inited;
            lock (Locker)
            {
                inited = InitedMap.ContainsKey(className);
            }
            if (!inited)
            {
                lock (Locker)
                {
                    if (!InitedMap.ContainsKey(className))
                    {
                        // The flag is set after the maps are filled. If an override of tagMap or
                        // fieldMap throws, the type is not marked as registered.
                        ServerClientTags[className] = new HashSet<PropertyInfo>();

                        // The default tagMap calls fieldMap itself, so with the defaults fieldMap
                        // runs twice during registration.
                        var tagMap = this.tagMap();
                        if (tagMap != null && tagMap.Count > 0)
                        {
                            foreach (var pair in tagMap)
                            {
                                // An existing entry for the same tag is overwritten, not merged.
                                TagMap[appendType(pair.Key)] = pair.Value;
                            }
                        }

                        var fieldMap = this.fieldMap();
                        if (fieldMap != null && fieldMap.Count > 0)
                        {
                            foreach (var pair in fieldMap)
                            {
                                if (string.Equals(pair.Value, CUSTOM_FIELD_API)) continue;

                                // A property name that does not resolve on this type is dropped
                                // without a log, and its server key later counts as unmapped.
                                var property = GetType().GetRuntimeProperty(pair.Value);
                                if (property != null)
                                {
                                    ServerMap[appendType(pair.Key)] = property;
                                    ServerClientTags[className].Add(property);
                                }
                            }
                        }
                        InitedMap[className] = true;
                    }
                }
            }
        }

        private string appendType(string key)
        {
            // Example: for type A.B and key USER_KEY this gives A.B.USER_KEY, so equal keys in
            // different types never collide.
            return GetType().FullName + "." + key;
        }

        /// <summary>
        /// By default all three tags list every server key from fieldMap, so POST, PUT and full
        /// bodies match; an empty fieldMap registers no tags, and toJson then throws for any tag.
        /// </summary>
        protected virtual IDictionary<string, string[]> tagMap()
        {
            var result = new Dictionary<string, string[]>();
            var fieldMap = this.fieldMap();
            if (fieldMap != null && fieldMap.Count > 0)
            {
                result[TAG_ALL] = fieldMap.Keys.ToArray();
                result[TAG_PUT] = fieldMap.Keys.ToArray();
                result[TAG_POST] = fieldMap.Keys.ToArray();
            }
            return result;
        }

        protected virtual IDictionary<string, string> fieldMap()
        {
            var result = new Dictionary<string, string>();
            // Collects every public property marked DataMember; the map goes from server name to
            // property name, and a later property with the same server name overwrites an earlier
            // one.
            var alreadyAttrProperties = GetType().GetProperties().Where(w => w.CustomAttributes.Any(a => a.AttributeType == typeof(DataMemberAttribute))).ToList();

            foreach (var alreadyAttrProperty in alreadyAttrProperties)
            {
                result[doGetDataMemberName(alreadyAttrProperty)] = alreadyAttrProperty.Name;
            }

            return result;
        }

        /// <summary>
        /// This needs a DataMember attribute. If the attribute is missing, First throws. If its
        /// Name is missing, the property's own name is the server name, as DataMember means.
        /// </summary>
        private string doGetDataMemberName(PropertyInfo property)
        {
            return property
                .CustomAttributes
                .First(f => f.AttributeType == typeof(DataMemberAttribute))
                .NamedArguments.FirstOrDefault(f => f.MemberName == "Name")
                .TypedValue.Value?.ToString() ?? property.Name;
        }

        /// <summary>
        /// Reads the DataMember attribute directly rather than fieldMap, so keys added in fieldMap
        /// overrides are not seen; the property must exist and carry DataMember, or this throws.
        /// </summary>
        protected string GetPropertyAPIName(string propertyName)
        {
            var property = GetType().GetProperty(propertyName);
            var propertyAPIName = doGetDataMemberName(property);
            return propertyAPIName;
        }

        /// <summary>
        /// Only keys listed under TAG_ALL are read, and a key absent from jObj leaves its property
        /// untouched.
        /// </summary>
        public void Parse(JSONObject jObj)
        {
            string type = appendType(TAG_ALL);
            if (TagMap.ContainsKey(type))
            {
                var keys = TagMap[type];
                if (keys != null && keys.Length > 0)
                {
                    for (int i = 0, l = keys.Length; i < l; i++)
                    {
                        var serverKey = keys[i];
                        try
                        {
                            if (!jObj.Has(serverKey)) continue;
                            // parseCustom runs before the mapping lookup, so a subclass can take
                            // over any key, including CUSTOM_FIELD_API ones.
                            if (parseCustom(serverKey, jObj)) continue;

                            var key = appendType(serverKey);
                            if (!ServerMap.ContainsKey(key)) continue;

                            PropertyInfo property = ServerMap[key];
                            if (property != null)
                            {
                                Type propertyType = property.PropertyType;
                                TypeInfo typeInfo = propertyType.GetTypeInfo();
                                // String is tested before the class branch, and enum before the
                                // value-type branch, because string is a class and every enum is a
                                // value type.
                                if (propertyType.Equals(typeof(string)))
                                {
                                    property.SetValue(this, jObj.GetString(serverKey));
                                }
                                else if (typeInfo.IsEnum)
                                {
                                    string value = jObj.GetString(serverKey);
                                    // An empty value leaves the enum unchanged; a name the enum
                                    // lacks makes Enum.Parse throw, and the catch below logs it.
                                    if (!value.IsNullOrEmpty())
                                    {
                                        // Example: the value 5 becomes _5 before Enum.Parse, and
                                        // toJson strips the underscore again.
                                        if (value[0].ToString().IsNumeric())
                                            value = "_" + value; //Cannot parse enum started by number, we'll use underscore as the prefix
                                        property.SetValue(this, Enum.Parse(propertyType, value));
                                    }
                                }
                                else if (typeInfo.IsValueType)
                                {
                                    if (propertyType.Equals(typeof(long)))
                                    {
                                        property.SetValue(this, Convert.ToInt64(jObj.Get(serverKey)));
                                    }
                                    else if (propertyType.Equals(typeof(int)))
                                    {
                                        property.SetValue(this, Convert.ToInt32(jObj.Get(serverKey)));
                                    }
                                    else if (propertyType.Equals(typeof(bool)))
                                    {
                                        // A JSON boolean is used as is; anything else, such as the
                                        // T or F strings toJson writes, goes through ToBoolean.
                                        object rawValue = jObj.Get(serverKey);
                                        if (rawValue.GetType().Equals(typeof(bool)))
                                            property.SetValue(this, (bool) rawValue);
                                        else
                                            property.SetValue(this, rawValue.ToString().ToBoolean());
                                    }
                                    else if (propertyType.Equals(typeof(double)))
                                    {
                                        // en-US fixes the decimal separator, so a string like 1.5
                                        // converts the same whatever the device culture.
                                        property.SetValue(this,
                                            Convert.ToDouble(jObj.Get(serverKey),
                                                new CultureInfo("en-US")));
                                    }
                                    else if (propertyType.Equals(typeof(decimal)))
                                    {
                                        property.SetValue(this, Convert.ToDecimal(jObj.Get(serverKey)));
                                    }
                                    else if (propertyType.Equals(typeof(DateTime)))
                                    {
                                        // Dates arrive as a long and go through
                                        // DateTimes.FromJavaTicks, the counterpart of ToJavaTicks
                                        // in toJson.
                                        property.SetValue(this, DateTimes.FromJavaTicks(jObj.GetLong(serverKey)));
                                    }
                                    else
                                    {
                                        Log.Debug(TAG,
                                            "Unsupport parse for value type: " + propertyType.FullName +
                                            " by Key = " + serverKey);
                                    }
                                }
                                else if (typeInfo.IsGenericType
                                         && typeInfo.ImplementedInterfaces.Any(p =>
                                             p.GetTypeInfo().IsGenericType &&
                                             p.GetGenericTypeDefinition() == typeof(ICollection<>)))
                                {
                                    //NOTES: List<T> is generic inherited ICollection<T>
                                    JSONArray jArray = jObj.GetJSONArray(serverKey);
                                    // A missing or empty array skips the key; the base parseList
                                    // does nothing, so collections stay unset unless a subclass
                                    // overrides it.
                                    if (jArray != null && jArray.Length() > 0)
                                    {
                                        parseList(serverKey, jArray);
                                    }
                                }
                                else if (typeInfo.IsClass)
                                {
                                    JSONObject jObject = jObj.GetJSONObject(serverKey);
                                    if (jObject != null)
                                    {
                                        // parseRef runs first and can consume the nested object.
                                        if (parseRef(serverKey, jObject)) continue;

                                        if (typeof(Base).GetTypeInfo().IsAssignableFrom(typeInfo))
                                        {
                                            //NOTES: Non-Base object is custom parsed as ref objects
                                            Base refObject = (Base) Activator.CreateInstance(propertyType);
                                            // The nested object is created through Activator,
                                            // which needs a public parameterless constructor, and
                                            // parses itself with its own TAG_ALL keys.
                                            refObject.Parse(jObject);
                                            property.SetValue(this, refObject);
                                        }
                                        else
                                        {
                                            Log.Debug(TAG,
                                                "Unsupport parse for reference type: " + propertyType.FullName +
                                                ". It must implement Base");
                                        }
                                    } else
                                    {
                                        Log.Debug(TAG,
                                            "Cannot parse a reference instance for server key: " + serverKey);
                                    }
                                }
                                else
                                {
                                    Log.Debug(TAG, "Unsupport Parse for type: " + propertyType.FullName);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Each key has its own try, so one bad value is logged and the
                            // remaining keys still parse.
                            Log.Exception(TAG, "cannot parse server key: " + serverKey, ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Return true to mark serverKey as handled, so Parse skips its default conversion.
        /// </summary>
        protected virtual bool parseCustom(string serverKey, JSONObject jObj)
        {
            return false;
        }

        /// <summary>
        /// A null array gives an empty list; each element becomes a new T parsed from the JSON
        /// object at that index.
        /// </summary>
        protected IList<T> genericParse<T>(JSONArray itemArray) where T : class, Model, new()
        {
            var aSize = itemArray?.Length() ?? 0;

            var aResult = new List<T>();
            for (var aIndex = 0; aIndex < aSize; aIndex++)
            {
                var jsonObject = itemArray?.GetJSONObject(aIndex);
                var t = new T();
                t.Parse(jsonObject);
                aResult.Add(t);
            }

            return aResult;
        }

        /// <summary>
        /// Like the overload above, but each raw element is passed to convert, for arrays of plain
        /// values.
        /// </summary>
        protected IList<T> genericParse<T>(JSONArray itemArray, Func<object, T> convert) where T : class
        {
            var aSize = itemArray?.Length() ?? 0;

            var aResult = new List<T>();
            for (var aIndex = 0; aIndex < aSize; aIndex++)
            {
                var t = convert(itemArray?.Get(aIndex));
                aResult.Add(t);
            }

            return aResult;
        }

        /// <summary>
        /// Reads a paged reply: items come from ROWS, and ROWS_COUNT, when above zero, only sets
        /// the list capacity. Example: 3 rows with ROWS_COUNT 50 give Count 3 and Capacity 50;
        /// without ROWS the list is empty.
        /// </summary>
        public List<T> genericParse<T>(JSONObject jsonObject) where T : class, Model, new()
        {
            JSONArray itemArray = null;
            var rows_count = -1;
            if (jsonObject != null)
            {
                if (jsonObject.Has("ROWS"))
                {
                    itemArray = jsonObject?.GetJSONArray("ROWS");
                    
                }

                if (jsonObject.Has("ROWS_COUNT"))
                {
                    rows_count = Convert.ToInt32(jsonObject.Get("ROWS_COUNT"));
                }
            }
            var aSize = itemArray?.Length() ?? 0;

            List<T> aResult = new List<T>();
            for (var aIndex = 0; aIndex < aSize; aIndex++)
            {
                var jsonObject1 = itemArray?.GetJSONObject(aIndex);
                T t = new T();
                t.Parse(jsonObject1);
                aResult.Add(t);
            }

            if (rows_count > 0)
            {
                aResult.Capacity = rows_count;
            }

            return aResult;
        }

        /// <summary>
        /// Copies through a Newtonsoft JSON round trip, so JsonIgnore properties such as Company or
        /// NeedSaveModifiedTime are not carried over.
        /// </summary>
        public static T Clone<T>(T source)
        {
            var serialized = JsonConvert.SerializeObject(source);
            return JsonConvert.DeserializeObject<T>(serialized);
        }

        /// <summary>
        /// Called by Parse for a non-empty array under a collection property; the override must set
        /// the property itself.
        /// </summary>
        protected virtual void parseList(string serverKey, JSONArray array)
        {
        }

        /// <summary>
        /// Return true when the nested object is handled, to skip the default Base parsing.
        /// </summary>
        protected virtual bool parseRef(string serverKey, JSONObject jObj)
        {
            return false;
        }

        /// <summary>
        /// Public entry point; overriding toPost changes the body without touching toJson.
        /// </summary>
        public JSONObject ToPost()
        {
            return toPost();
        }

        protected virtual JSONObject toPost()
        {
            return toJson(TAG_POST);
        }

        public virtual JSONObject ToPut()
        {
            return toPut();
        }

        protected virtual JSONObject toPut()
        {
            return toJson(TAG_PUT);
        }

        protected JSONObject toJson()
        {
            return toJson(TAG_ALL);
        }

        protected JSONObject toJson(string tag)
        {
            // A null or empty tag and an unregistered tag both throw, while a tag registered with
            // no keys returns null rather than an empty object.
            if (tag.IsNullOrEmpty()) throw new ArgumentNullException("tag");

            var key = appendType(tag);
            if (!TagMap.ContainsKey(key))
            {
                throw new ArgumentException("Please init a mapping for [" + tag + "] tag in TagMap()");
            }
            var keys = TagMap[key];
            if (keys != null && keys.Length > 0)
            {
                var jsonObject = new JSONObject();
                for (int i = 0, l = keys.Length; i < l; i++)
                {
                    var serverKey = keys[i];
                    if (serverKey.IsNullOrEmpty()) continue;
                    // toJsonCustom can write the key itself or, by returning true without writing,
                    // leave it out of the body.
                    if (toJsonCustom(serverKey, jsonObject)) continue;

                    var key2 = appendType(serverKey);
                    // Keys with no property, such as CUSTOM_FIELD_API entries that toJsonCustom
                    // did not take, are logged and left out.
                    if (!ServerMap.ContainsKey(key2))
                    {
                        Log.Debug(TAG, "Please init a mapping for server key: [" + serverKey + "]");
                        continue;
                    }
                    PropertyInfo property = ServerMap[key2];
                    if (property != null)
                    {
                        Type propertyType = property.PropertyType;
                        TypeInfo typeInfo = propertyType.GetTypeInfo();
                        if (propertyType.Equals(typeof(string)))
                        {
                            jsonObject.Put(serverKey, property.GetValue(this));
                        }
                        else if (typeInfo.IsEnum)
                        {
                            // Reverses the underscore added by Parse, e.g. _5 is sent as 5.
                            var value = property.GetValue(this).ToString();
                            if (value.StartsWith("_", StringComparison.Ordinal)) value = value.Substring(1, value.Length - 1); //Cannot parse enum started by number, we'll use underscore as the prefix
                            jsonObject.Put(serverKey, value);
                        }
                        else if (typeInfo.IsValueType)
                        {
                            var value = property.GetValue(this);
                            if (value is DateTime)
                            {
                                // DateTime.MinValue, the default of an unset date, is left out of
                                // the body instead of being sent.
                                if (!value.Equals(DateTime.MinValue))
                                {
                                    var time = ((DateTime) value).ToJavaTicks();
                                    jsonObject.Put(serverKey, time);
                                }
                            }
                            else if (value is bool)
                            {
                                var booleanAttribute = property.GetCustomAttribute(typeof(JsonBooleanAttribute), false);
                                // Without JsonBoolean the value is sent as the string T or F;
                                // Parse accepts both forms.
                                if (booleanAttribute == null)
                                {
                                    // Parse to customized boolean type, T & F : True & False
                                    jsonObject.Put(serverKey, (((bool) value) ? "T" : "F"));
                                }
                                else
                                {
                                    //Parse to regular boolean
                                    jsonObject.Put(serverKey, (bool) value);
                                }
                            }
                            else if (value is double)
                            {
                                // en-US formatting keeps a decimal point, e.g. 1.5 is sent as the
                                // string 1.5.
                                jsonObject.Put(serverKey, ((double) value).ToString(new CultureInfo("en-US")));
                            }
                            else
                            {
                                // Other value types are sent as their ToString text, so a long 42
                                // becomes the string 42, not a number.
                                jsonObject.Put(serverKey, value.ToString());
                            }
                        }
                        else if (typeInfo.IsCollection())
                        {
                            //List<T> is generic inherited ICollection<T>
                            JSONArray jsonArray = toJsonArray(serverKey);
                            // The base toJsonArray returns null, so collections are omitted unless
                            // a subclass builds the array; empty arrays are omitted as well.
                            if (jsonArray != null && jsonArray.Length() > 0)
                                jsonObject.Put(serverKey, jsonArray);
                        }
                        else if (typeInfo.IsClass)
                        {
                            // toJsonRef takes priority; when it returns null, a nested Base is
                            // written, and a null property is omitted.
                            JSONObject jObj = toJsonRef(serverKey);
                            if (jObj == null)
                            {
                                Object innerObject = property.GetValue(this);
                                if (innerObject != null)
                                {
                                    if (innerObject is Base)
                                    {
                                        // The nested object is written with the same tag, so its
                                        // type must register that tag too; otherwise its toJson
                                        // throws, and nothing here catches it.
                                        jsonObject.Put(serverKey, ((Base) innerObject).toJson(tag));
                                        continue;
                                    }
                                    else
                                    {
                                        Log.Debug(TAG,
                                            "Unsupport ToJson for reference type: " + propertyType.FullName +
                                            ". It must implement Base");
                                    }
                                }
                            }
                            else
                            {
                                jsonObject.Put(serverKey, jObj);
                            }

                        }
                        else
                        {
                            Log.Debug(TAG, "Unsupport ToJson for type: " + propertyType.FullName);
                        }
                    }
                }
                return jsonObject;
            }
            return null;
        }

        protected virtual bool toJsonCustom(string key, JSONObject jObj)
        {
            return false;
        }

        protected virtual JSONArray toJsonArray(string key)
        {
            return null;
        }

        protected virtual JSONObject toJsonRef(string key)
        {
            return null;
        }

        /// <summary>
        /// Holds entries only after the constructor registered this runtime type.
        /// </summary>
        private HashSet<PropertyInfo> getAvailableServerTags()
        {
            return ServerClientTags[GetType().FullName];
        }

        /// <summary>
        /// Equal when both are null, or when the counts match and every item of value1 also occurs
        /// in value2; order and repeats are ignored, e.g. [a, a, b] and [a, b, b] compare equal.
        /// </summary>
        private bool CheckListHashSet(IList value1, IList value2)
        {
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;
            if (value1 != null &&  value2.Count != value1.Count) return false;

            var set = new HashSet(value1);
            var set2 = new HashSet(value2);
            set.RemoveAll(set2);

            if (set.Count != 0) return false;

            return true;
        }

        /// <summary>
        /// Compares every property from GetRuntimeProperties that SkipProp lets through; nested
        /// Base values use this same override, and lists are checked with CheckListHashSet in both
        /// directions.
        /// </summary>
        private bool Equals(Base other)
        {
            var propList = GetType().GetRuntimeProperties();
            foreach (var p in propList)
            {
                if (SkipProp(p)) continue;

                object value1 = p.GetValue(this, null);
                object value2 = p.GetValue(other, null);

                if (value1 == null)
                {
                    if (value2 == null) continue;
                    else return false;
                }

                if (value1 is IList)
                {
                    var value1IsCountMore = CheckListHashSet(value1 as IList, value2 as IList);
                    var value2IsCountMore = CheckListHashSet(value2 as IList, value1 as IList);

                    if (value1IsCountMore & value2IsCountMore) continue;
                    else return false;
                }

                if (!value1.Equals(value2))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A property counts only if it was registered from fieldMap and carries neither JsonIgnore
        /// nor IgnoreComparision; JsonIgnore excludes it even when mapped, as with Company.
        /// </summary>
        private bool SkipProp(PropertyInfo property)
        {
            if (property.GetCustomAttribute(typeof(JsonIgnoreAttribute), false) != null) return true;
            if (property.GetCustomAttribute(typeof(IgnoreComparisionAttribute), false) != null) return true;
            if (getAvailableServerTags().Contains(property)) return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Runtime types must match exactly, so a subclass instance never equals a base-class
            // instance with the same values.
            if (obj.GetType() != GetType()) return false;

            return Equals((Base) obj);
        }

        /// <summary>
        /// Lists start from 19 and other collections from 0; each item folds in as hash*397 xor
        /// itemHash, e.g. one item with hash h gives 7543 xor h.
        /// </summary>
        private int getHashCode(ICollection collection)
        {
            var hashCode = 0;
            if (collection is IList)
                hashCode = 19;
            foreach (var item in collection)
                hashCode = (hashCode * 397) ^ (item != null ? item.GetHashCode() : 0);

            return hashCode;
        }

        /// <summary>
        /// Uses the same property filter as Equals, so changing a mapped property changes the hash;
        /// instances held as dictionary keys or in hash sets must not have mapped properties
        /// changed.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 0;
            var propList = GetType().GetRuntimeProperties();
            foreach (var p in propList)
            {
                if (SkipProp(p)) continue;

                var value = p.GetValue(this, null);
                var propHashCode = 0;
                if (value is ICollection)
                {
                    propHashCode = getHashCode(value as ICollection);
                }
                else
                {
                    propHashCode = value != null ? value.GetHashCode() : 0;
                }
                hashCode = (hashCode * 397) ^ propHashCode;
            }

            return hashCode;
        }

        /// <summary>
        /// Creates destinationType through its public parameterless constructor, then copies each
        /// source property named by a key into the destination property named in its mapping; a
        /// missing name on either side throws.
        /// </summary>
        public object MappingTo(Type destinationType, IDictionary<string, DestinationObjectMapping> propertyMapping)
        {
            var targetObject = Activator.CreateInstance(destinationType);
            var type = GetType();
            foreach (var pair in propertyMapping)
            {
                var value = type.GetProperty(pair.Key).GetValue(this);
                // A null converter result falls back to the raw value, so a converter cannot set
                // null.
                var convertedValue = pair.Value.PropertyValueConverter?.Invoke(value) ?? value;
                destinationType.GetProperty(pair.Value.PropertyName).SetValue(targetObject, convertedValue);
            }

            return targetObject;
        }
    }
}
