/*
 * Creates API client instances for a portal endpoint. For the two admin app packages it
 * substitutes the type that TypeMappings maps the requested type to, if there is one.
 */
using System;
using System.Collections.Generic;
using Cyteno.Core.Services;

namespace App.Auth
{
    public static class ResourceFactory
    {
        public static TResource CreateResource<TResource>(PortalClient endPoint) where TResource : ApiClientBase
        {
            Type resourceClass = typeof(TResource);
            Type resourceClassForEndPoint = null;

            var appPackage = endPoint.GetDevice().GetAppPackageType();
            // Only the admin packages consult the mapping; every other package always
            // gets TResource itself.
            if (appPackage == AppPackage.Wallet_Admin || appPackage == AppPackage.Pelririo_Admin)
                resourceClassForEndPoint = GetClass(TypeMappings.Mappings, resourceClass);

            if (resourceClassForEndPoint == null)
                resourceClassForEndPoint = resourceClass;

            // The chosen type needs a constructor that accepts the endpoint, and a mapped type
            // must be assignable to TResource, otherwise the cast fails.
            return (TResource) Activator.CreateInstance(resourceClassForEndPoint, endPoint);
        }

        /// <summary>
        /// A null return makes CreateResource fall back to the requested type.
        /// </summary>
        private static Type GetClass(IDictionary<Type, Type> map, Type resourceClass)
        {
            if (!map.ContainsKey(resourceClass))
                return null;

            return map[resourceClass];
        }
    }
}
