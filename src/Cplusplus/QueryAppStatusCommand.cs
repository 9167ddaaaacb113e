/*
 * Sends the four plan ids, the monitor count and the work mode to the native QueryStatusCommand,
 * and copies the returned status into a QueryAppStatusResponse. It then pulls the plan list in
 * pages through QueryStatusGetVectorListCommand. The status call has to come first, because its
 * VectorListCount decides how many page calls follow.
 */
using DalnoTia.PayloadTypes;
using DalnoTia.PayloadTypes.Request;
using DalnoTia.PayloadTypes.Response;
using System;
using System.Runtime.InteropServices;

namespace DalnoTia.Cplusplus
{
    public class QueryAppStatusCommand
    {
        [DllImport("CALTETIXEcoModePlugin.dll", EntryPoint = "QueryStatusCommand")]
        static extern void QueryStatusCommand(QUERY_STATUS query, ref QUERY_RESULT res);

        [DllImport("CALTETIXEcoModePlugin.dll", EntryPoint = "QueryStatusGetVectorListCommand")]
        static extern void QueryStatusGetVectorListCommand(ref ECO_MODE_INFORMATION_SECTION section, ref int count);

        public QueryAppStatusResponse QueryAppStatus(QueryAppStatusRequest request)
        {
            var eci = new ECO_MODE_INFORMATION_SECTION();

            var responseObj = new QueryAppStatusResponse();

            // Each of the four Guid strings must parse; a single null or malformed id throws
            // before anything native runs.
            QUERY_STATUS query = new QUERY_STATUS
            {
                EcoModeID = new Guid(request.EcoModeID),
                MonitorNum = request.MonitorNum,
                StdModeID = new Guid(request.StdModeID),
                ActiveID = new Guid(request.ActiveID),
                BatteryLifeID = new Guid(request.BatteryLifeId),
                WorkModelType = request.WorkModelType
            };

            QUERY_RESULT result = new QUERY_RESULT();

            QueryStatusCommand(query, ref result);

            // 活动计划
            ConfigDataCommand.CopyEcoModeInformation(responseObj.EcoMode, result.EcoMode);

            responseObj.MonitorNum = result.MonitorNum;
            responseObj.PeakCutLevel = result.PeakCutLevel;
            responseObj.PowerModeChanged = result.PowerModeChanged;
            responseObj.WorkModelType = result.WorkModelType;
            responseObj.BaseLifeTime = result.BaseLifeTime;
            responseObj.EnergyLifeTime = result.EnergyLifeTime;
            responseObj.FirstUseShowDlg = result.FirstUseShowDlg;
            // 续航模式切换之前的模式
            responseObj.BeforeLifeTime = result.BeforeLifeTime; 
            responseObj.OutOfScheme = result.OutOfScheme;
            responseObj.Success = result.Success;

            // Cleared first so that the list holds only the plans from this query.
            responseObj.UserModeList.Clear();
            int count = 0;
            // Makes one page call per vectorDataMaxCount plans: with VectorListCount 7 and a page
            // size of 5, i takes 0 and 5, so there are two calls; a count of 0 makes no call and
            // leaves the list empty.
            for (var i = 0; i < result.VectorListCount; i += ConfigDataCommand.vectorDataMaxCount)
            {
                // eci is reused across pages, so only its first count entries belong to the
                // current page.
                QueryStatusGetVectorListCommand(ref eci, ref count);
                for (var j = 0; j < count; j++)
                {
                    EcoModeInformation eco = new EcoModeInformation();
                    ConfigDataCommand.CopyEcoModeInformation(eco, eci.section[j]);
                    responseObj.UserModeList.Add(eco);
                }
            }
            return responseObj;
        }
    }
}
