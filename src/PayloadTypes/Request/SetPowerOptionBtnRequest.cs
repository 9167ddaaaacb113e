/*
 * Request payload carrying one command string under OptionBtnCommand, which defaults to an empty
 * string when the field is missing.
 */
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;

namespace DalnoTia.PayloadTypes.Request
{
    public class SetPowerOptionBtnRequest : Serialization<SetPowerOptionBtnRequest>
    {
        [JsonProperty("OptionBtnCommand")]
        public string OptionBtnCommand { get; set; }

        public SetPowerOptionBtnRequest()
        {
            this.OptionBtnCommand = "";
        }
    }
}
