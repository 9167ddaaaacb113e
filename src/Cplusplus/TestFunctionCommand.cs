/*
 * Passes the request's two integers to the native TestFunction and returns the sum that it writes
 * into RETURN_RESULT.
 */
using DalnoTia.PayloadTypes.Request;
using DalnoTia.PayloadTypes.Response;
using System.Runtime.InteropServices;

namespace DalnoTia.Cplusplus
{
    public class TestFunctionCommand
    {
        [DllImport("CALTETIXEcoModePlugin.dll", EntryPoint = "TestFunction")]
        static extern void TestFunction(int a, int b, ref RETURN_RESULT ret);


        public TestFunctionResponse TestFunction(TestFunctionRequest request)
        {
            var responseObj = new TestFunctionResponse();
            RETURN_RESULT ret = new RETURN_RESULT();
            // The int, int, ref arguments resolve to the extern declaration, not to this method.
            TestFunction(request.value1, request.value2, ref ret);

            responseObj.sum = ret.sum;

            return responseObj;
        }
    }
}
