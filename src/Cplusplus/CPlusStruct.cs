/*
 * Declares the sequential-layout structs exchanged with CALTETIXEcoModePlugin.dll, so field order
 * and types here must match the native definitions byte for byte, and reordering, adding or
 * retyping a field shifts every later offset. Under default struct marshaling each bool field
 * becomes a 4-byte Win32 BOOL and each Guid takes 16 bytes, and the native side has to mirror
 * both. CONFING_DATA and QUERY_RESULT embed an ECO_MODE_INFORMATION, whose two fixed 260-element
 * short buffers are read as strings through properties. PEAKCUT_INFORMATION embeds the date and
 * time structs, which parse text into numeric fields. QUERY_RESULT's auto-properties are backed by
 * instance fields and so are marshaled along with its plain fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace DalnoTia.Cplusplus
{
    /// <summary>
    /// 电源计划结构体
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ECO_MODE_INFORMATION
    {
        // 电源计划id
        public Guid id;
        // 电源计划标识
        public uint dwIconNo;
        // 电源计划Led指示灯
        public uint dwLedNo;
        // 电源计划名字
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 260)]
        private short[] _szName;
        // 电源计划描述
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 260)]
        private short[] _szDesc;
        // 运行属性
        public uint dwPerformanceIndex;
        // 电力属性
        public uint dwPowerSavingIndex;
        // 是否是活动计划
        public int bActivePowerPlan;
        // 是否是默认计划
        public int bStandardPowerPlan;
        /// <summary>
        /// 是否支持v15设置 电池设置中 省电模式 平衡模式 超级性能模式
        /// </summary>
        public int bNoUse;
        // 档位显示上支持的亮度
        public uint dwBrightnessMonitor;
        // 是否支持亮度调节
        public uint dwBrightnessMonitorEnable;
        /// <summary>
        /// This is a property, not a field, so it adds nothing to the marshaled layout; each read
        /// decodes _szName again.
        /// </summary>
        public string szName
        {
            get
            {
                return ShortToString(_szName);
            }
        }
        /// <summary>
        /// Decodes the description buffer in the same way on every read.
        /// </summary>
        public string szDesc
        {
            get
            {
                return ShortToString(_szDesc);
            }
        }

        /// <summary>
        /// 将short类型数组转化成字符串
        /// </summary>
        private string ShortToString(short[] codeArr)
        {
            // The array is null when the struct was created with new or default in managed code
            // instead of being filled by the marshaler, and an empty string is returned in that
            // case.
            if (codeArr == null)
            {
                return "";
            }
            var strs = new List<char>();

            // Each short is taken as one UTF-16 code unit and the first 0 ends the text, so {72,
            // 105, 0, 88} gives "Hi" and the 88 after the terminator is dropped; a buffer with no
            // 0 yields all 260 units.
            foreach (var code in codeArr)
            {
                if (code == 0)
                {
                    break;
                }
                strs.Add((char)code);
            }
            return new string(strs.ToArray());
        }
    }

    /// <summary>
    /// 返回配置数据
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CONFING_DATA
    {
        // 是否成功
        public bool Success;

        // —- machineType —-
        // DESKTOP
        // * * * * * * * * * * * * * * */
        // 0x00000000 # pc
        // 0x00000001 # Allinone
        // LAPTOP
        // * * * * * * * * * * * * * * */
        // 0x00000100 # 机车
        // 0x00000101 # 机姣
        // * * * * * * * * * * * * * * */
        public uint MachineType;
        // business--商用机, educated 教育机（true为商用机， false为非商用机）
        public bool Commercial;

        // 活动计划
        public ECO_MODE_INFORMATION EcoMode;
        // 计划列表数量
        public uint VectorListCount;
        // 削峰填谷
        public PEAKCUT_INFORMATION PeakCut;
        // 是否支持电池电量是否低于电池电量阈值
        public bool LowBatteryEnable;
        // 报警电池电量阈值， 默认行为电池剩余电量10%
        public uint LowBatteryThreshold;
        // 削峰填谷，当前削峰填谷状态值
        public uint PeakCutLevel;
        // 显示器的个数
        public uint NumMonitors;
        // 风扇热键默认值
        public uint HotkeyIndicator;
        // 工作模式，玩家/办公/续航
        public int WorkModelType;
        // 设置续航模式guid
        public Guid BatteryLifeId;
        // 当前续航模式使用模式
        /*
            如果电池电量小于20%（电池电量阈值默认是20% 绿灯）或者 绿灯亮时，配置为ture。 用户点击退出配置为true。 模式切换成功配置为true。点击切换模式配置为false。
        */
        public int BaseLifeTime;
        // 省电模式使用时长
        public int EnergyLifeTime;
        // 是否弹出首次使用页面
        /*
            为1时代表第一次启动
            为2时代表工作模式有过切换
        */
        public int FirstUseShowDlg;
        // 切换是省电模式还是性能模式
        /*
            方式1：切换为续航模式时记录下来是之前一个模式是什么模式
            方式2：切换为续航模式时记录下现在的模式是什么模式
        */
        public int BeforeLifeTime;
        // 切换计划时是否有超过最大计划数
        public bool OutOfScheme;
    }

    /// <summary>
    /// 热键设置返回结果
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct HOTKEY_DATA
    {
        /// <summary>
        /// Success marshals as a 4-byte BOOL, so DefHotkeyIndicator starts at offset 4.
        /// </summary>
        public bool Success;
        public uint DefHotkeyIndicator;
    }

    /// <summary>
    /// 电源按键状态
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POWR_OPTION_BTN
    {
        /// <summary>
        /// Left at 0 when the struct is passed in, because the button code travels to
        /// SetPowerOptionBtnCommand as a separate argument; only Success, MonitorNum and
        /// StdSchemeId are read back from this struct.
        /// </summary>
        public uint TypeBtn;
        public bool Success;
        public uint MonitorNum;
        public Guid StdSchemeId;
    }

    /// <summary>
    /// 查询所有计划
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ECO_MODE_INFORMATION_SECTION
    {
        /// <summary>
        /// SizeConst only accepts a constant, so vectorDataMaxCount is a const. The marshaler
        /// copies exactly that many ECO_MODE_INFORMATION elements, and QueryAppStatusCommand uses
        /// the same number as its page size for each native call.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConfigDataCommand.vectorDataMaxCount)]
        public ECO_MODE_INFORMATION[] section;
    }
    /// <summary>
    /// 计划列表
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PEAKCUT_INFORMATION
    {
        // 削峰填谷是否有效
        public int bPeakCutEnable;
        // 削峰填谷1开始时间
        public PEAKCUT_DATE startUseDate;
        // 削峰填谷1结束时间
        public PEAKCUT_DATE endUseDate;
        // 削峰填谷2开始时间
        public PEAKCUT_TIME startLv2Time;
        // 削峰填谷2结束时间
        public PEAKCUT_TIME endLv2Time;
    }

    /// <summary>
    /// Three ushorts with no padding between them, 6 bytes in total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PEAKCUT_DATE
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDay;
        /// <summary>
        /// Lower-case toString does not override object.ToString, so interpolating the struct or
        /// calling ToString() on it shows the type name instead of this text.
        /// </summary>
        public string toString()
        {
            // Fields are printed without zero padding, so a month of 3 appears as 3, not 03.
            return $"{wYear}/{wMonth}/{wDay}";
        }
        /// <summary>
        /// Mutates the struct in place, so it only changes a value reached through a variable or
        /// field, not a temporary copy.
        /// </summary>
        public void ToValue(string str)
        {
            DateTime dt;
            try
            {
                // DateTime.Parse follows the current culture; a null or unparseable string throws,
                // and the catch falls back to the current local date, so bad input never surfaces
                // as an error.
                dt = DateTime.Parse(str);
            }
            catch
            {
                dt = DateTime.Now;
            }

            // Year 1 to 9999, month 1 to 12 and day 1 to 31 all fit in a ushort, so these
            // conversions cannot overflow.
            wYear = Convert.ToUInt16(dt.Year);
            wMonth = Convert.ToUInt16(dt.Month);
            wDay = Convert.ToUInt16(dt.Day);
        }
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct PEAKCUT_TIME
    {
        public ushort wHour;
        public ushort wMin;
        public ushort wSecond;
        public string toString()
        {
            return $"{wHour}:{wMin}:{wSecond}";
        }
        /// <summary>
        /// A time-only string such as "08:30:00" parses to today at that time, giving wHour 8, wMin
        /// 30 and wSecond 0; the date part is discarded.
        /// </summary>
        public void ToValue(string str)
        {
            DateTime dt;
            try
            {
                dt = DateTime.Parse(str);
            }
            catch
            {
                dt = DateTime.Now;
            }

            wHour = Convert.ToUInt16(dt.Hour);
            wMin = Convert.ToUInt16(dt.Minute);
            wSecond = Convert.ToUInt16(dt.Second);
        }
    };

    /// <summary>
    /// 省电阈值
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct BATTERT_THRESHOLD
    {
        public bool LowBatteryEnable;
        public uint LowBatteryThreshold;
    }
    /// <summary>
    /// 调整亮度
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct BRIGHTNESS_INFO
    {
        /// <summary>
        /// The Guid takes 16 bytes, then comes the 4-byte BOOL, which puts BrightnessLevel at
        /// offset 20.
        /// </summary>
        public Guid PowerScheme;
        public bool BrightnessEnable;
        public uint BrightnessLevel;
    }

    /// <summary>
    /// 测试函数返回结果
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RETURN_RESULT
    {
        /// <summary>
        /// Written by the native TestFunction through its ref argument.
        /// </summary>
        public int sum;
    }

    /// <summary>
    /// 状态查询结果结构体
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct QUERY_RESULT
    {
        // 是否成功
        public bool Success;
        // 电源计划是否改变
        public bool PowerModeChanged;
        // 计划个数
        public uint VectorListCount;
        // 削峰填谷状态值
        public uint PeakCutLevel;
        // 显示器个数
        public uint MonitorNum;
        // 当前活动计划
        public ECO_MODE_INFORMATION EcoMode;
        // —- workModelType --—
        // 工作模式
        // 0: 玩家, 1: 办公, 2: 续航
        public int WorkModelType;

        /* —- baseLifeTime 是否从续航切换到其他模式，默认为false--- */
        // 如果当前续航模式电池电量小于20%时，配置为ture ，进入性能模式  

        // 使用大于阈值电池电量时，切换续航模式，提示不可用时，配置为false

        // 模式切换成功配置为true（切换的时候查询一次）

        // 用户点击退出配置为true（点击退出的时候查询一次）

        // 切换模式点击确定切换为false
        public int BaseLifeTime {get;set;}

        /* —- energyLifeTime 省电续航 --- */
        // 是否放到定时器中查询
        // 如果电池电量小于20%（电池电量阈值默认是20%）或者 绿灯亮时，配置为1，否则为0 
        public int EnergyLifeTime {get;set;}

        /* —- 界面上的首次使用提示 --- */
        // 是否弹出首次使用页面
        /*  1---第一次启动
            2---工作模式有过切换
            3---用户在弹出的界面中点不再提醒了
            4---用户在工作模式下，点击省电续航的不再提醒
            5---用户在工作模式下，点击玩家模式的不再提醒
         */
        public int FirstUseShowDlg {get;set;}
  

        /* 续航模式切换为省电模式还是性能模式 */
        // 开机启动时读取之前保存的模式，切换模式成功保存当前模式
        public int BeforeLifeTime { get; set; }

        /* --- 计划数量超过5个时 --- */
        // 是否超过最大计划数量（最大默认是5个）
        public bool OutOfScheme { get; set; }
    }

    /// <summary>
    /// Passed by value to SetPowerSchemeCommand: a 16-byte Guid, the int at offset 16, then two
    /// 4-byte BOOLs at offsets 20 and 24.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SET_POWER_SCHEME
    {
        public Guid PowerSchemeId;
        public int WorkModelType;
        public bool IsActive;
        public bool IsEcoSchemeId;
    }

    /// <summary>
    /// 状态查询所有电源计划参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct QUERY_STATUS
    {
        /// <summary>
        /// 当只有一个显示器，默认值是1；
        /// </summary>
        public uint MonitorNum;
        /// <summary>
        /// 当前查询活动计划 guid，
        /// 如果查询出来的不是标准计划或者自定义计划则是活动计划
        /// 如果是标准计划或者自定义计划则返回全零guid
        /// </summary>
        public Guid EcoModeID;
        /// <summary>
        /// 当前查询为标准计划或者自定义计划则返回
        /// 活动计划guid， 如果查询出来的
        /// 不是标准计划或者自定义计划则是全零guid
        /// </summary>
        public Guid StdModeID;
        /// <summary>
        /// 当前查询为标准计划,返回标准计划guid
        /// </summary>
        public Guid ActiveID;
        /// <summary>
        /// 当前查询为省电计划，返回高性能计划guid
        /// </summary>
        public Guid BatteryLifeID;
        /// <summary>
        /// —- workModelType —-
        /// 工作模式
        /// 0: 玩家, 1: 办公, 2: 续航
        /// </summary>
        public int WorkModelType;
    };
}
