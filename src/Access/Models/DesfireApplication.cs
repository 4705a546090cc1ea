/*
 * JSON shapes for a DESFire application entry: an identifier, a list of numbered key values, and
 * one file's id and data, each bound to an upper-case JSON name.
 */
using Newtonsoft.Json;

namespace com.cyrodor.Access.Models
{
	public class DesfireApplication
	{
		[JsonProperty("APPLICATION_ID")]
		public string ApplicationId { get; set; } = "";

		[JsonProperty("VERIFICATION_KEY")]
		public DesFireKey[] VerificationKey { get; set; } = new DesFireKey[0];

		/// <summary>
		/// Stays -1 when FILE_ID is absent from the JSON.
		/// </summary>
		[JsonProperty("FILE_ID")]
		public long FileId { get; set; } = -1;

		[JsonProperty("FILE_DATA")]
		public string FileData { get; set; } = "";
		
	}
	public class DesFireKey
	{
		[JsonProperty("KEY_NUMBER")]
		public long KeyNumber { get; set; }

		[JsonProperty("VALUE")]
		public string Value { get; set; } = "";
	}
}
