/*
 * The outcome of an event: no result, success or failure.
 */
namespace com.cyrodor.Access.Models.Events
{
    public enum EventResult
    {
        NONE,
        SUCCESS,
        FAIL
    }
}
