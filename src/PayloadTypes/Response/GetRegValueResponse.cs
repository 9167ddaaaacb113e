/*
 * Response carrying one string under the lowercase name value. PayloadObject serializes the whole
 * object, so the envelope's payload is this JSON, without Code and Desc.
 */
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;

namespace DalnoTia.PayloadTypes.Response
{
    public class GetRegValueResponse : BaseResponse<GetRegValueResponse>
    {
        [JsonProperty("value")]
        public string value { get; set; }

        public GetRegValueResponse()
        {
            this.value = "";
        }

        protected override string PayloadObject()
        {
            return this.ToJson();
        }
    }
}
