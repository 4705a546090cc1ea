/*
 * Tells whether a generic type implements some closed ICollection<>. A non-generic type returns
 * false even if it derives from List<int>, and so do arrays.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;

namespace Cyteno.Core.Extensions
{
    public static class TypeInfoExtension
    {
        public static bool IsCollection(this System.Reflection.TypeInfo typeInfo)
        {
            if (typeInfo.IsGenericType)
            {
                return (typeInfo.ImplementedInterfaces.Any(p =>
                    p.GetTypeInfo().IsGenericType &&
                   p.GetGenericTypeDefinition() == typeof(ICollection<>)));
            }

            return false;
        }
    }
}
