/*
 * Converts a peak-cut request into PEAKCUT_INFORMATION, sends it by value to the native
 * SetPeakCutConfigCommand and returns that call's bool.
 */
using DalnoTia.PayloadTypes.Request;
using System.Runtime.InteropServices;

namespace DalnoTia.Cplusplus
{
    public class PeakCutCommand
    {
        [DllImport("CALTETIXEcoModePlugin.dll", EntryPoint = "SetPeakCutConfigCommand")]
        static extern bool SetPeakCutConfigCommand(PEAKCUT_INFORMATION info);

        public bool SetPeakCutConfig(SetPeakCutConfigRequest request)
        {
            // The native field is an int, so the request's bool becomes 1 or 0.
            PEAKCUT_INFORMATION info = new PEAKCUT_INFORMATION
            {
                bPeakCutEnable = request.PeakCut.bPeakCutEnable ? 1 : 0
            };
            // Calling ToValue on a field of the local info mutates info itself rather than a copy;
            // a string that fails to parse becomes the current date or time.
            info.endLv2Time.ToValue(request.PeakCut.endLv2Time);
            info.endUseDate.ToValue(request.PeakCut.endUseDate);
            info.startLv2Time.ToValue(request.PeakCut.startLv2Time);
            info.startUseDate.ToValue(request.PeakCut.startUseDate);

            return SetPeakCutConfigCommand(info);
        }
    }
}
