/*
 * Extra device details; the IP_ADDRESS server field is added to the base class's key map so that
 * it fills IpAddress.
 */
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    public class DeviceAdditionInfo : Base
    {
		public const string IP_ADDRESS_API = "IP_ADDRESS";

		public string IpAddress { get; set; }

		protected override IDictionary<string, string> fieldMap()
		{
			IDictionary<string, string> keyMap = base.fieldMap();
			keyMap[IP_ADDRESS_API] = nameof(IpAddress);
			return keyMap;
		}
	}
}
