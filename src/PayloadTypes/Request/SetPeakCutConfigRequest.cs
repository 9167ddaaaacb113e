/*
 * Request payload wrapping one PeakCutInformation under the name PeakCut; the constructor creates
 * an instance so the property is non-null when the field is absent.
 */
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;

namespace DalnoTia.PayloadTypes.Request
{
    public class SetPeakCutConfigRequest : Serialization<SetPeakCutConfigRequest>
    {
        [JsonProperty("PeakCut")]
        public PeakCutInformation PeakCut { get; set; }

        public SetPeakCutConfigRequest()
        {
            this.PeakCut = new PeakCutInformation();
        }
    }
}
