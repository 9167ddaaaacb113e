/*
 * Status snapshot returned for an app status query. It reports success, whether the power mode
 * changed, the current mode and the user mode list, the peak cut level, the monitor count and the
 * lifetime values. PayloadObject serializes the whole object, so all these fields make up the
 * envelope payload.
 */
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DalnoTia.PayloadTypes.Response
{
    public class QueryAppStatusResponse : BaseResponse<QueryAppStatusResponse>
    {
        [JsonProperty("Success")]
        public bool Success { get; set; }

        [JsonProperty("PowerModeChanged")]
        public bool PowerModeChanged { get; set; }

        [JsonProperty("EcoMode")]
        public EcoModeInformation EcoMode { get; set; }

        [JsonProperty("UserModeList")]
        public IList<EcoModeInformation> UserModeList { get; set; }

        [JsonProperty("PeakCutLevel")]
        public UInt32 PeakCutLevel { get; set; }

        [JsonProperty("MonitorNum")]
        public UInt32 MonitorNum { get; set; }

        [JsonProperty("WorkModelType")]
        public int WorkModelType { get; set; }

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
        /// Only the first six fields get explicit values here. WorkModelType, the lifetime and
        /// dialog integers and OutOfScheme stay at 0 or false until assigned.
        /// </summary>
        public QueryAppStatusResponse()
        {
            this.Success = false;
            this.PowerModeChanged = false;
            this.EcoMode = new EcoModeInformation();
            // Starts empty, so a response sent before the list is filled carries an empty array
            // rather than null.
            this.UserModeList = new List<EcoModeInformation>();
            this.PeakCutLevel = 0;
            this.MonitorNum = 0;
        }

        protected override string PayloadObject()
        {
            return this.ToJson();
        }
    }
}
