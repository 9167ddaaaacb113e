/*
 * Request payload holding the single unsigned indicator that
 * HotkeySetCommand.SetHotkeySetIndicator forwards unchanged to the native plugin; it defaults to
 * zero.
 */
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;
using System;

namespace DalnoTia.PayloadTypes.Request
{
    public class SetHotkeySetIndicatorRequest : Serialization<SetHotkeySetIndicatorRequest>
    {

        [JsonProperty("HotkeyIndicator")]
        public UInt32 HotkeyIndicator { get; set; }

        public SetHotkeySetIndicatorRequest()
        {
            this.HotkeyIndicator = 0;
        }
    }
}
