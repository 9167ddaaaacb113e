/*
 * Moves smart-charging settings between JSON and a native call. SmartChargeDataInfo is the
 * JSON-facing copy, with its keys pinned by JsonProperty, and SmartChargeData is the seven-Int32
 * struct that the DLL sees. FunctionSmartCharge copies the request into the struct, lets the
 * native function read and overwrite it through a ref, and then copies every field back into a new
 * SmartChargeDataInfo. The same seven fields appear in all three places, so adding one means
 * touching the struct, the class and both copy blocks.
 */
using Lenovo.VantageService.Utilities.Contract;
using Lenovo.VantageService.Utilities.LogUtil;
using Lenovo.VantageService.Utilities.SerializeUtil;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;

namespace DalnoTia.Cplusplus
{
    /// <summary>
    /// 智能充电数据结构
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SmartChargeData
    {
        /// <summary>
        /// 功能是否有效 1 支持， 0 不支持
        /// </summary>
        public Int32 nFunction;
        /// <summary>
        /// 是否在工作中 1 工作中， 0 未工作
        /// </summary>
        public Int32 nInWork;
        /// <summary>
        /// 是否打开 系统>智能充电 1 打开，0 关闭
        /// </summary>
        public Int32 nEnable;
        /// <summary>
        /// 工作模式类型 1 手动模式， 2 自动模式
        /// </summary>
        public Int32 nType;
        /// <summary>
        /// 充电结束电量值
        /// </summary>
        public Int32 nEndThreshold;
        /// <summary>
        /// 充电开始电量值
        /// </summary>
        public Int32 nStartThreshold;
        /// <summary>
        /// 自动模式中，是否有无人在坐判断模式， 1 开启，0 关闭
        /// </summary>
        public Int32 nAutoModeSmartCharge;
    }
    /// <summary>
    /// 智能充电结构
    /// </summary>
    public class SmartChargeDataInfo : Serialization<SmartChargeDataInfo>
    {
        public SmartChargeDataInfo()
        {
        }
        /// <summary>
        /// 功能是否有效 1 支持， 0 不支持
        /// </summary>
        [JsonProperty("nFunction")]
        public Int32 nFunction { get; set; }
        /// <summary>
        /// 是否在工作中， 1 工作中， 0 未工作
        /// </summary>
        [JsonProperty("nInWork")]
        public Int32 nInWork { get; set; }
        /// <summary>
        /// 是否打开 系统>智能充电 1 打开，0 关闭
        /// </summary>
        [JsonProperty("nEnable")]
        public Int32 nEnable { get; set; }
        /// <summary>
        /// 工作模式 1 手动模式， 2 自动模式
        /// </summary>
        [JsonProperty("nType")]
        public Int32 nType { get; set; }
        /// <summary>
        /// 充电结束电量值
        /// </summary>
        [JsonProperty("nEndThreshold")]
        public Int32 nEndThreshold { get; set; }
        /// <summary>
        /// 充电开始电量值
        /// </summary>
        [JsonProperty("nStartThreshold")]
        public Int32 nStartThreshold { get; set; }
        /// <summary>
        /// 自动模式中，是否有无人在坐判断模式， 1 开启，0 关闭
        /// </summary>
        [JsonProperty("nAutoModeSmartCharge")]
        public Int32 nAutoModeSmartCharge { get; set; }

        /// <summary>
        /// Serializes through the inherited ToJson, so property names come from the JsonProperty
        /// attributes rather than from C# naming.
        /// </summary>
        private string PayloadObject()
        {
            return ToJson();
        }
        /// <summary>
        /// Always reports ErrorCode 0 and "Succeed", so the Response cannot show whether the values
        /// are real or are defaults left after a failed native call.
        /// </summary>
        public Response CreateResponseObject()
        {
            Response response = new Response();
            response.ErrorCode = 0;
            response.ErrorDesc = "Succeed";
            response.Payload = "";
            response.Type = ResponseType.ResponsePayload;
            response.Payload = PayloadObject();
            return response;
        }
    }
    /// <summary>
    /// C函数接口封装
    /// </summary>
    public class FunctionSmartCharge
    {
        /// <summary>
        /// Seven Int32 fields make the struct 28 bytes and blittable, so the ref argument pins it
        /// and hands the native side a pointer into the managed copy, which it can write directly.
        /// </summary>
        [DllImport(@"CALTETIXEcoModePlugin.dll", EntryPoint = "FunctionSmartChargeData")]
        static extern void FunctionSmartChargeData(ref SmartChargeData info);

        public SmartChargeDataInfo QuerySmartChargeData(SmartChargeDataInfo request)
        {
            SmartChargeDataInfo info = new SmartChargeDataInfo();
            SmartChargeData data = new SmartChargeData
            {
                nEnable = request.nEnable,
                nFunction = request.nFunction,
                nInWork = request.nInWork,
                nType = request.nType,
                nStartThreshold = request.nStartThreshold,
                nEndThreshold = request.nEndThreshold,
                nAutoModeSmartCharge = request.nAutoModeSmartCharge
            };
            // 通过C函数获取数据
            Logger.Error($"111--- data.nEnable :{data.nEnable}, data.nType {data.nType}");
            // On return, every field of data holds whatever the native side left there, whether it
            // was changed or not.
            FunctionSmartChargeData(ref data);
            // 赋值返回结果
            info.nEnable = data.nEnable;
            info.nFunction = data.nFunction;
            info.nInWork = data.nInWork;
            info.nType = data.nType;
            info.nStartThreshold = data.nStartThreshold;
            info.nEndThreshold = data.nEndThreshold;
            info.nAutoModeSmartCharge = data.nAutoModeSmartCharge;
            // A new object is returned, and the request passed in is left unmodified.
            return info;
        }
    }

}
