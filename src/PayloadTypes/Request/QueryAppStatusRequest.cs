/*
 * Request payload whose JSON property names match the C# names, carrying three mode identifiers, a
 * monitor count, a battery-life id and a work model type.
 */
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;
using System;

namespace DalnoTia.PayloadTypes.Request
{
    public class QueryAppStatusRequest : Serialization<QueryAppStatusRequest>
    {
        [JsonProperty("EcoModeID")]
        public string EcoModeID { get; set; }

        [JsonProperty("StdModeID")]
        public string StdModeID { get; set; }

        [JsonProperty("ActiveID")]
        public string ActiveID { get; set; }

        [JsonProperty("MonitorNum")]
        public UInt32 MonitorNum { get; set; }

        [JsonProperty("BatteryLifeId")]
        public string BatteryLifeId { get; set; }

        [JsonProperty("WorkModelType")]
        public int WorkModelType { get; set; }

        public QueryAppStatusRequest()
        {
            // new Guid() is the empty Guid rather than a fresh random one, so all three ids start
            // as the same text; BatteryLifeId stays null and WorkModelType stays 0.
            this.EcoModeID = new Guid().ToString();
            this.StdModeID = new Guid().ToString();
            this.ActiveID = new Guid().ToString();
            this.MonitorNum = 0;
        }
    }
}
