/*
 * Callback for reporting an exception; showUI is false by default.
 */
using System;
using System.Threading.Tasks;
namespace AccessUtilities
{
    public interface IExceptionListener
    {
        Task<bool> ExceptionHandled(Exception error, bool showUI = false);
    }
}
