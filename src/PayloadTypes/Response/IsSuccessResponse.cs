/*
 * Response holding a single Success flag that starts as false. PayloadObject serializes the
 * object, so the envelope payload is just that flag.
 */
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;

namespace DalnoTia.PayloadTypes.Response
{
    public class IsSuccessResponse : BaseResponse<IsSuccessResponse>
    {
        [JsonProperty("Success")]
        public bool Success { get; set; }

        public IsSuccessResponse()
        {
            this.Success = false;
        }

        protected override string PayloadObject()
        {
            return this.ToJson();
        }
    }
}
