using System;
using System.Web.Services.Protocols;

/// <summary>
/// Base of the SOAP proxies: every call goes through Call so that it is shown in the debug window.
/// </summary>
public class AmtSoapClient : SoapHttpClientProtocol
{
    protected object[] Call(string methodName, object[] parameters)
    {
        object[] results = null;
        try
        {
            results = this.Invoke(methodName, parameters);
            return results;
        }
        finally
        {
            IAMTRemoteStack.AmtDebugForm.LogWebCall(Url, methodName, parameters, results ?? new object[0]);
        }
    }
}
