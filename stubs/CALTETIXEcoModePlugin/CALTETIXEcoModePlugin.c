/*
 * Stand-in for CALTETIXEcoModePlugin.dll, the maker's native plugin that drives the Windows
 * power plans, display brightness, the low-battery alarm, the peak-cut schedule, the fan hotkey
 * indicator and smart charging. That plugin can't be had: this plain stand-in for the device layer
 * keeps one simulated laptop in memory and computes every answer from that state and the call's
 * input. The build compiles it with gcc into libCALTETIXEcoModePlugin.so, the name Mono resolves
 * for DllImport("CALTETIXEcoModePlugin.dll"). Layouts follow CPlusStruct.cs and
 * FunctionSmartCharge.cs: a bool is a 4-byte BOOL, a name or description 260 UTF-16 units.
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <time.h>

typedef int32_t BOOL;

typedef struct
{
    uint32_t Data1;
    uint16_t Data2, Data3;
    uint8_t Data4[8];
} GUID;

typedef struct
{
    GUID id;
    uint32_t dwIconNo, dwLedNo;
    uint16_t szName[260], szDesc[260];
    uint32_t dwPerformanceIndex, dwPowerSavingIndex;
    BOOL bActivePowerPlan, bStandardPowerPlan, bNoUse;
    uint32_t dwBrightnessMonitor, dwBrightnessMonitorEnable;
} ECO_MODE_INFORMATION;

typedef struct { uint16_t wYear, wMonth, wDay; } PEAKCUT_DATE;
typedef struct { uint16_t wHour, wMin, wSecond; } PEAKCUT_TIME;

typedef struct
{
    BOOL bPeakCutEnable;
    PEAKCUT_DATE startUseDate, endUseDate;
    PEAKCUT_TIME startLv2Time, endLv2Time;
} PEAKCUT_INFORMATION;

typedef struct
{
    BOOL Success;
    uint32_t MachineType;
    BOOL Commercial;
    ECO_MODE_INFORMATION EcoMode;
    uint32_t VectorListCount;
    PEAKCUT_INFORMATION PeakCut;
    BOOL LowBatteryEnable;
    uint32_t LowBatteryThreshold, PeakCutLevel, NumMonitors, HotkeyIndicator;
    int32_t WorkModelType;
    GUID BatteryLifeId;
    int32_t BaseLifeTime, EnergyLifeTime, FirstUseShowDlg, BeforeLifeTime;
    BOOL OutOfScheme;
} CONFING_DATA;

typedef struct { BOOL Success; uint32_t DefHotkeyIndicator; } HOTKEY_DATA;
typedef struct { uint32_t TypeBtn; BOOL Success; uint32_t MonitorNum; GUID StdSchemeId; } POWR_OPTION_BTN;
typedef struct { ECO_MODE_INFORMATION section[30]; } ECO_MODE_INFORMATION_SECTION;
typedef struct { BOOL LowBatteryEnable; uint32_t LowBatteryThreshold; } BATTERT_THRESHOLD;
typedef struct { GUID PowerScheme; BOOL BrightnessEnable; uint32_t BrightnessLevel; } BRIGHTNESS_INFO;
typedef struct { int32_t sum; } RETURN_RESULT;

typedef struct
{
    BOOL Success, PowerModeChanged;
    uint32_t VectorListCount, PeakCutLevel, MonitorNum;
    ECO_MODE_INFORMATION EcoMode;
    int32_t WorkModelType, BaseLifeTime, EnergyLifeTime, FirstUseShowDlg, BeforeLifeTime;
    BOOL OutOfScheme;
} QUERY_RESULT;

typedef struct { GUID PowerSchemeId; int32_t WorkModelType; BOOL IsActive, IsEcoSchemeId; } SET_POWER_SCHEME;

typedef struct
{
    uint32_t MonitorNum;
    GUID EcoModeID, StdModeID, ActiveID, BatteryLifeID;
    int32_t WorkModelType;
} QUERY_STATUS;

typedef struct
{
    int32_t nFunction, nInWork, nEnable, nType, nEndThreshold, nStartThreshold, nAutoModeSmartCharge;
} SmartChargeData;

#define LAPTOP 0x00000100
#define PLAN_COUNT 3
#define STANDARD_PLAN 0
#define SECTION_MAX 30
#define MAX_SCHEMES 5
#define DEFAULT_HOTKEY 1

static const struct
{
    GUID id;
    const char *name, *desc;
    uint32_t icon, led, performance, powerSaving, brightness;
} planDefaults[PLAN_COUNT] = {
    { { 0x381b4222, 0xf694, 0x41f0, { 0x96, 0x85, 0xff, 0x5b, 0xb2, 0x60, 0xdf, 0x2e } },
      "Balanced", "Balances performance with energy use", 1, 1, 2, 2, 70 },
    { { 0x8c5e7fda, 0xe8bf, 0x4a96, { 0x9a, 0x85, 0xa6, 0xe2, 0x3a, 0x8c, 0x63, 0x5c } },
      "High performance", "Favours performance over energy use", 2, 2, 3, 1, 100 },
    { { 0xa1841308, 0x3541, 0x4fab, { 0xbc, 0x81, 0xf7, 0x15, 0x56, 0xf2, 0x0b, 0x4a } },
      "Power saver", "Saves energy by lowering performance and brightness", 3, 3, 1, 3, 40 },
};

static struct
{
    int initialized;
    ECO_MODE_INFORMATION plans[PLAN_COUNT];
    int active;
    PEAKCUT_INFORMATION peakCut;
    BATTERT_THRESHOLD battery;
    uint32_t hotkey;
    int32_t workModelType;
    GUID batteryLifeId;
    int configCursor, queryCursor;
} machine;

static void CopyText(uint16_t *target, const char *text)
{
    size_t i;
    for (i = 0; text[i] != '\0' && i < 259; i++)
    {
        target[i] = (uint16_t)text[i];
    }
    target[i] = 0;
}

static void SetActive(int index)
{
    for (int i = 0; i < PLAN_COUNT; i++)
    {
        machine.plans[i].bActivePowerPlan = i == index;
    }
    machine.active = index;
}

static void ResetPlans(void)
{
    memset(machine.plans, 0, sizeof machine.plans);
    for (int i = 0; i < PLAN_COUNT; i++)
    {
        ECO_MODE_INFORMATION *plan = &machine.plans[i];
        plan->id = planDefaults[i].id;
        CopyText(plan->szName, planDefaults[i].name);
        CopyText(plan->szDesc, planDefaults[i].desc);
        plan->dwIconNo = planDefaults[i].icon;
        plan->dwLedNo = planDefaults[i].led;
        plan->dwPerformanceIndex = planDefaults[i].performance;
        plan->dwPowerSavingIndex = planDefaults[i].powerSaving;
        plan->bStandardPowerPlan = i == STANDARD_PLAN;
        plan->dwBrightnessMonitor = planDefaults[i].brightness;
        plan->dwBrightnessMonitorEnable = 1;
    }
    SetActive(STANDARD_PLAN);
}

/* Before InitDllCommand the machine has no plans. */
static int PlanCount(void)
{
    return machine.initialized ? PLAN_COUNT : 0;
}

static int FindPlan(const GUID *id)
{
    for (int i = 0; i < PlanCount(); i++)
    {
        if (memcmp(&machine.plans[i].id, id, sizeof(GUID)) == 0)
        {
            return i;
        }
    }
    return -1;
}

static long DateNumber(PEAKCUT_DATE date)
{
    return date.wYear * 10000L + date.wMonth * 100L + date.wDay;
}

static uint32_t PeakCutLevel(void)
{
    time_t now = time(NULL);
    struct tm *local = localtime(&now);
    long today = (local->tm_year + 1900) * 10000L + (local->tm_mon + 1) * 100L + local->tm_mday;
    return machine.peakCut.bPeakCutEnable
        && DateNumber(machine.peakCut.startUseDate) <= today && today <= DateNumber(machine.peakCut.endUseDate);
}

/* Hands out the plans at most SECTION_MAX a call, going on where the last call stopped. */
static void HandOutPlans(ECO_MODE_INFORMATION_SECTION *section, int *count, int *cursor)
{
    *count = 0;
    while (*count < SECTION_MAX && *cursor < PlanCount())
    {
        section->section[(*count)++] = machine.plans[(*cursor)++];
    }
}

void InitDllCommand(void)
{
    if (!machine.initialized)
    {
        ResetPlans();
        machine.battery.LowBatteryEnable = 1;
        machine.battery.LowBatteryThreshold = 10;
        machine.hotkey = DEFAULT_HOTKEY;
        machine.initialized = 1;
        fprintf(stderr, "CALTETIXEcoModePlugin stand-in: InitDllCommand set the machine up\n");
    }
    else
    {
        fprintf(stderr, "CALTETIXEcoModePlugin stand-in: InitDllCommand again, settings kept\n");
    }
}

void TestFunction(int a, int b, RETURN_RESULT *ret)
{
    ret->sum = a + b;
}

void LoadConfigDataCommand(CONFING_DATA *data)
{
    memset(data, 0, sizeof *data);
    machine.configCursor = 0;
    if (!machine.initialized)
    {
        return;
    }
    data->Success = 1;
    data->MachineType = LAPTOP;
    data->EcoMode = machine.plans[machine.active];
    data->VectorListCount = PLAN_COUNT;
    data->PeakCut = machine.peakCut;
    data->LowBatteryEnable = machine.battery.LowBatteryEnable;
    data->LowBatteryThreshold = machine.battery.LowBatteryThreshold;
    data->PeakCutLevel = PeakCutLevel();
    data->NumMonitors = 1;
    data->HotkeyIndicator = machine.hotkey;
    data->WorkModelType = machine.workModelType;
    data->BatteryLifeId = machine.batteryLifeId;
    data->OutOfScheme = PLAN_COUNT > MAX_SCHEMES;
}

void LoadVectorDataListCommand(ECO_MODE_INFORMATION_SECTION *section, int *count)
{
    HandOutPlans(section, count, &machine.configCursor);
}

void QueryStatusCommand(QUERY_STATUS query, QUERY_RESULT *result)
{
    memset(result, 0, sizeof *result);
    machine.queryCursor = 0;
    if (!machine.initialized)
    {
        return;
    }
    result->Success = 1;
    result->PowerModeChanged = memcmp(&machine.plans[machine.active].id, &query.ActiveID, sizeof(GUID)) != 0;
    result->VectorListCount = PLAN_COUNT;
    result->PeakCutLevel = PeakCutLevel();
    result->MonitorNum = 1;
    result->EcoMode = machine.plans[machine.active];
    result->WorkModelType = machine.workModelType;
    result->OutOfScheme = PLAN_COUNT > MAX_SCHEMES;
}

void QueryStatusGetVectorListCommand(ECO_MODE_INFORMATION_SECTION *section, int *count)
{
    HandOutPlans(section, count, &machine.queryCursor);
}

BOOL SetPowerSchemeCommand(SET_POWER_SCHEME info)
{
    int index = FindPlan(&info.PowerSchemeId);
    if (index < 0)
    {
        return 0;
    }
    if (info.IsActive)
    {
        SetActive(index);
    }
    if (info.IsEcoSchemeId)
    {
        machine.batteryLifeId = info.PowerSchemeId;
    }
    machine.workModelType = info.WorkModelType;
    return 1;
}

BOOL SetBrightnessCommand(BRIGHTNESS_INFO info)
{
    int index = FindPlan(&info.PowerScheme);
    if (index < 0)
    {
        return 0;
    }
    machine.plans[index].dwBrightnessMonitor = info.BrightnessLevel;
    machine.plans[index].dwBrightnessMonitorEnable = info.BrightnessEnable != 0;
    return 1;
}

BOOL SetBatteryThresholdCommand(BATTERT_THRESHOLD info)
{
    machine.battery = info;
    return 1;
}

BOOL SetHotkeySetIndicatorCommand(uint32_t hotkey)
{
    machine.hotkey = hotkey;
    return 1;
}

void SetHotkeyResetDefaultCommand(HOTKEY_DATA *data)
{
    machine.hotkey = DEFAULT_HOTKEY;
    data->Success = 1;
    data->DefHotkeyIndicator = DEFAULT_HOTKEY;
}

BOOL SetPeakCutConfigCommand(PEAKCUT_INFORMATION info)
{
    machine.peakCut = info;
    return 1;
}

/* typeBtn: 1 open-ctrl, 2 eco-reset (the plans back to their settings, the standard one active), 3 display-refresh. */
void SetPowerOptionBtnCommand(uint32_t typeBtn, POWR_OPTION_BTN *result)
{
    if (typeBtn == 2)
    {
        ResetPlans();
    }
    result->TypeBtn = typeBtn;
    result->Success = 1;
    result->MonitorNum = 1;
    result->StdSchemeId = machine.plans[STANDARD_PLAN].id;
}

void FunctionSmartChargeData(SmartChargeData *info)
{
    info->nFunction = 1;
    info->nInWork = info->nEnable;
}
