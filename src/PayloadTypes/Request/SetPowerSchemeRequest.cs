/*
 * Request payload that selects a scheme by its identifier string, along with two flags and an
 * integer work model type. Only PowerSchemeId gets an explicit default. IsActive, IsEcoSchemeId
 * and WorkModelType keep the language defaults of false and 0 when they are absent from the JSON.
 */
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;
using System;

namespace DalnoTia.PayloadTypes.Request
{
    public class SetPowerSchemeRequest : Serialization<SetPowerSchemeRequest>
    {
        [JsonProperty("PowerSchemeId")]
        public String PowerSchemeId { get; set; }

        [JsonProperty("IsActive")]
        public bool IsActive { get; set; }

        [JsonProperty("IsEcoSchemeId")]
        public bool IsEcoSchemeId { get; set; }

        [JsonProperty("WorkModelType")]
        public int WorkModelType { get; set; }

        public SetPowerSchemeRequest()
        {
            this.PowerSchemeId = new Guid().ToString();
        }
    }
}
