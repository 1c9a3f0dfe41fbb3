/*
 * Wraps one redirection-service SOAP operation: the reply array from Call holds the status code
 * first and the listener flag second, handed back as the result and the out value.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

/// <summary>
/// SOAP proxy of the redirection service.
/// </summary>
[WebServiceBinding(Name = "RedirectionServiceBinding", Namespace = RedirectionService.Ns)]
public partial class RedirectionService : AmtSoapClient
{
    public const string Ns = "urn:amt:RedirectionService";

    [SoapDocumentMethod(Ns + "/GetRedirectionListenerState", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetRedirectionListenerState(out bool Enabled)
    {
        object[] results = Call("GetRedirectionListenerState", new object[0]);
        // Unboxing a null here throws, so the reply must carry the flag even when the status is
        // nonzero.
        Enabled = (bool)results[1];
        return (uint)results[0];
    }
}
