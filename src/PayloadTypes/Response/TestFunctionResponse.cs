/*
 * Response holding one integer under the lowercase name sum, zero by default; PayloadObject
 * serializes the object as the envelope payload.
 */
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;

namespace DalnoTia.PayloadTypes.Response
{
    public class TestFunctionResponse : BaseResponse<TestFunctionResponse>
    {
        [JsonProperty("sum")]
        public int sum { get; set; }

        public TestFunctionResponse()
        {
            this.sum = 0;
        }

        protected override string PayloadObject()
        {
            return this.ToJson();
        }
    }
}
