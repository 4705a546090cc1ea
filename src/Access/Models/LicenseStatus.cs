/*
 * License states from APPROVE (0) to NOT_UPDATED (4), in declaration order.
 */
namespace com.cyrodor.Access.Models
{
	public enum LicenseStatus
	{
		APPROVE,
		PENDING,
		DECLINE,
		UNKNOW,
		NOT_UPDATED
	}

}
