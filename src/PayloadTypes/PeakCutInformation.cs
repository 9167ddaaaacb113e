/*
 * Holds peak-cut settings as a flag plus four date and time strings; the constructor turns the
 * flag off and sets each string to the current local time in the current culture's format.
 */
using System;
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;

namespace DalnoTia.PayloadTypes
{
    public sealed class PeakCutInformation
    {
        public PeakCutInformation()
        {
            this.bPeakCutEnable = false;
            // Each field reads DateTime.Now separately, so the four defaults can differ slightly.
            this.startUseDate   = System.DateTime.Now.ToString();
            this.endUseDate     = System.DateTime.Now.ToString();
            this.startLv2Time   = System.DateTime.Now.ToString();
            this.endLv2Time     = System.DateTime.Now.ToString();
        }

        public bool bPeakCutEnable { get; set; }
        public string startUseDate { get; set; }
        public string endUseDate { get; set; }
        public string startLv2Time { get; set; }
        public string endLv2Time { get; set; }
    }
}
