namespace com.cyrodor.Access.BL.Models {
    using System;
    using System.Collections.Generic;
    using com.cyrodor.Access.Models;
    using com.cyrodor.Access.BL.Managers.SensorConfiguration;

    /// <summary>
    /// The state a configuration detail (one step shown to the user) is reported in.
    /// </summary>
    public enum ConfigDetailState {
        start,
        success,
        fail
    }

    /// <summary>
    /// A state handler for a reader configuration built from the details it follows
    /// (ReaderService.configBaseValue): for each followed step it keeps the state the step
    /// reached and logs the step's message when it ends; the run's end state is kept once a step
    /// reports it.
    /// </summary>
    public class PelririoConfigContextBuilder {
        private readonly IDictionary<ReaderConfigType, ConfigDetailState> begins = new Dictionary<ReaderConfigType, ConfigDetailState>();
        private readonly IDictionary<ReaderConfigType, KeyValuePair<ConfigDetailState, string>> ends = new Dictionary<ReaderConfigType, KeyValuePair<ConfigDetailState, string>>();
        private ConfigState endState = ConfigState.None;

        /// <summary>
        /// The detail state each followed step reached.
        /// </summary>
        public IDictionary<ReaderConfigType, ConfigDetailState> States { get; } = new Dictionary<ReaderConfigType, ConfigDetailState>();

        /// <summary>
        /// The run's end state, once a step reported it.
        /// </summary>
        public ConfigState? EndState { get; private set; }

        public PelririoConfigContextBuilder beginConfigDetail(ReaderConfigType type, ConfigDetailState state) {
            begins[type] = state;
            return this;
        }

        public PelririoConfigContextBuilder endConfigDetail(ReaderConfigType type, ConfigDetailState state, string message = null) {
            ends[type] = new KeyValuePair<ConfigDetailState, string>(state, message);
            return this;
        }

        public PelririoConfigContextBuilder endConfigAll(ConfigState state) {
            endState = state;
            return this;
        }

        private void handle(PelririoConfigContext context) {
            if (context == null) {
                return;
            }
            if (context.state == endState) {
                EndState = context.state;
            }
            if (context.state == ConfigState.Sending) {
                if (begins.TryGetValue(context.type, out var begin)) {
                    States[context.type] = begin;
                }
            } else if (ends.TryGetValue(context.type, out var end)) {
                States[context.type] = end.Key;
                if (end.Value != null) {
                    Cyteno.Core.Services.Log.Debug(nameof(PelririoConfigContextBuilder), context.type + ": " + end.Value);
                }
            }
        }

        public static implicit operator Action<PelririoConfigContext>(PelririoConfigContextBuilder builder) {
            return builder == null ? null : (Action<PelririoConfigContext>)builder.handle;
        }
    }
}
