/*
 * Loads configuration from a native plugin and reshapes it into a response object. Load first
 * fills a native config struct by reference, then asks the plugin for batches of mode records,
 * appending each batch to an instance list. GetResponse then copies the scalar fields, the eco
 * mode and peak cut structs, and the gathered list into the response, so it depends on Load having
 * run first.
 */
using DalnoTia.PayloadTypes;
using DalnoTia.PayloadTypes.Response;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DalnoTia.Cplusplus
{
    public class ConfigDataCommand
    {

        /// <summary>
        /// Step of the batch loop: one native batch request is made per 30 entries of
        /// VectorListCount, e.g. a count of 65 gives iterations at 0, 30 and 60, three calls.
        /// </summary>
        public const int vectorDataMaxCount = 30;
        /// <summary>
        /// Filled by reference in Load and read afterwards by GetResponse.
        /// </summary>
        CONFING_DATA configData;
        /// <summary>
        /// Mode records gathered across all batches; created empty in the constructor and only
        /// appended to by Load.
        /// </summary>
        List<ECO_MODE_INFORMATION>          listSectionDataList;

        [DllImport("CALTETIXEcoModePlugin.dll")]
        private static extern void LoadConfigDataCommand(ref CONFING_DATA data);

        [DllImport("CALTETIXEcoModePlugin.dll")]
        private static extern void LoadVectorDataListCommand(ref ECO_MODE_INFORMATION_SECTION section, ref int count);

        public ConfigDataCommand()
        {
            this.listSectionDataList = new List<ECO_MODE_INFORMATION>();
        }

        public LoadAllConfigResponse Load()
        {
            // One section buffer is reused for every batch, and each native call overwrites it, so
            // entries are copied into the list right after each call.
            ECO_MODE_INFORMATION_SECTION section = new ECO_MODE_INFORMATION_SECTION();
            LoadConfigDataCommand(ref this.configData);

            int count = 0;

            // id is not passed to the native call; it only counts how many batch requests are
            // made.
            for (int id = 0; id < this.configData.VectorListCount; id += vectorDataMaxCount)
            {
                LoadVectorDataListCommand(ref section, ref count);

                // count is set by the native call to the number of entries in this batch, and only
                // that many are copied; a count of 0 adds nothing.
                for (int index = 0; index < count; index++)
                {
                    this.listSectionDataList.Add(section.section[index]);
                }
            }

            return GetResponse();
        }

        private LoadAllConfigResponse GetResponse()
        {
            LoadAllConfigResponse info = new LoadAllConfigResponse();

            info.Success = this.configData.Success;
            info.Commercial = this.configData.Commercial;
            info.HotkeyIndicator = this.configData.HotkeyIndicator;
            info.LowBatteryEnable = this.configData.LowBatteryEnable;
            info.LowBatteryThreshold = this.configData.LowBatteryThreshold;
            info.MachineType = this.configData.MachineType;
            info.NumMonitors = this.configData.NumMonitors;
            info.PeakCutLevel = this.configData.PeakCutLevel;
            info.WorkModelType = this.configData.WorkModelType;
            info.BatteryLifeId = this.configData.BatteryLifeId;
            info.BaseLifeTime = this.configData.BaseLifeTime;
            info.EnergyLifeTime = this.configData.EnergyLifeTime;
            info.FirstUseShowDlg = this.configData.FirstUseShowDlg;
            info.BeforeLifeTime = this.configData.BeforeLifeTime;
            info.OutOfScheme = this.configData.OutOfScheme;

            CopyEcoModeInformation(info.EcoMode, this.configData.EcoMode);
            CopyPeakCutInformation(info.PeakCut,  ref this.configData.PeakCut);
            CopyUserModeList(info.UserModeList, this.listSectionDataList);

            return info;
        }

        private void CopyUserModeList( IList<EcoModeInformation> userModeList , List<ECO_MODE_INFORMATION> config)
        {
            // Cleared first so the target holds only the records from the given list.
            userModeList.Clear();
            foreach (ECO_MODE_INFORMATION infoConfig in config)
            {
                EcoModeInformation info = new EcoModeInformation();
                CopyEcoModeInformation(info, infoConfig);
                userModeList.Add(info);
            }
        }

        public static void CopyEcoModeInformation( EcoModeInformation info,  ECO_MODE_INFORMATION config)
        {
             info.id = config.id.ToString();
             // Native flags are integers: only exactly 1 becomes true, and 0, 2 or any other value
             // becomes false.
             info.bActivePowerPlan = config.bActivePowerPlan == 1;
             info.bNoUse = config.bNoUse == 1;
             info.bStandardPowerPlan = config.bStandardPowerPlan == 1;
             info.dwBrightnessMonitor = config.dwBrightnessMonitor;
             info.dwBrightnessMonitorEnable = config.dwBrightnessMonitorEnable;
             info.dwIconNo = config.dwIconNo;
             info.dwLedNo = config.dwLedNo;
             info.dwPerformanceIndex = config.dwPerformanceIndex;
             info.dwPowerSavingIndex = config.dwPowerSavingIndex;
             info.szDesc = config.szDesc;
             info.szName = config.szName;
        }

        /// <summary>
        /// Date and time fields are converted with their struct type's own toString method, so the
        /// text format is whatever that method produces, not a DateTime format.
        /// </summary>
        private void CopyPeakCutInformation(PeakCutInformation info, ref PEAKCUT_INFORMATION config)
        {
            info.bPeakCutEnable = config.bPeakCutEnable == 1;
            info.endLv2Time = config.endLv2Time.toString();
            info.endUseDate = config.endUseDate.toString();
            info.startLv2Time = config.startLv2Time.toString();
            info.startUseDate = config.startUseDate.toString();
        }
    }

}
