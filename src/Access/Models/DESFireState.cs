/*
 * Lists the states of a DESFire exchange, from getting the UID to writing data.
 */
namespace com.cyrodor.Access.Models
{
	public enum DESFireState
	{
		/// <summary>
		/// Set to -1 so GET_UID gets 0 and later states count up.
		/// </summary>
		UNKNOWN = -1,
		GET_UID,
		SELECT_APP,
		AUTH_PART_1,
		AUTH_PART_2,
		VERIFY_AUTH_RESPONSE,
		WRITE_DATA
	}
}
