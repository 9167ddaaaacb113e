/*
 * Request payload naming a key and a value to read, under the lowercase JSON names keyname and
 * valuename; each stays empty when the field is absent.
 */
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;

namespace DalnoTia.PayloadTypes.Request
{
    public class GetRegValueRequest : Serialization<GetRegValueRequest>
    {
        [JsonProperty("keyname")]
        public string keyname { get; set; }

        [JsonProperty("valuename")]
        public string valuename { get; set; }

        public GetRegValueRequest()
        {
            this.keyname = "";
            this.valuename = "";
        }
    }
}
