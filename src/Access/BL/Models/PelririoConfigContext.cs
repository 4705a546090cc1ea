/*
 * Carries a configuration state, a reader configuration type and an over-Desfire flag, all set by
 * the constructor and settable later; create() starts a separate builder instead.
 */
namespace com.cyrodor.Access.BL.Models {
    using com.cyrodor.Access.Models;
    using com.cyrodor.Access.BL.Managers.SensorConfiguration;

    public class PelririoConfigContext {
        public ConfigState state { get; set; }
        public ReaderConfigType type { get; set; }
        public bool isOverDesfire { get; set; }

        public PelririoConfigContext(ConfigState state, ReaderConfigType type, bool isOverDesfire) {
            this.state = state;
            this.type = type;
            this.isOverDesfire = isOverDesfire;
        }

        /// <summary>
        /// A state handler built from the configuration details it follows.
        /// </summary>
        public static PelririoConfigContextBuilder create() {
            // Each call returns a new builder.
            return new PelririoConfigContextBuilder();
        }
    }
}
