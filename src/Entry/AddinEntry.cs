/*
 * Exposes the add-in to the host through a MEF export, sets up file logging, forwards each request
 * to a dispatcher, and initialises the native plugin at construction and on a process-monitor
 * start event. Initialisation is throttled by a stored tick count, so calls less than a second
 * apart skip the native init. All other host events are ignored.
 */
using Lenovo.Vantage.Addin;
using Lenovo.VantageService.Utilities.Addin;
using Lenovo.VantageService.Utilities.Contract;
using Lenovo.VantageService.Utilities.EventHub.EventArgs;
using Lenovo.VantageService.Utilities.LogUtil;
using Lenovo.VantageService.Utilities.LogUtil.Writers;
using DalnoTia.Cplusplus;
using System;
using System.ComponentModel.Composition;

namespace DalnoTia.Entry
{
    [Export(typeof(IAddin))]
    public class AddinEntry : AddinBase
    {
        private int initTickCount;

        public AddinEntry()
        {
            Logger.Setup(new FileWriter("DalnoTia"), Logger.Level.SEVERITY_INFO);

            initEventHandler();

        }

        public override string Name => "DalnoTia";

        public override Response HandleRequest(Request req, Action<Response> progressCallback)
        {
            return RequestDispatcher.HandleRequest(req, progressCallback);
        }

        public override void OnAppxDeploymentEvent(AppxDeploymentEventArgs eventArgs)
        {
        }

        public override void OnRegistryChange(RegistryChangeEventArgs eventArgs)
        {
        }

        public override void OnProcMonEvent(ProcessMonitorEventArgs eventArgs)
        {
            if (ProcMonitorTrigger.Start == eventArgs.Trigger)
            {
                initEventHandler();
            }
        }

        private void initEventHandler()
        {
            // Casting the difference to uint keeps elapsed milliseconds correct across TickCount
            // wraparound; e.g. last 1000 and now 1500 gives 500, so init is skipped.
            if (1000 < (uint)(Environment.TickCount - initTickCount))
            {
                CALTETIXEcoModePlugin.InitDllCommand();
            }
            // Updated even when init was skipped, so a stream of calls each under a second apart
            // keeps deferring init.
            initTickCount = Environment.TickCount;

        }

        public override void OnCustomEvents(Event e)
        {
        }

        public override void OnDeviceChange(DeviceChangeEventArgs eventArgs)
        {
        }

        public override void OnNetworkChange(NetworkChangeEventArgs eventArgs)
        {
        }

        public override void OnPowerEvent(PowerEventArgs eventArgs)
        {
        }

        public override void OnSchedulerEvent(ScheduleEventArgs eventArgs)
        {
        }

        public override void OnSessionChange(SessionChangeEventArgs eventArgs)
        {
        }

        public override void OnWlanEvent(WlanEventArgs eventArgs)
        {
        }
    }
}
