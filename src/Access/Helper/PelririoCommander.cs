using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers.SensorConfiguration;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;

namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// Writes a sensor configuration the way the sensor parameter pages ask for it (used by
    /// BaseParamsPage): the page's request type is mapped to the configuration script it stands
    /// for, and the run goes to ReaderManager.Config, bounded by the timeout (milliseconds). A
    /// reader that takes one command is written with the script's one-command form, the step
    /// script building its data (and standing in when none comes back).
    /// </summary>
    public class PelririoCommander
    {
        public static PelririoCommander Instance { get; } = new PelririoCommander();

        /// <summary>
        /// The script each page-level request stands for; a type not listed is a script already.
        /// </summary>
        public static readonly IDictionary<ReaderConfigType, ReaderConfigType> PAGE_TYPES =
            new Dictionary<ReaderConfigType, ReaderConfigType>
            {
                {ReaderConfigType.ADD_READER, ReaderConfigType.NewReader},
                {ReaderConfigType.CHANGE_PARAMS, ReaderConfigType.OldReader},
                {ReaderConfigType.Trigger, ReaderConfigType.NewReader},
                {ReaderConfigType.TriggerAutoDisconnect, ReaderConfigType.NewReaderAutoDis},
                {ReaderConfigType.Update, ReaderConfigType.OldReader},
                {ReaderConfigType.UpdateAutoDisconnect, ReaderConfigType.OldReaderAutoDis},
                {ReaderConfigType.VIRTUAL_WALLET, ReaderConfigType.NewReader},
                {ReaderConfigType.VIRTUAL_WALLET_EDIT, ReaderConfigType.OldReader},
            };

        public async Task<PelririoTransportContext<ConfigResult>> WriteConfigAsync(Reader reader, ReaderConfigType type,
            Action<PelririoConfigContext> handleState, long timeout)
        {
            var stepType = PAGE_TYPES.TryGetValue(type, out var mapped) ? mapped : type;

            using (var cts = new CancellationTokenSource())
            {
                cts.CancelAfter(TimeSpan.FromMilliseconds(timeout));

                if (reader.IsSupportOneCommand() &&
                    ReaderConfigScript.CONFIG_MIGRATION_MAPPING.TryGetValue(stepType, out var oneCommandType))
                {
                    return await global::Platform.ManagerRegistry.Readers.Config(reader, handleState, oneCommandType,
                        stepType, cts.Token);
                }

                return await global::Platform.ManagerRegistry.Readers.Config(reader, handleState, stepType,
                    cancellationToken: cts.Token);
            }
        }
    }
}
