/*
 * Result of a power option button action: the button type, a success flag, the monitor count and a
 * standard scheme identifier string. PayloadObject serializes the whole object as the envelope
 * payload.
 */
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;

namespace DalnoTia.PayloadTypes.Response
{
    public class PowerOptionBtnResponse : BaseResponse<PowerOptionBtnResponse>
    {
        [JsonProperty("TypeBtn")]
        public UInt32 TypeBtn { get; set; }

        [JsonProperty("Success")]
        public bool Success { get; set; }

        [JsonProperty("MonitorNum")]
        public UInt32 MonitorNum { get; set; }

        [JsonProperty("StdSchemeId")]
        public String StdSchemeId { get; set; }

        public PowerOptionBtnResponse()
        {
            this.Success = false;
            this.MonitorNum = 0;
            this.TypeBtn = 0;
            // The scheme identifier defaults to a default-constructed Guid formatted as a string,
            // so the field is never null in a fresh instance.
            this.StdSchemeId = new Guid().ToString();
        }

        protected override string PayloadObject()
        {
            return this.ToJson();
        }
    }
}
