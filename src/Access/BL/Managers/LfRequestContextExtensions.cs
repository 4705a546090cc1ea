using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Models;

namespace com.cyrodor.Access.BL.Managers
{
    public static class LfRequestContextExtensions
    {
        /// <summary>
        /// A request that carries an over-the-air configuration needs the reader's normal
        /// configuration first; a reader without it must get a full config before it is used for
        /// access.
        /// </summary>
        public static bool needUpdateConfig(this LfRequestContext context, Reader reader)
        {
            return (context.oneCommandConfig || context.usefUniversalConfig) && !reader.HasNormalConfig;
        }
    }
}
