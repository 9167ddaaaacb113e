/*
 * Routes each request to a handler delegate by a two-level lookup: first the contract name, then
 * the command name. HandleRequest checks that both keys exist and then calls the handler with the
 * raw payload string and the optional progress callback. An unknown pair yields a 404 Completed
 * response. Any exception raised during the lookup or inside a handler becomes a response carrying
 * that exception's HResult and message. The field is readonly, but the dictionaries themselves can
 * still be changed at run time.
 */
using System;
using System.Collections.Generic;
using Lenovo.VantageService.Utilities;
using Lenovo.VantageService.Utilities.Contract;
using Lenovo.VantageService.Utilities.LogUtil;
using Newtonsoft.Json;
using DalnoTia.ContractHandlers;

namespace DalnoTia.Entry
{
    public static class RequestDispatcher
    {
        /// <summary>
        /// Every handler gets the request payload as the unparsed string; the progress callback is
        /// optional and defaults to null.
        /// </summary>
        public delegate Response CommandHandler(string payload, Action<Response> progressCallback = null);

        /// <summary>
        /// Lookups use the default string comparer, so contract and command names must match
        /// exactly, including case.
        /// </summary>
        public static readonly Dictionary<string, Dictionary<string, CommandHandler>> ContractHandlerMap = new Dictionary<string, Dictionary<string, CommandHandler>>
        {
            ["SystemManagement.EcoMode"] = new Dictionary<string, CommandHandler>
            {
                ["TestFunctionRequestCommand"] = EcoModel.TestFunctionRequestCommand,
                ["eco"] = (payload, callback) =>
                {
                    // This entry ignores both the payload and the callback and returns a fixed
                    // payload, leaving the other response fields at their defaults.
                    return new Response
                    {
                        Payload = "add ok"
                    };
                },

                ["LoadAllConfigCommand"] = EcoModel.LoadAllConfigCommand,

                ["SetPowerSchemeRequestCommand"] = EcoModel.SetPowerSchemeRequestCommand,

                ["SetBrightnessRequestCommand"] = EcoModel.SetBrightnessRequestCommand,

                ["SetPowerOptionBtnRequestCommand"] = EcoModel.SetPowerOptionBtnRequestCommand,

                ["HotkeyResetDefaultCommand"] = EcoModel.HotkeyResetDefaultCommand,

                ["SetHotkeySetIndicatorRequestCommand"] = EcoModel.SetHotkeySetIndicatorRequestCommand,

                ["SetBatteryThresholdRequestCommand"] = EcoModel.SetBatteryThresholdRequestCommand,

                ["QueryAppStatusRequestCommand"] = EcoModel.QueryAppStatusRequestCommand,

                ["SetPeakCutConfigRequestCommand"] = EcoModel.SetPeakCutConfigRequestCommand,

                ["GetRegValueRequestCommand"] = EcoModel.GetRegValueRequestCommand,

                ["QuerySmartChargeFunctionCommand"] = EcoModel.FunctionSmartChargeData,
            }
        };

        public static Response HandleRequest(Request req, Action<Response> progressCallback = null)
        {
            try
            {
                // A null Contract or Command makes ContainsKey throw, and the catch below turns
                // that into an error response instead of letting it escape.
                if (ContractHandlerMap.ContainsKey(req.Contract) && ContractHandlerMap[req.Contract].ContainsKey(req.Command))
                {
                    return ContractHandlerMap[req.Contract][req.Command](req.Payload, progressCallback);
                }
                else
                {
                    // For example, contract "SystemManagement.EcoMode" with command "Foo" gives
                    // ErrorDesc "SystemManagement.EcoMode-Foo is not supported".
                    return new Response
                    {
                        ErrorDesc = req.Contract + "-" + req.Command + " is not supported",
                        ErrorCode = 404,
                        Type = ResponseType.Completed
                    };
                }
            }
            catch (Exception ex)
            {
                // Unlike the 404 path, Type is not set here, so it keeps whatever default the
                // Response type gives it.
                return new Response
                {
                    ErrorCode = ex.HResult,
                    ErrorDesc = ex.Message
                };
            }
        }
    }


}
