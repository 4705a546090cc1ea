using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Cyteno.Core
{
    public static class RunTime
    {
        /// <summary>
        /// The full name of the class whose code calls this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetClassName()
        {
            return new StackFrame(1, false).GetMethod()?.DeclaringType?.FullName;
        }
    }
}
