/*
 * Awaits a task that may be null and always yields 0, turning a plain Task into a Task<int>.
 */
using System.Threading.Tasks;

namespace App.Ble {
    public static class TaskExtensions {
        public static async Task<int> VoidToInt(this Task task) {
            if (task != null) {
                await task;
            }
            return 0;
        }
    }
}
