/*
 * Wraps two native plugin calls for hotkeys and turns their results into managed values.
 * SetHotkeyResetDefault hands a fresh HOTKEY_DATA to the native side by reference and then copies
 * its Success and DefHotkeyIndicator into a HotkeyResetDefaultResponse. SetHotkeySetIndicator
 * passes the request's indicator straight through and returns the native bool unchanged.
 */
using Lenovo.VantageService.Utilities.LogUtil;
using DalnoTia.PayloadTypes;
using DalnoTia.PayloadTypes.Request;
using DalnoTia.PayloadTypes.Response;
using System;
using System.Runtime.InteropServices;

namespace DalnoTia.Cplusplus
{
    public class HotkeySetCommand
    {
        [DllImport("CALTETIXEcoModePlugin.dll")]
        private static extern void SetHotkeyResetDefaultCommand(ref HOTKEY_DATA data);

        [DllImport("CALTETIXEcoModePlugin.dll")]
        private static extern bool SetHotkeySetIndicatorCommand(UInt32 hotkey);

        public HotkeyResetDefaultResponse SetHotkeyResetDefault()
        {
            HotkeyResetDefaultResponse response = new HotkeyResetDefaultResponse();
            HOTKEY_DATA data = new HOTKEY_DATA();

            // The struct is passed by ref so the native call can write into it, and its fields are
            // read only after the call returns.
            SetHotkeyResetDefaultCommand(ref data);
            response.Success = data.Success;
            response.DefHotkeyIndicator = data.DefHotkeyIndicator;
            return response;
        }

        public bool SetHotkeySetIndicator(SetHotkeySetIndicatorRequest request)
        {
            return SetHotkeySetIndicatorCommand(request.HotkeyIndicator);
        }

    }
}
