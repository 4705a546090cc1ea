/*
 * Holds a value alongside separate active and locked flags.
 */
namespace AccessControl {
    public class ValueState<T0> {
        public T0 Value { get; set; }

        public bool IsActive { get; set; }

        public bool IsLocked { get; set; }
    }
}
