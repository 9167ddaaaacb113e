/*
 * Maps a text command name to a numeric button code and calls the native SetPowerOptionBtnCommand
 * only for a known name, then copies the success flag, monitor count and scheme id back into the
 * response.
 */
using DalnoTia.PayloadTypes.Request;
using DalnoTia.PayloadTypes.Response;
using System;
using System.Runtime.InteropServices;

namespace DalnoTia.Cplusplus
{
    public class PowerOptionBtnCommand
    {
        [DllImport("CALTETIXEcoModePlugin.dll", EntryPoint = "SetPowerOptionBtnCommand")]
        static extern void SetPowerOptionBtnCommand(uint typeBtn, ref POWR_OPTION_BTN result);

        public PowerOptionBtnResponse SetPowerOptionBtn(SetPowerOptionBtnRequest request)
        {
            uint type = 0;
            var responseObj = new PowerOptionBtnResponse();
            // Matching is case-insensitive, so "Eco-Reset" lowers to "eco-reset" and gives type 2.
            // A null name throws here, and the wrapper in CALTETIXEcoModePlugin turns that into an
            // error code.
            switch (request.OptionBtnCommand.ToLower())
            {
                case "open-ctrl":
                    type = 1;
                    break;
                case "eco-reset":
                    type = 2;
                    break;
                case "display-refresh":
                    type = 3;
                    break;
                // An unknown name sets Code 1 and skips the native call, so the remaining response
                // fields stay as constructed.
                default:
                    type = 0;
                    responseObj.Code = 1;
                    responseObj.Desc = "Power Option Button type==[0] Unknown！！";
                    break;
            }
            POWR_OPTION_BTN result = new POWR_OPTION_BTN();
            if (type > 0)
            {
                SetPowerOptionBtnCommand(type, ref result);

                responseObj.TypeBtn = type;
                responseObj.Success = result.Success;
                responseObj.MonitorNum = result.MonitorNum;
                // Guid.ToString yields the 36-character hyphenated form.
                responseObj.StdSchemeId = result.StdSchemeId.ToString();
            }

            return responseObj;
        }
    }
}
