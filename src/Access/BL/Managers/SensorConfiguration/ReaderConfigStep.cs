using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using com.cyrodor.Access.Models;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using com.cyrodor.Access.Models.BLE;

namespace com.cyrodor.Access.BL.Managers.SensorConfiguration
{
    public class ReaderConfigStep
    {
        public const int NONE_REQUIRE_VERSION = -1;
        public string Name { get; set; }
        public ConfigState State { get; private set; }
        public string Command { get; private set; }

        public bool ReaderValidWithStep { get; private set; } = true;

        /// <summary>
        /// NONE_REQUIRE_VERSION means the step names no required reader version.
        /// </summary>
        public int SupportVersion { get; private set; } = ReaderConfigStep.NONE_REQUIRE_VERSION;

        /// <summary>
        /// Values below 1 mean no limit on how many data items are sent.
        /// </summary>
        public int RuntineDataLength { get; set; } = -1;

        private Reader iReaderConfig;
        private Func<Reader, bool> iValidReader = null;
        private Func<BLEOutputParams, string, Reader, bool> RunCondition { get; set; } = null;
        private Func<Reader, Task<string>> BuildData { get; set; } = null;
        private Func<Reader, Task<Cyteno.Core.Collections.List<string>>> BuildDataList { get; set; } = null;
        public Action<Reader, BLEOutputParams> DoAfterWrite { get; set; } = null;

        public Reader ReaderConfig
        {
            get
            {
                return iReaderConfig;
            }
            set
            {
                iReaderConfig = value;

                // Setting the reader re-runs the validity check; with no check supplied every
                // reader counts as valid.
                ReaderValidWithStep = iValidReader?.Invoke(value) ?? true;
            }
        }

        public CONFIGURATION_TAG ConfigurationTag { get; set; }
        public ApduCmd apduCmd { get; set; }

        public ReaderConfigStep(string name, ConfigState state, string command, Func<Reader, Task<string>> buildDataFunc = null,
                              Func<BLEOutputParams, string, Reader, bool> beforeWrite = null, Action<Reader, BLEOutputParams> afterWrite = null,
                              Func<Reader, bool> validReader = null, int supportVersion = NONE_REQUIRE_VERSION)
        {
            this.Name = name;
            this.State = state;
            this.Command = command;
            this.BuildData = buildDataFunc;
            this.RunCondition = beforeWrite;
            this.DoAfterWrite = afterWrite;
            this.SupportVersion = supportVersion;
            this.iValidReader = validReader;
        }

        public ReaderConfigStep(string name, ConfigState state, string command, Func<Reader, Task<Cyteno.Core.Collections.List<string>>> buildDataListFunc = null,
                             Func<BLEOutputParams, string, Reader, bool> beforeWrite = null, Action<Reader, BLEOutputParams> afterWrite = null,
                             Func<Reader, bool> validReader = null, int supportVersion = NONE_REQUIRE_VERSION)
        {
            this.Name = name;
            this.State = state;
            this.Command = command;
            this.BuildDataList = buildDataListFunc;
            this.RunCondition = beforeWrite;
            this.DoAfterWrite = afterWrite;
            this.SupportVersion = supportVersion;
            this.iValidReader = validReader;
        }

        /// <summary>
        /// The configuration script's form of a step: Names is the command, dataRetriever builds
        /// its data, doAfterCheckData tells whether the reader takes the step, validateReader
        /// decides from the previous step's result and the data whether it runs, doAfterWrite runs
        /// after the write and applyState is the reader version the step needs.
        /// </summary>
        public ReaderConfigStep(string name, ConfigState state, string Names = null, Func<Reader, Task<string>> dataRetriever = null,
                              Func<Reader, bool> doAfterCheckData = null, Func<BLEOutputParams, string, Reader, bool> validateReader = null,
                              Action<Reader, BLEOutputParams> doAfterWrite = null, int applyState = NONE_REQUIRE_VERSION)
            : this(name, state, Names, dataRetriever, validateReader, doAfterWrite, doAfterCheckData, applyState)
        {
        }

        /// <summary>
        /// The script's form of a step whose data retriever builds a list of payloads.
        /// </summary>
        public ReaderConfigStep(string name, ConfigState state, string Names, Func<Reader, Task<Cyteno.Core.Collections.List<string>>> dataListRetriever,
                              Func<Reader, bool> doAfterCheckData = null, Func<BLEOutputParams, string, Reader, bool> validateReader = null,
                              Action<Reader, BLEOutputParams> doAfterWrite = null, int applyState = NONE_REQUIRE_VERSION)
            : this(name, state, Names, dataListRetriever, validateReader, doAfterWrite, doAfterCheckData, applyState)
        {
        }

        /// <summary>
        /// The step's command, under the script's name for it.
        /// </summary>
        public string Names => Command;

        /// <summary>
        /// The step's one-string data builder: a list builder gives its first payload, and a step
        /// with no builder gives empty data (its command alone is written).
        /// </summary>
        public Func<Reader, Task<string>> DataRetriever => BuildData ?? (BuildDataList != null
            ? (Func<Reader, Task<string>>)(async reader => (await BuildDataList(reader)).FirstOrDefault() ?? string.Empty)
            : reader => Task.FromResult(string.Empty));

        /// <summary>
        /// The payload last written for this step.
        /// </summary>
        public ReaderConfigStepData data { get; set; }

        /// <summary>
        /// Whether the step runs after the given result of the step before, with this data (the
        /// step's run condition; a step without one always runs).
        /// </summary>
        public bool CanRun(BLEOutputParams previousResult, string data)
        {
            return RunCondition?.Invoke(previousResult, data, ReaderConfig) ?? true;
        }

        public async Task<Cyteno.Core.Collections.List<string>> buildData(Reader configReader)
        {
            // BuildData takes precedence when both builders are set; the one-string form is
            // wrapped into a list.
            if (this.BuildData != null)
            { 
                string data = await this.BuildData(configReader);
                return this.creatListData(data);
            }
            else
            {
                if (this.BuildDataList != null)
                    return await this.BuildDataList(configReader);
                else
                    return new Cyteno.Core.Collections.List<string>();
            }
        }

        Cyteno.Core.Collections.List<string> creatListData(string data)
        {
            // A null or empty built string becomes an empty list, never a list holding one empty
            // item.
            if (data.IsNullOrEmpty())
            {
                return new Cyteno.Core.Collections.List<string>();
            }
            else
            {
                var listdata = new Cyteno.Core.Collections.List<string>();
                listdata.Add(data);
                return listdata;
            }
        }

        public async Task<List<string>> GetExercuteData(List<string> data = null, bool isGetDataForOneCommand = false)
        {
            // A step whose reader failed the validity check yields an empty list, so no data goes
            // out for it.
            if (ReaderValidWithStep)
            {
                // Data passed in by the caller wins over the builders, which then are not called.
                var priData = data == null ? await buildData(this.ReaderConfig) : data;

                // Item count: one-command mode sends at most one item (zero if none); otherwise
                // RuntineDataLength applies only within 1..Count, else all. Example: Count 5,
                // RuntineDataLength 3 gives 3; RuntineDataLength 9 or -1 gives 5.
                int maxDataLength = isGetDataForOneCommand ? Math.Min(1, priData.Count) : ((this.RuntineDataLength < 1 || this.RuntineDataLength > priData.Count) ? priData.Count : this.RuntineDataLength );

                return priData.GetRange(0,maxDataLength);
            }
            else
            {
                return new List<string>();
            }

        }

    }
}
