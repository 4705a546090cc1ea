using System;
using System.Threading.Tasks;

namespace Access.Sdk
{
    public static partial class ErrorCodeMapper
    {
        /// <summary>
        /// A cancellation, directly or as the inner cause of the failure.
        /// </summary>
        private static bool isCanceled(Exception e)
        {
            for (var k = e; k != null; k = k.InnerException)
            {
                if (k is OperationCanceledException)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
