/*
 * Resolves type names embedded in JSON to three model types by full name alone, ignoring the
 * recorded assembly name. Every other name goes to the default Json.NET binder. Data naming those
 * three types thus binds to them whatever assembly it recorded.
 */
using com.cyrodor.Access.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;

namespace AccessUtilities
{
    public class ModelTypeBinder : DefaultSerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName.Equals(typeof(com.cyrodor.Access.BL.Models.AppState).FullName))
            {
                return typeof(com.cyrodor.Access.BL.Models.AppState);
            }
            else if (typeName.Equals(typeof(com.cyrodor.Access.BL.Models.BeaconDevice).FullName))
            {
                return typeof(com.cyrodor.Access.BL.Models.BeaconDevice);
            }
            else if (typeName.Equals(typeof(MediaFile).FullName))
            {
                return typeof(MediaFile);
            }
            else
            {
                return base.BindToType(assemblyName, typeName);
            }
        }
    }
}
