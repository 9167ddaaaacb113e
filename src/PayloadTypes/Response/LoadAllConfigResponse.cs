/*
 * Snapshot of the whole configuration returned in one payload: machine details, the current mode
 * and the user mode list, peak cut data, the battery threshold, monitor count, hotkey indicator
 * and several lifetime values. PayloadObject serializes the entire object, so every JsonProperty
 * field below goes into the envelope's payload, while Code and Desc travel separately. Callers
 * fill these fields before CreateResponseObject is called, because the JSON is produced at that
 * moment.
 */
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DalnoTia.PayloadTypes.Response
{
    public class LoadAllConfigResponse : BaseResponse<LoadAllConfigResponse>
    {
        [JsonProperty("Success")]
        public bool Success { get; set; }

        [JsonProperty("MachineType")]
        public UInt32 MachineType { get; set; }

        [JsonProperty("Commercial")]
        public bool Commercial { get; set; }

        [JsonProperty("EcoMode")]
        public EcoModeInformation EcoMode { get; set; }

        /// <summary>
        /// Starts as an empty list, so an unfilled response serializes an empty array rather than
        /// null.
        /// </summary>
        [JsonProperty("UserModeList")]
        public IList<EcoModeInformation> UserModeList { get; set; }

        [JsonProperty("PeakCut")]
        public PeakCutInformation PeakCut { get; set; }

        [JsonProperty("LowBatteryEnable")]
        public bool LowBatteryEnable { get; set; }

        [JsonProperty("LowBatteryThreshold")]
        public UInt32 LowBatteryThreshold { get; set; }

        [JsonProperty("PeakCutLevel")]
        public UInt32 PeakCutLevel { get; set; }

        [JsonProperty("NumMonitors")]
        public UInt32 NumMonitors { get; set; }

        [JsonProperty("HotkeyIndicator")]
        public UInt32 HotkeyIndicator { get; set; }

        [JsonProperty("WorkModelType")]
        public int WorkModelType { get; set; }

        /// <summary>
        /// Serialized as the Guid's string form.
        /// </summary>
        [JsonProperty("BatteryLifeId")]
        public Guid BatteryLifeId { get; set; }

        [JsonProperty("BaseLifeTime")]
        public int BaseLifeTime { get; set; }

        [JsonProperty("EnergyLifeTime")]
        public int EnergyLifeTime { get; set; }

        [JsonProperty("FirstUseShowDlg")]
        public int FirstUseShowDlg { get; set; }

        [JsonProperty("BeforeLifeTime")]
        public int BeforeLifeTime { get; set; }

        [JsonProperty("OutOfScheme")]
        public bool OutOfScheme { get; set; }
        
        /// <summary>
        /// The constructor sets the fields only up to WorkModelType. BatteryLifeId, the four
        /// lifetime and dialog integers and OutOfScheme keep their type defaults unless set.
        /// </summary>
        public LoadAllConfigResponse()
        {
            this.Success = false;
            this.MachineType = 0;
            this.Commercial = false;
            this.EcoMode = new EcoModeInformation();
            this.UserModeList = new List<EcoModeInformation>();
            this.PeakCut = new PeakCutInformation();
            this.LowBatteryEnable = false;
            this.LowBatteryThreshold = 0;
            this.PeakCutLevel = 0;
            this.NumMonitors = 0;
            this.HotkeyIndicator = 0;
            this.WorkModelType = 0;
        }

        protected override string PayloadObject()
        {
            return this.ToJson();
        }
    }
}
