// Stand-in for Lenovo Vantage Service: it does the host's part and no more. It composes the add-ins
// in its own folder through MEF, then reads standard input a line at a time,
// "<contract> <command> [payload JSON]", hands each request to the add-ins and prints the Response
// on one line. The line "procmon start" hands them a process-monitor Start event instead.
using System;
using System.ComponentModel.Composition.Hosting;
using Lenovo.Vantage.Addin;
using Lenovo.VantageService.Utilities.Contract;
using Lenovo.VantageService.Utilities.EventHub.EventArgs;

namespace VantageHost
{
    public static class Program
    {
        public static void Main()
        {
            var container = new CompositionContainer(new DirectoryCatalog(AppDomain.CurrentDomain.BaseDirectory));
            var addins = container.GetExportedValues<IAddin>();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length < 2)
                {
                    continue;
                }
                foreach (var addin in addins)
                {
                    if (words[0] == "procmon" && words[1] == "start")
                    {
                        addin.OnProcMonEvent(new ProcessMonitorEventArgs { Trigger = ProcMonitorTrigger.Start });
                        continue;
                    }
                    var request = new Request { Contract = words[0], Command = words[1], Payload = words.Length > 2 ? words[2] : null };
                    var response = addin.HandleRequest(request, null);
                    Console.WriteLine($"{response.ErrorCode} {response.ErrorDesc} {response.Type} {response.Payload}");
                }
            }
        }
    }
}
