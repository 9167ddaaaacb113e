/*
 * Common base for response payloads. It holds an error code and description outside the JSON and
 * builds the service's Response envelope from them. Subclasses override PayloadObject to supply
 * the payload text, while the base supplies an empty string.
 */
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;
using System;

namespace DalnoTia.PayloadTypes.Response
{
    public class BaseResponse<T> : Serialization<T>
    {
        public BaseResponse()
        {
            this.Code = 0;
            this.Desc = "Succeed";
        }

        /// <summary>
        /// JsonIgnore keeps Code and Desc out of the serialized payload; they reach the caller only
        /// as ErrorCode and ErrorDesc.
        /// </summary>
        [JsonIgnore]
        public int Code { get; set; }

        [JsonIgnore]
        public string Desc { get; set; }

        protected virtual string PayloadObject()
        {
            return "";
        }

        public Lenovo.VantageService.Utilities.Contract.Response CreateResponseObject()
        {
            var response = new Lenovo.VantageService.Utilities.Contract.Response();

            response.ErrorCode = Code;
            response.ErrorDesc = Desc;
            response.Payload = "";
            response.Type = Lenovo.VantageService.Utilities.Contract.ResponseType.Completed;
            // The payload comes from the virtual call, so a subclass's JSON replaces the empty
            // string assigned just above.
            response.Payload = PayloadObject();
            return response;

        }
    }
}
