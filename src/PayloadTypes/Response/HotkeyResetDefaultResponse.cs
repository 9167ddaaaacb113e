/*
 * Result of a hotkey reset: the success flag and default indicator copied from the native data.
 * The override serializes this object so both fields become the envelope payload.
 */
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;
using System;

namespace DalnoTia.PayloadTypes.Response
{
    public class HotkeyResetDefaultResponse : BaseResponse<IsSuccessResponse>
    {
        [JsonProperty("Success")]
        public bool Success { get; set; }

        [JsonProperty("DefHotkeyIndicator")]
        public UInt32 DefHotkeyIndicator { get; set; }

        public HotkeyResetDefaultResponse()
        {
            this.Success = false;
            this.DefHotkeyIndicator = 0;
        }

        protected override string PayloadObject()
        {
            return this.ToJson();
        }
    }
}
