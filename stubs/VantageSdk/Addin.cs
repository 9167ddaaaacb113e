// Stand-in for the Lenovo Vantage host SDK: the add-in contract the host loads through MEF.
using System;
using Lenovo.VantageService.Utilities.Contract;
using Lenovo.VantageService.Utilities.EventHub.EventArgs;

namespace Lenovo.Vantage.Addin
{
    /// <summary>What the host calls on an add-in it has composed.</summary>
    public interface IAddin
    {
        string Name { get; }

        Response HandleRequest(Request req, Action<Response> progressCallback);

        void OnProcMonEvent(ProcessMonitorEventArgs eventArgs);
    }
}

namespace Lenovo.VantageService.Utilities.Addin
{
    public abstract class AddinBase : Lenovo.Vantage.Addin.IAddin
    {
        public abstract string Name { get; }

        public abstract Response HandleRequest(Request req, Action<Response> progressCallback);

        public abstract void OnAppxDeploymentEvent(AppxDeploymentEventArgs eventArgs);

        public abstract void OnRegistryChange(RegistryChangeEventArgs eventArgs);

        public abstract void OnProcMonEvent(ProcessMonitorEventArgs eventArgs);

        public abstract void OnCustomEvents(Event e);

        public abstract void OnDeviceChange(DeviceChangeEventArgs eventArgs);

        public abstract void OnNetworkChange(NetworkChangeEventArgs eventArgs);

        public abstract void OnPowerEvent(PowerEventArgs eventArgs);

        public abstract void OnSchedulerEvent(ScheduleEventArgs eventArgs);

        public abstract void OnSessionChange(SessionChangeEventArgs eventArgs);

        public abstract void OnWlanEvent(WlanEventArgs eventArgs);
    }
}

namespace Lenovo.VantageService.Utilities.Contract
{
    public class Request
    {
        public string Contract { get; set; }

        public string Command { get; set; }

        public string Payload { get; set; }
    }

    public class Response
    {
        public string Payload { get; set; }

        public int ErrorCode { get; set; }

        public string ErrorDesc { get; set; }

        public ResponseType Type { get; set; }
    }

    public enum ResponseType
    {
        Completed,
        ResponsePayload
    }

    public class Event
    {
    }
}

namespace Lenovo.VantageService.Utilities.EventHub.EventArgs
{
    public enum ProcMonitorTrigger
    {
        Start
    }

    public class ProcessMonitorEventArgs
    {
        public ProcMonitorTrigger Trigger { get; set; }
    }

    public class AppxDeploymentEventArgs { }

    public class RegistryChangeEventArgs { }

    public class DeviceChangeEventArgs { }

    public class NetworkChangeEventArgs { }

    public class PowerEventArgs { }

    public class ScheduleEventArgs { }

    public class SessionChangeEventArgs { }

    public class WlanEventArgs { }
}
