/*
 * Init has an empty body, so calling it does nothing.
 */
namespace Draritia.Core
{
    public static class Assembly
    {
        public static void Init()
        {

        }
    }
}
