/*
 * Builds a SET_POWER_SCHEME from the request, passes it by value to the native
 * SetPowerSchemeCommand and returns its bool.
 */
using DalnoTia.PayloadTypes.Request;
using System;
using System.Runtime.InteropServices;

namespace DalnoTia.Cplusplus
{
    public class PowerSchemeCommand
    {
        [DllImport("CALTETIXEcoModePlugin.dll", EntryPoint = "SetPowerSchemeCommand")]
        static extern bool SetPowerSchemeCommand(SET_POWER_SCHEME info);

        public bool SetPowerScheme(SetPowerSchemeRequest request)
        {
            // new Guid throws on a null or malformed PowerSchemeId before the native call is made.
            SET_POWER_SCHEME info = new SET_POWER_SCHEME
            {
                IsActive = request.IsActive,
                IsEcoSchemeId = request.IsEcoSchemeId,
                PowerSchemeId = new Guid(request.PowerSchemeId),
                WorkModelType = request.WorkModelType
            };
            return SetPowerSchemeCommand(info);
        }
    }
}
