/*
 * Reads a registry value by full key path and value name into a response; a missing value yields
 * the empty default, while a missing key yields null.
 */
using Newtonsoft.Json;
using DalnoTia.PayloadTypes.Response;
using DalnoTia.PayloadTypes.Request;
using Lenovo.VantageService.Utilities.LogUtil;

namespace DalnoTia.Cplusplus
{
    public class GetRegValueCommand
    {
        public GetRegValueResponse GetRegValue(GetRegValueRequest request)
        {
             
            GetRegValueResponse response = new GetRegValueResponse();

            response.value = (string)Microsoft.Win32.Registry.GetValue(request.keyname, request.valuename, "");

            return response;
        }
    }
}
