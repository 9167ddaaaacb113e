/*
 * Wraps each native command class in one error envelope: a method builds a response object and a
 * command object, runs the command inside try/catch, and converts the result with
 * CreateResponseObject. On an exception the HResult goes into Code and the stack trace plus
 * message go into Desc, which is logged through Logger.Error, so callers receive a Response
 * instead of an exception. Methods whose command returns a whole response object replace the
 * pre-built one on success, while the set-style methods keep their IsSuccessResponse and only
 * assign Success from the command's bool. FunctionSmartChargeData differs: it logs the error but
 * records no code on what it returns.
 */
using Lenovo.VantageService.Utilities.Contract;
using Lenovo.VantageService.Utilities.LogUtil;
using DalnoTia.PayloadTypes.Request;
using DalnoTia.PayloadTypes.Response;
using System;
using System.Runtime.InteropServices;

namespace DalnoTia.Cplusplus
{
    /// <summary>
    /// PluginAPI接口, 主要调用PluginAPI的dll
    /// </summary>
    public class CALTETIXEcoModePlugin
    {
        /// <summary>
        /// No EntryPoint is given, so the native export must be named InitDllCommand exactly; it
        /// takes no arguments and returns nothing.
        /// </summary>
        [DllImport("CALTETIXEcoModePlugin.dll")]
        public static extern void InitDllCommand();
        /// <summary>
        /// 获取注册表的值
        /// </summary>
        public static Response GetRegValue(GetRegValueRequest request)
        {
            // Created before the try so that the catch block has an object on which to record Code
            // and Desc if the command throws; a successful call swaps in the command's own object
            // instead.
            GetRegValueResponse responseObj = new GetRegValueResponse();
            GetRegValueCommand cmd = new GetRegValueCommand();
            try
            {
                responseObj = cmd.GetRegValue(request);
            }
            catch (Exception ex)
            {
                responseObj.Code = ex.HResult;
                // Desc holds the stack trace first, then a CRLF and the message, and that whole
                // string is what gets logged.
                responseObj.Desc = ex.StackTrace + "\r\n Message: " + ex.Message;
                Logger.Error(responseObj.Desc);
            }
            return responseObj.CreateResponseObject();
        }
        public static Response TestFunction(TestFunctionRequest request)
        {
            TestFunctionResponse responseObj = new TestFunctionResponse();
            TestFunctionCommand cmd = new TestFunctionCommand();
            try
            {
                responseObj = cmd.TestFunction(request);
            }
            catch (Exception ex)
            {
                responseObj.Code = ex.HResult;
                responseObj.Desc = ex.StackTrace + "\r\n Message: " + ex.Message;
                Logger.Error(responseObj.Desc);
            }
            return responseObj.CreateResponseObject();
        }
       
        public static Response LoadAllConfigCommand()
        {
            ConfigDataCommand cmd = new ConfigDataCommand();
            LoadAllConfigResponse responseObj = new LoadAllConfigResponse();
            try
            {
                responseObj = cmd.Load();
            }
            catch (Exception ex)
            {
                responseObj.Code = ex.HResult;
                responseObj.Desc = ex.StackTrace + "\r\n Message: " + ex.Message;
                Logger.Error(responseObj.Desc);
            }
            return responseObj.CreateResponseObject();
        }
        

        public static Response SetPowerScheme(SetPowerSchemeRequest request)
        {
            PowerSchemeCommand cmd = new PowerSchemeCommand();
            IsSuccessResponse responseObj = new IsSuccessResponse();
            try
            {
                // Only Success comes from the command's bool; if SetPowerScheme throws, Success
                // keeps the value IsSuccessResponse set at construction, and Code and Desc
                // describe the failure.
                responseObj.Success = cmd.SetPowerScheme(request);
            }
            catch (Exception ex)
            {
                responseObj.Code = ex.HResult;
                responseObj.Desc = ex.StackTrace + "\r\n Message: " + ex.Message;
                Logger.Error(responseObj.Desc);
            }
            return responseObj.CreateResponseObject();
        }

        public static Response SetBrightness(SetBrightnessRequest request)
        {
            IsSuccessResponse responseObj = new IsSuccessResponse();
            BrightnessCommand cmd = new BrightnessCommand();
            try
            {
                responseObj.Success = cmd.SetBrightness(request);
            }
            catch (Exception ex)
            {
                responseObj.Code = ex.HResult;
                responseObj.Desc = ex.StackTrace + "\r\n Message: " + ex.Message;
                Logger.Error(responseObj.Desc);
            }
            return responseObj.CreateResponseObject();
        }

        public static Response SetPowerOptionBtn(SetPowerOptionBtnRequest request)
        {
            PowerOptionBtnCommand cmd = new PowerOptionBtnCommand();
            PowerOptionBtnResponse responseObj = new PowerOptionBtnResponse();
            try
            {
                // An unknown button name is reported through Code 1 on the returned object rather
                // than by throwing, so that case never reaches this catch.
                responseObj = cmd.SetPowerOptionBtn(request);
            }
            catch (Exception ex)
            {
                responseObj.Code = ex.HResult;
                responseObj.Desc = ex.StackTrace + "\r\n Message: " + ex.Message;
                Logger.Error(responseObj.Desc);
            }
            return responseObj.CreateResponseObject();
        }

        public static Response SetHotkeyResetDefault()
        {
            HotkeySetCommand cmd = new HotkeySetCommand();
            HotkeyResetDefaultResponse responseObj = new HotkeyResetDefaultResponse();
            try
            {
                responseObj = cmd.SetHotkeyResetDefault();
            }
            catch (Exception ex)
            {
                responseObj.Code = ex.HResult;
                responseObj.Desc = ex.StackTrace + "\r\n Message: " + ex.Message;
                Logger.Error(responseObj.Desc);
            }
            return responseObj.CreateResponseObject();
        }
        
        public static Response SetHotkeySetIndicator(SetHotkeySetIndicatorRequest request)
        {
            IsSuccessResponse responseObj = new IsSuccessResponse();
            // A fresh command object is built on every call, as in each method of this class, so
            // no command instance is shared between requests.
            HotkeySetCommand cmd = new HotkeySetCommand();
            try
            {
                responseObj.Success = cmd.SetHotkeySetIndicator(request);
            }
            catch (Exception ex)
            {
                responseObj.Code = ex.HResult;
                responseObj.Desc = ex.StackTrace + "\r\n Message: " + ex.Message;
                Logger.Error(responseObj.Desc);
            }
            return responseObj.CreateResponseObject();
        }

         public static Response SetBatteryThreshold(SetBatteryThresholdRequest request)
        {
            IsSuccessResponse responseObj = new IsSuccessResponse();
            BatteryThresholdCommand cmd = new BatteryThresholdCommand();
            try
            {
                responseObj.Success = cmd.SetBatteryThreshold(request);
            }
            catch (Exception ex)
            {
                responseObj.Code = ex.HResult;
                responseObj.Desc = ex.StackTrace + "\r\n Message: " + ex.Message;
                Logger.Error(responseObj.Desc);
            }
            return responseObj.CreateResponseObject();
        }

        public static Response SetPeakCutConfig(SetPeakCutConfigRequest request)
        {
            IsSuccessResponse responseObj = new IsSuccessResponse();
            PeakCutCommand cmd = new PeakCutCommand();
            try
            {
                // Peak-cut strings that fail to parse do not throw here, because PeakCutCommand
                // substitutes the current date or time for them.
                responseObj.Success = cmd.SetPeakCutConfig(request);
            }
            catch (Exception ex)
            {
                responseObj.Code = ex.HResult;
                responseObj.Desc = ex.StackTrace + "\r\n Message: " + ex.Message;
                Logger.Error(responseObj.Desc);
            }

            return responseObj.CreateResponseObject();
        }

        public static Response QueryAppStatus(QueryAppStatusRequest request)
        {
            QueryAppStatusResponse responseObj = new QueryAppStatusResponse();
            QueryAppStatusCommand cmd = new QueryAppStatusCommand();
            try
            {
                responseObj = cmd.QueryAppStatus(request);
            }
            catch (Exception ex)
            {
                responseObj.Code = ex.HResult;
                responseObj.Desc = ex.StackTrace + "\r\n Message: " + ex.Message;
                Logger.Error(responseObj.Desc);
            }
            return responseObj.CreateResponseObject();
        }

        public static Response FunctionSmartChargeData(SmartChargeDataInfo request)
        {
            // This default info is what comes back if the query throws: every property is 0, and
            // since SmartChargeDataInfo.CreateResponseObject always reports ErrorCode 0 and
            // "Succeed", the caller sees a successful all-zero payload.
            SmartChargeDataInfo info = new SmartChargeDataInfo();
            FunctionSmartCharge cmd = new FunctionSmartCharge();
            try
            {
                info = cmd.QuerySmartChargeData(request);
            }
            catch (Exception ex)
            {
                // The code and message go only into the log; nothing about the failure is placed
                // on info.
                Logger.Error($"{ex.StackTrace}\r\n Message: {ex.Message} Code {ex.HResult}");
            }
            return info.CreateResponseObject();
        }

    }
}
