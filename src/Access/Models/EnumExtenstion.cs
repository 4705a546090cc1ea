/*
 * Returns an enum value's [Description] text, or the value's name when no such attribute is
 * present.
 */
using System;
using System.ComponentModel;

namespace com.cyrodor.Access.Models
{
	public static class EnumExtenstion
	{
		public static string GetDescription(this Enum value)
		{
			// Looks up the field named by ToString, so it needs a single named enum value.
			var fi = value.GetType().GetField(value.ToString());

			var attributes = fi.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];

			return attributes.Length > 0 ? attributes[0].Description : value.ToString();
		}
	}
}
