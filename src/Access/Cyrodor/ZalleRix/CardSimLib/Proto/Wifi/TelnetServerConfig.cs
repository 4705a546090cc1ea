/*
 * Protobuf-net message carrying an expiry value, a telnet-server enable flag and a password at
 * field numbers 2, 3 and 4. Each value sits in a nullable backing field, so a field is written
 * only once it has been assigned. The getters return zero, false or an empty string while a field
 * is unset, and the Reset methods clear it again.
 */
using ProtoBuf;
using System.ComponentModel;

namespace Cyrodor.ZalleRix.CardSimLib.Proto.Wifi
{
	[ProtoContract]
	public class TelnetServerConfig : IExtensible
	{
		/// <summary>
		/// Lets protobuf-net keep fields it does not recognise in this class, so they are written
		/// back out when the message is serialized again.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[ProtoMember(2)]
		public ulong expiredTime
		{
			get
			{
				return this.__pbn__expiredTime.GetValueOrDefault();
			}
			set
			{
				this.__pbn__expiredTime = value;
			}
		}

		public bool ShouldSerializeexpiredTime()
		{
			return this.__pbn__expiredTime != null;
		}

		public void ResetexpiredTime()
		{
			this.__pbn__expiredTime = null;
		}

		[ProtoMember(3)]
		public bool enableTelnetServer
		{
			get
			{
				return this.__pbn__enableTelnetServer.GetValueOrDefault();
			}
			set
			{
				this.__pbn__enableTelnetServer = value;
			}
		}

		public bool ShouldSerializeenableTelnetServer()
		{
			return this.__pbn__enableTelnetServer != null;
		}

		public void ResetenableTelnetServer()
		{
			this.__pbn__enableTelnetServer = null;
		}

		[ProtoMember(4, Name = "password")]
		[DefaultValue("")]
		public string Password
		{
			get
			{
				return this.__pbn__Password ?? "";
			}
			set
			{
				// Assigning an empty string still marks the password as present and serializes it;
				// only null, as set by ResetPassword, marks it absent.
				this.__pbn__Password = value;
			}
		}

		public bool ShouldSerializePassword()
		{
			return this.__pbn__Password != null;
		}

		public void ResetPassword()
		{
			this.__pbn__Password = null;
		}

		private IExtension __pbn__extensionData;

		private ulong? __pbn__expiredTime;

		private bool? __pbn__enableTelnetServer;

		private string __pbn__Password;
	}
}
