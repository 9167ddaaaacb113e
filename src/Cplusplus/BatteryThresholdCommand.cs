/*
 * Copies the low-battery enable flag and threshold from a request into a native struct and passes
 * it by value to a native plugin export, returning that call's boolean result.
 */
using Lenovo.VantageService.Utilities.LogUtil;
using DalnoTia.PayloadTypes;
using DalnoTia.PayloadTypes.Request;
using System.Runtime.InteropServices;

namespace DalnoTia.Cplusplus
{
    public class BatteryThresholdCommand
    {
        [DllImport("CALTETIXEcoModePlugin.dll")]
        private static extern bool SetBatteryThresholdCommand(BATTERT_THRESHOLD info);

        public bool SetBatteryThreshold(SetBatteryThresholdRequest request)
        {
            var settingInfo = new BATTERT_THRESHOLD();

            settingInfo.LowBatteryEnable = request.LowBatteryEnable;
            settingInfo.LowBatteryThreshold = request.LowBatteryThreshold;
            return SetBatteryThresholdCommand(settingInfo);
        }

    }
}
