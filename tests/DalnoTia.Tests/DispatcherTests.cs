using System;
using DalnoTia.Entry;
using Lenovo.VantageService.Utilities.Contract;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DalnoTia.Tests
{
    public class DispatcherTests
    {
        private static Response Send(string contract, string command, string payload = null)
        {
            return RequestDispatcher.HandleRequest(new Request { Contract = contract, Command = command, Payload = payload });
        }

        [Fact]
        public void EcoAnswersAndUnknownRequestsAreNotSupported()
        {
            Assert.Equal("add ok", Send("SystemManagement.EcoMode", "eco").Payload);

            var unknownCommand = Send("SystemManagement.EcoMode", "Nothing");
            Assert.Equal(404, unknownCommand.ErrorCode);
            Assert.Equal("SystemManagement.EcoMode-Nothing is not supported", unknownCommand.ErrorDesc);

            var unknownContract = Send("SystemManagement.Other", "eco");
            Assert.Equal(404, unknownContract.ErrorCode);
            Assert.Equal("SystemManagement.Other-eco is not supported", unknownContract.ErrorDesc);
        }

        [Fact]
        public void GetRegValueReadsTheRegistry()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\DalnoTiaTests"))
            {
                key.SetValue("Mode", "eco");
            }
            var found = Send("SystemManagement.EcoMode", "GetRegValueRequestCommand",
                "{\"keyname\":\"HKEY_CURRENT_USER\\\\Software\\\\DalnoTiaTests\",\"valuename\":\"Mode\"}");
            Assert.Equal(0, found.ErrorCode);
            Assert.Equal("eco", (string)JObject.Parse(found.Payload)["value"]);

            // .NET Framework answers null for a missing key; Mono answers the default value "" that the command passes.
            var missing = Send("SystemManagement.EcoMode", "GetRegValueRequestCommand",
                "{\"keyname\":\"HKEY_CURRENT_USER\\\\Software\\\\DalnoTiaMissing\",\"valuename\":\"Mode\"}");
            Assert.True(string.IsNullOrEmpty((string)JObject.Parse(missing.Payload)["value"]));

            var empty = Send("SystemManagement.EcoMode", "GetRegValueRequestCommand", "{\"keyname\":\"\",\"valuename\":\"Mode\"}");
            Assert.Equal(new ArgumentException().HResult, empty.ErrorCode);
            Assert.Contains("Message: ", empty.ErrorDesc);
        }
    }
}
