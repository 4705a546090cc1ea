/*
 * Reader states: Normal is 0, Reset is 1 and Pending is 2.
 */
namespace com.cyrodor.Access.Models
{
	public enum ReaderStatus
	{
        Normal,
        Reset,
        Pending
	}
}
