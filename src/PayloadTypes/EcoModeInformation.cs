/*
 * Data holder for one mode entry. The config and status responses use it both for the current
 * EcoMode and for each item of UserModeList. The constructor sets strings to empty and numbers to
 * zero, so a new instance serializes with empty strings instead of nulls.
 */
using System;

namespace DalnoTia.PayloadTypes
{
    public sealed class EcoModeInformation
    {
        public EcoModeInformation()
        {
            this.id = "";
            this.dwIconNo = 0;
            this.dwLedNo = 0;
            this.szName = "";
            this.szDesc = "";
            this.dwPerformanceIndex = 0;
            this.dwPowerSavingIndex = 0;
            this.bActivePowerPlan = false;
            this.bNoUse = false;
            this.dwBrightnessMonitor = 0;
            this.dwBrightnessMonitorEnable = 0;
        }

        public String id { get; set; }
        public UInt32 dwIconNo { get; set; }
        public UInt32 dwLedNo { get; set; }
        public String szName { get; set; }
        public String szDesc { get; set; }
        public UInt32 dwPerformanceIndex { get; set; }
        public UInt32 dwPowerSavingIndex { get; set; }
        public Boolean bActivePowerPlan { get; set; }
        /// <summary>
        /// This is the only property the constructor does not set, so it starts at bool's default
        /// of false.
        /// </summary>
        public Boolean bStandardPowerPlan { get; set; }
        public Boolean bNoUse { get; set; }
        public UInt32 dwBrightnessMonitor { get; set; }
        public UInt32 dwBrightnessMonitorEnable { get; set; }

    }
}
