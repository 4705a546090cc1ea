using System;

namespace AccessControl
{
    /// <summary>
    /// Marks an accessor; nothing reads the mark.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class TagAttribute : Attribute
    {
    }
}
