/*
 * Proxies two power operations: one reads the system power state, the other sends a control
 * command. Each passes its arguments to the inherited Call and takes the status code from the
 * first reply slot and any out value from the second.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

/// <summary>
/// SOAP proxy of the power state and remote control service.
/// </summary>
[WebServiceBinding(Name = "RemoteControlServiceBinding", Namespace = RemoteControlService.Ns)]
public partial class RemoteControlService : AmtSoapClient
{
    public const string Ns = "urn:amt:RemoteControlService";

    [SoapDocumentMethod(Ns + "/GetSystemPowerState", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetSystemPowerState(out uint SystemPowerState)
    {
        object[] results = Call("GetSystemPowerState", new object[0]);
        SystemPowerState = (uint)results[1];
        return (uint)results[0];
    }

    [SoapDocumentMethod(Ns + "/RemoteControl", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint RemoteControl(byte Command, uint IanaOemNumber, byte SpecialCommand, ushort SpecialCommandParameter, ushort BootOptions, ushort OEMParameters)
    {
        // Call gets no parameter names, only this array, so its order must match the parameter
        // list; keep both in step when changing either.
        object[] results = Call("RemoteControl", new object[] { Command, IanaOemNumber, SpecialCommand, SpecialCommandParameter, BootOptions, OEMParameters });
        return (uint)results[0];
    }
}
