/*
 * Converts IdentitySystemType values to and from their display names through one lookup table,
 * throwing when a value or name is not in it.
 */
using System.Collections.Generic;
using System.Linq;

namespace com.cyrodor.Access.Models
{
	public static class IdentitySystemTypeConverter
	{
		private static readonly IDictionary<IdentitySystemType, System.String> TypeMapping = new Dictionary<IdentitySystemType, System.String>() {
		  {IdentitySystemType.BuildingSystem, "Building System"},
		  {IdentitySystemType.LogicalAccess, "Logical Access"},
		  {IdentitySystemType.Licensing, "Licensing"},
		  {IdentitySystemType.Virtual, "Virtual Building System"},
		  {IdentitySystemType.UniversalBuildingSystem, "Universal Identity System"},
		  {IdentitySystemType.Other, "Other"},
		};

		/// <summary>
		/// Exact, case-sensitive match on the display name; the names are distinct, so at most one
		/// entry matches, and "building system" throws NotSupportedException.
		/// </summary>
		public static IdentitySystemType From(string value)
		{
			if (TypeMapping.Values.Contains(value))
			{
				return TypeMapping.Where(item => System.String.Equals(item.Value, value)).FirstOrDefault().Key;
			}

			throw new System.NotSupportedException("Not support method: " + value);
		}

		/// <summary>
		/// An enum value left out of the table throws NotImplementedException instead of giving a
		/// default.
		/// </summary>
		public static string To(IdentitySystemType value)
		{
			if (TypeMapping.ContainsKey(value))
			{
				return TypeMapping[value];
			}

			throw new System.NotImplementedException("Not implemented for " + value.ToString());
		}
	}
}
