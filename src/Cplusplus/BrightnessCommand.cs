/*
 * Converts a brightness request into a native struct and passes it by value to a native plugin
 * export, returning that export's boolean result.
 */
using Lenovo.VantageService.Utilities.LogUtil;
using DalnoTia.PayloadTypes;
using DalnoTia.PayloadTypes.Request;
using System;
using System.Runtime.InteropServices;

namespace DalnoTia.Cplusplus
{
    public class BrightnessCommand
    {
        [DllImport("CALTETIXEcoModePlugin.dll")]
        private static extern bool SetBrightnessCommand(BRIGHTNESS_INFO info);

        public bool SetBrightness(SetBrightnessRequest data)
        {
            var settingInfo = new BRIGHTNESS_INFO();

            // The Guid constructor throws on a null or malformed scheme string, so no native call
            // is made in that case.
            settingInfo.PowerScheme = new Guid(data.PowerScheme);
            settingInfo.BrightnessEnable = data.BrightnessEnable;
            settingInfo.BrightnessLevel = data.BrightnessLevel;
            return SetBrightnessCommand(settingInfo);
        }

    }

}
