using System;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// Ignore to collect this attribute when check dynamic object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class IgnoreComparisionAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IgnoreComparisionAttribute"/> class.
        /// </summary>
        public IgnoreComparisionAttribute()
        {
        }
    }

    /// <summary>
    /// Boolean in json: t (true), f (false). This attributes help model parsing it right.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class JsonBooleanAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JsonBooleanAttribute"/> class.
        /// </summary>
        public JsonBooleanAttribute()
        {
        }
    }
}
