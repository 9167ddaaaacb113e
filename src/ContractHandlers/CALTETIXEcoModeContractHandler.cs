/*
 * Each static method here is one contract command: it turns the raw JSON payload into its request
 * type and hands it to the matching CALTETIXEcoModePlugin method, whose Response is returned
 * unchanged. All methods share the (string, Action<Response>) signature, so any of them fits the
 * same delegate shape. None of them ever invokes the progress callback. Deserialization runs
 * before the plugin's try/catch, so an exception thrown by FromJson leaves the handler instead of
 * becoming an error Response.
 */
using Lenovo.VantageService.Utilities.Contract;
using Lenovo.VantageService.Utilities.SerializeUtil;
using DalnoTia.Cplusplus;
using DalnoTia.PayloadTypes.Request;
using System;

namespace DalnoTia.ContractHandlers
{
    public static class EcoModel
    {
        public static Response TestFunctionRequestCommand(string payload, Action<Response> progresscallback)
        {
            // Every method below repeats these two steps, deserialize and then forward, and the
            // request object is not validated on this side.
            TestFunctionRequest request = Serialization<TestFunctionRequest>.FromJson(payload);
            return Cplusplus.CALTETIXEcoModePlugin.TestFunction(request);
        }

        public static Response GetRegValueRequestCommand(string payload, Action<Response> progresscallback)
        {
            GetRegValueRequest request = Serialization<GetRegValueRequest>.FromJson(payload);
            return Cplusplus.CALTETIXEcoModePlugin.GetRegValue(request);
        }

        /// <summary>
        /// The payload is never read, and the plugin loads the configuration without any request
        /// object.
        /// </summary>
        public static Response LoadAllConfigCommand(string payload, Action<Response> progresscallback)
        {
            return Cplusplus.CALTETIXEcoModePlugin.LoadAllConfigCommand();
        }

        public static Response SetPowerSchemeRequestCommand(string payload, Action<Response> progresscallback)
        {
            SetPowerSchemeRequest request = Serialization<SetPowerSchemeRequest>.FromJson(payload);
            return Cplusplus.CALTETIXEcoModePlugin.SetPowerScheme(request);
        }


        public static Response SetBrightnessRequestCommand(string payload, Action<Response> progresscallback)
        {
            SetBrightnessRequest request = Serialization<SetBrightnessRequest>.FromJson(payload);
            return Cplusplus.CALTETIXEcoModePlugin.SetBrightness(request);
        }

        public static Response SetPowerOptionBtnRequestCommand(string payload, Action<Response> progresscallback)
        {
            SetPowerOptionBtnRequest request = Serialization<SetPowerOptionBtnRequest>.FromJson(payload);
            return Cplusplus.CALTETIXEcoModePlugin.SetPowerOptionBtn(request);
        }

        public static Response HotkeyResetDefaultCommand(string payload, Action<Response> progresscallback)
        {
            // 第二次查询会报错，传入的request没有其他参数，为了可以重用代码，这里先单独写一个
            return Cplusplus.CALTETIXEcoModePlugin.SetHotkeyResetDefault();
        }

        public static Response SetHotkeySetIndicatorRequestCommand(string payload, Action<Response> progresscallback)
        {
            SetHotkeySetIndicatorRequest request = Serialization<SetHotkeySetIndicatorRequest>.FromJson(payload);
            return Cplusplus.CALTETIXEcoModePlugin.SetHotkeySetIndicator(request);
        }


        public static Response SetBatteryThresholdRequestCommand(string payload, Action<Response> progresscallback)
        {
            SetBatteryThresholdRequest request = Serialization<SetBatteryThresholdRequest>.FromJson(payload);
            return Cplusplus.CALTETIXEcoModePlugin.SetBatteryThreshold(request);
        }

        public static Response QueryAppStatusRequestCommand(string payload, Action<Response> progresscallback)
        {
            QueryAppStatusRequest request = Serialization<QueryAppStatusRequest>.FromJson(payload);
            return Cplusplus.CALTETIXEcoModePlugin.QueryAppStatus(request);
        }
        
        public static Response SetPeakCutConfigRequestCommand(string payload, Action<Response> progresscallback)
        {
            SetPeakCutConfigRequest request = Serialization<SetPeakCutConfigRequest>.FromJson(payload);
            return Cplusplus.CALTETIXEcoModePlugin.SetPeakCutConfig(request);
        }
        
        /// <summary>
        /// Deserializes straight into SmartChargeDataInfo, so the JSON keys have to match its
        /// JsonProperty names such as nEnable and nType.
        /// </summary>
        public static Response FunctionSmartChargeData(string payload, Action<Response> progresscallback)
        {
            Cplusplus.SmartChargeDataInfo request = Serialization<Cplusplus.SmartChargeDataInfo>.FromJson(payload);
            return Cplusplus.CALTETIXEcoModePlugin.FunctionSmartChargeData(request);
        }
    }

}
