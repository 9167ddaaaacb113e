/*
 * Request payload carrying a scheme identifier string, a brightness enable flag and an unsigned
 * level. The constructor gives every field a value, so a payload that omits any of them still
 * deserializes into defined values.
 */
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;
using System;

namespace DalnoTia.PayloadTypes.Request
{
    public class SetBrightnessRequest : Serialization<SetBrightnessRequest>
    {
        [JsonProperty("PowerScheme")]
        public String PowerScheme { get; set; }

        [JsonProperty("BrightnessEnable")]
        public bool BrightnessEnable { get; set; }

        [JsonProperty("BrightnessLevel")]
        public UInt32 BrightnessLevel { get; set; }

        public SetBrightnessRequest()
        {
            // The default scheme is a default-constructed Guid formatted as a string.
            this.PowerScheme = new Guid().ToString();
            this.BrightnessEnable = false;
            this.BrightnessLevel = 0;
        }
    }
}
