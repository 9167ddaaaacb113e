using DalnoTia.PayloadTypes;
using DalnoTia.PayloadTypes.Response;
using System.Runtime.InteropServices;

namespace DalnoTia.Cplusplus
{
    public class ConfigDataCommand
    {
        [DllImport("CALTETIXEcoModePlugin.dll", EntryPoint = "LoadAllConfigCommand")]
        static extern void LoadAllConfigCommand(ref CONFING_DATA confingData);

        [DllImport("CALTETIXEcoModePlugin.dll", EntryPoint = "GetVectorListCommand")]
        static extern void GetVectorListCommand(ref ECO_MODE_INFORMATION_SECTION section, ref int count);
        
        public LoadAllConfigResponse Load()
        {
            LoadAllConfigResponse responseObj = new LoadAllConfigResponse();
            CONFING_DATA confingData = new CONFING_DATA();
            LoadAllConfigCommand(ref confingData);

            responseObj.ActiveMode = new EcoModeInformation();
            CopyEcoModeInformation(responseObj.ActiveMode, confingData.EcoMode);
            
            var eci = new ECO_MODE_INFORMATION_SECTION();

            responseObj.Success = confingData.Success;
            responseObj.UserModeList.Clear();
            responseObj.MachineType = $"0x{ confingData.MachineType:X8}";
            responseObj.Commercial = confingData.Commercial;
            // 电池设置
            responseObj.BatteryThreshold = new BatteryThreshold
            {
                LowBatteryEnable = confingData.LowBatteryEnable,
                LowBatteryThreshold = confingData.LowBatteryThreshold
            };
            // 削峰填谷
            responseObj.PeakCut = new PeakCut();
            CopyPeakCut(responseObj.PeakCut, confingData.PeakCut);
            responseObj.PeakCutLevel = confingData.PeakCutLevel;


            responseObj.HotkeyIndicator = confingData.HotkeyIndicator;
            responseObj.NumMonitors = confingData.NumMonitors;

            responseObj.WorkModelType = confingData.WorkModelType;
            responseObj.BatteryLifeId = confingData.BatteryLifeId;
            responseObj.BaseLifeTime = confingData.BaseLifeTime;
            responseObj.EnergyLifeTime = confingData.EnergyLifeTime;
            responseObj.FirstUseShowDlg = confingData.FirstUseShowDlg;

            // 续航模式切换之前的模式
            responseObj.BeforeLifeTime = confingData.BeforeLifeTime;
            responseObj.OutOfScheme = confingData.OutOfScheme;
            
            int count = 0;
            for (var i = 0; i < confingData.VectorListCount; i += 30)
            {
                GetVectorListCommand(ref eci, ref count);
                for (var j = 0; j < count; j++)
                {
                    EcoModeInformation eco = new EcoModeInformation();
                    CopyEcoModeInformation(eco, eci.section[j]);
                    responseObj.UserModeList.Add(eco);
                }
            }
            return responseObj;
        }

        /// <summary>
        /// 复制结构体
        /// </summary>
        public static void CopyEcoModeInformation(EcoModeInformation dto, ECO_MODE_INFORMATION info)
        {
            dto.Id = info.id.ToString();
            dto.IconNo = info.dwIconNo;
            dto.LedNo = info.dwLedNo;
            dto.Name = info.szName;
            dto.Description = info.szDesc;
            dto.PerformanceIndex = info.dwPerformanceIndex;
            dto.PowerSavingIndex = info.dwPowerSavingIndex;
            dto.ActivePowerPlan = info.bActivePowerPlan == 1;
            dto.StandardPowerPlan = info.bStandardPowerPlan == 1;
            dto.NoUse = info.bNoUse == 1;
            dto.Brightness = info.dwBrightnessMonitor;
            dto.BrightnessEnable = info.dwBrightnessMonitorEnable == 1;
        }


        /// <summary>
        /// 复制结构体
        /// </summary>
        private void CopyPeakCut(PeakCut dto, PEAKCUT_INFORMATION info)
        {
        }
    }
}
