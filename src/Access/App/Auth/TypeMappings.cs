/*
 * Holds a fixed type-to-type table that currently maps CompanyService to CompanyListClient.
 */
using System.Collections.Generic;
using System.Collections.Immutable;

namespace App.Auth
{
    public static class TypeMappings
    {
        /// <summary>
        /// Backed by an immutable dictionary, so Add or Remove through this IDictionary throw
        /// NotSupportedException.
        /// </summary>
        public static readonly IDictionary<System.Type, System.Type> Mappings;

        static TypeMappings()
        {
            Mappings = new Dictionary<System.Type, System.Type>
            {
                {typeof(CompanyService), typeof(global::Access.Companies.CompanyListClient)},
            }.ToImmutableDictionary();
        }
    }
}
