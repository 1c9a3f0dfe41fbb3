/*
 * Reads and changes the domain name, TCP/IP parameters and per-interface settings through SOAP
 * document calls under Ns. Getters unpack the reply by position, with the status code at element 0
 * and out values after it. Setters send their arguments in declaration order and read only the
 * status. TCP/IP parameters pair a DHCP or Static mode with a static IPv4 block that also carries
 * a domain name. Interface settings use separate get and set descriptor classes; only the get form
 * has DhcpEnabled.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

/// <summary>
/// SOAP proxy of the network settings service.
/// </summary>
[WebServiceBinding(Name = "NetworkAdministrationServiceBinding", Namespace = NetworkAdministrationService.Ns)]
public partial class NetworkAdministrationService : AmtSoapClient
{
    /// <summary>
    /// Namespace of every element and prefix of every SOAP action below.
    /// </summary>
    public const string Ns = "urn:amt:NetworkAdministrationService";

    public NetworkAdministrationService()
    {
    }

    /// <summary>
    /// The realm is the one the device names in its challenge; AmtSystem.InitService sets the
    /// credentials that answer it.
    /// </summary>
    public NetworkAdministrationService(string realm)
    {
    }

    [SoapDocumentMethod(Ns + "/GetDomainName", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetDomainName(out string DomainName)
    {
        object[] results = Call("GetDomainName", new object[0]);
        DomainName = (string)results[1];
        return (uint)results[0];
    }

    /// <summary>
    /// Mode comes at element 1 and the static block at element 2, the same two values
    /// SetTcpIpParameters sends.
    /// </summary>
    [SoapDocumentMethod(Ns + "/GetTcpIpParameters", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetTcpIpParameters(out InterfaceModeType DhcpMode, out StaticIPv4ParametersType StaticIPv4Parameters)
    {
        object[] results = Call("GetTcpIpParameters", new object[0]);
        DhcpMode = (InterfaceModeType)results[1];
        StaticIPv4Parameters = (StaticIPv4ParametersType)results[2];
        return (uint)results[0];
    }

    /// <summary>
    /// Mode and static block go out together in one call, mode first, matching the argument order
    /// of the array.
    /// </summary>
    [SoapDocumentMethod(Ns + "/SetTcpIpParameters", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint SetTcpIpParameters(InterfaceModeType DhcpMode, StaticIPv4ParametersType StaticIPv4Parameters)
    {
        return (uint)Call("SetTcpIpParameters", new object[] { DhcpMode, StaticIPv4Parameters })[0];
    }

    /// <summary>
    /// InterfaceHandle selects which interface's descriptor comes back at reply element 1.
    /// </summary>
    [SoapDocumentMethod(Ns + "/GetInterfaceSettings", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetInterfaceSettings(uint InterfaceHandle, out InterfaceDescriptorGetType InterfaceDescriptor)
    {
        object[] results = Call("GetInterfaceSettings", new object[] { InterfaceHandle });
        InterfaceDescriptor = (InterfaceDescriptorGetType)results[1];
        return (uint)results[0];
    }

    /// <summary>
    /// Takes InterfaceDescriptorSetType, which has no DhcpEnabled, so that flag can be read through
    /// GetInterfaceSettings but not sent here.
    /// </summary>
    [SoapDocumentMethod(Ns + "/SetInterfaceSettings", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint SetInterfaceSettings(uint InterfaceHandle, InterfaceDescriptorSetType InterfaceDescriptor)
    {
        return (uint)Call("SetInterfaceSettings", new object[] { InterfaceHandle, InterfaceDescriptor })[0];
    }
}

/// <summary>
/// Addresses are numbers whose most significant byte is the first part of the dotted form.
/// </summary>
public class StaticIPv4ParametersType
{
    public uint LocalAddress { get; set; }
    public uint SubnetMask { get; set; }
    public uint DefaultGatewayAddress { get; set; }
    public uint PrimaryDnsAddress { get; set; }
    public uint SecondaryDnsAddress { get; set; }
    /// <summary>
    /// Only the static block carries a domain name; IPv4ParametersType has no such field.
    /// </summary>
    public string DomainName { get; set; }
}

/// <summary>
/// The same five uint address fields as StaticIPv4ParametersType, without DomainName.
/// </summary>
public class IPv4ParametersType
{
    public uint LocalAddress { get; set; }
    public uint SubnetMask { get; set; }
    public uint DefaultGatewayAddress { get; set; }
    public uint PrimaryDnsAddress { get; set; }
    public uint SecondaryDnsAddress { get; set; }
}

public class InterfaceDescriptorGetType
{
    public InterfaceModeType InterfaceMode { get; set; }
    /// <summary>
    /// The link policy travels as a raw byte and is not interpreted here.
    /// </summary>
    public byte LinkPolicy { get; set; }
    public bool DhcpEnabled { get; set; }
    public IPv4ParametersType IPv4Parameters { get; set; }
}

public class InterfaceDescriptorSetType
{
    public InterfaceModeType InterfaceMode { get; set; }
    public byte LinkPolicy { get; set; }
    public IPv4ParametersType IPv4Parameters { get; set; }
}

/// <summary>
/// Written to XML by member name, so the names DHCP and Static are what appear in requests and
/// replies.
/// </summary>
public enum InterfaceModeType
{
    DHCP,
    Static
}
