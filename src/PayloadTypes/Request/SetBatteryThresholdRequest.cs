/*
 * Request payload for the low battery setting: an enable flag and an unsigned threshold. Fields
 * missing from the JSON stay false and zero, and a negative threshold cannot convert to UInt32.
 */
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;
using System;

namespace DalnoTia.PayloadTypes.Request
{
    public class SetBatteryThresholdRequest : Serialization<SetBatteryThresholdRequest>
    {
        [JsonProperty("LowBatteryEnable")]
        public bool LowBatteryEnable { get; set; }

        [JsonProperty("LowBatteryThreshold")]
        public UInt32 LowBatteryThreshold { get; set; }

        public SetBatteryThresholdRequest()
        {
            this.LowBatteryEnable = false;
            this.LowBatteryThreshold = 0;
        }
    }
}
