/*
 * Request payload with two integers under the lowercase JSON names value1 and value2; both are
 * zero when omitted.
 */
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;

namespace DalnoTia.PayloadTypes.Request
{
    public class TestFunctionRequest : Serialization<TestFunctionRequest>
    {
        [JsonProperty("value1")]
        public int value1 { get; set; }

        [JsonProperty("value2")]
        public int value2 { get; set; }

        public TestFunctionRequest()
        {
            this.value1 = 0;
            this.value2 = 0;
        }

    }
}
