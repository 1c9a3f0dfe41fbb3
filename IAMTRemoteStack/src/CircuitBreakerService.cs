/*
 * Wraps the traffic-filter and policy operations as SOAP document calls, each with the action Ns
 * plus the operation name and a wrapped literal body. Every method passes its inputs to the
 * inherited Call in parameter order and reads the reply array by position: element 0 is the uint
 * status code it returns, and later elements fill the out parameters. Filters are created first
 * and come back as uint handles. A policy lists such handles in FilterCreationHandles and is
 * created for its own handle, which is then enabled on, or read back from, a hardware interface.
 * The classes below are the XML shapes of filters, packets and policies.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

/// <summary>
/// SOAP proxy of the system defense service: traffic filters and the policies built from them,
/// each kept by the device under a creation handle.
/// </summary>
[WebServiceBinding(Name = "CircuitBreakerServiceBinding", Namespace = CircuitBreakerService.Ns)]
public partial class CircuitBreakerService : AmtSoapClient
{
    /// <summary>
    /// Shared namespace of every request and response element and the prefix of every SOAP action
    /// in this class, so changing it changes all of them at once.
    /// </summary>
    public const string Ns = "urn:amt:CircuitBreakerService";

    /// <summary>
    /// Returns the status from reply element 0 and, from element 1, the handle the device gave the
    /// new policy; RemovePolicy, EnablePolicy and GetEnabledPolicy take that handle.
    /// </summary>
    [SoapDocumentMethod(Ns + "/CreatePolicy", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint CreatePolicy(CircuitBreakerPolicyType Policy, out uint PolicyCreationHandle)
    {
        object[] results = Call("CreatePolicy", new object[] { Policy });
        PolicyCreationHandle = (uint)results[1];
        return (uint)results[0];
    }

    /// <summary>
    /// Sends no arguments. The XmlElement on the out array makes each policy a repeated Policy
    /// element with no wrapping array element, read from reply element 1 as pairs of a policy and
    /// its handle.
    /// </summary>
    [SoapDocumentMethod(Ns + "/GetPolicies", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetPolicies([XmlElement("Policy")] out CircuitBreakerPolicyInfoType[] Policies)
    {
        object[] results = Call("GetPolicies", new object[0]);
        Policies = (CircuitBreakerPolicyInfoType[])results[1];
        return (uint)results[0];
    }

    /// <summary>
    /// Removes by a handle from CreatePolicy; only element 0, the status, is read from the reply.
    /// </summary>
    [SoapDocumentMethod(Ns + "/RemovePolicy", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint RemovePolicy(uint PolicyCreationHandle)
    {
        return (uint)Call("RemovePolicy", new object[] { PolicyCreationHandle })[0];
    }

    /// <summary>
    /// Binds a created policy to one hardware interface; the argument array keeps declaration
    /// order, handle first and then interface.
    /// </summary>
    [SoapDocumentMethod(Ns + "/EnablePolicy", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint EnablePolicy(uint PolicyCreationHandle, uint HardwareInterface)
    {
        return (uint)Call("EnablePolicy", new object[] { PolicyCreationHandle, HardwareInterface })[0];
    }

    /// <summary>
    /// Takes only the interface number and no policy handle.
    /// </summary>
    [SoapDocumentMethod(Ns + "/DisablePolicy", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint DisablePolicy(uint HardwareInterface)
    {
        return (uint)Call("DisablePolicy", new object[] { HardwareInterface })[0];
    }

    /// <summary>
    /// The reverse lookup of EnablePolicy: element 1 of the reply is the handle of the policy
    /// enabled on the given interface.
    /// </summary>
    [SoapDocumentMethod(Ns + "/GetEnabledPolicy", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetEnabledPolicy(uint HardwareInterface, out uint PolicyCreationHandle)
    {
        object[] results = Call("GetEnabledPolicy", new object[] { HardwareInterface });
        PolicyCreationHandle = (uint)results[1];
        return (uint)results[0];
    }

    /// <summary>
    /// Element 1 of the reply is the filter's handle, the kind of value a policy's
    /// FilterCreationHandles list carries and that GetFilter and RemoveFilter take.
    /// </summary>
    [SoapDocumentMethod(Ns + "/CreateFilter", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint CreateFilter(CircuitBreakerFilterType Filter, out uint FilterCreationHandle)
    {
        object[] results = Call("CreateFilter", new object[] { Filter });
        FilterCreationHandle = (uint)results[1];
        return (uint)results[0];
    }

    /// <summary>
    /// Same pattern as GetPolicies: repeated Filter elements, each pairing a filter definition with
    /// its handle.
    /// </summary>
    [SoapDocumentMethod(Ns + "/GetFilters", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetFilters([XmlElement("Filter")] out CircuitBreakerFilterInfoType[] Filters)
    {
        object[] results = Call("GetFilters", new object[0]);
        Filters = (CircuitBreakerFilterInfoType[])results[1];
        return (uint)results[0];
    }

    /// <summary>
    /// Returns one filter definition for a handle, without the handle pairing that GetFilters adds.
    /// </summary>
    [SoapDocumentMethod(Ns + "/GetFilter", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetFilter(uint FilterCreationHandle, out CircuitBreakerFilterType Filter)
    {
        object[] results = Call("GetFilter", new object[] { FilterCreationHandle });
        Filter = (CircuitBreakerFilterType)results[1];
        return (uint)results[0];
    }

    [SoapDocumentMethod(Ns + "/RemoveFilter", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint RemoveFilter(uint FilterCreationHandle)
    {
        return (uint)Call("RemoveFilter", new object[] { FilterCreationHandle })[0];
    }
}

public class CircuitBreakerPolicyType
{
    public string PolicyName { get; set; }
    public uint PolicyPrecedence { get; set; }
    public CircuitBreakerAntiSpoofingFilterType AntiSpoofingFilter { get; set; }
    /// <summary>
    /// Flattens the array into one FilterCreationHandle element per entry with no wrapper; a null
    /// array writes none.
    /// </summary>
    [XmlElement("FilterCreationHandle")]
    public uint[] FilterCreationHandles { get; set; }
    /// <summary>
    /// Transmit and receive traffic get separate default actions, each with the three flags of
    /// CircuitBreakerDefaultFilterType.
    /// </summary>
    public CircuitBreakerDefaultFilterType DefaultTXFilter { get; set; }
    public CircuitBreakerDefaultFilterType DefaultRXFilter { get; set; }
}

public class CircuitBreakerAntiSpoofingFilterType
{
    public bool ActionEventOnMatch { get; set; }
    public bool ActionCount { get; set; }
}

/// <summary>
/// Same two flags as the anti-spoofing type plus ActionDrop.
/// </summary>
public class CircuitBreakerDefaultFilterType
{
    public bool ActionEventOnMatch { get; set; }
    public bool ActionCount { get; set; }
    public bool ActionDrop { get; set; }
}

public class CircuitBreakerPolicyInfoType
{
    public CircuitBreakerPolicyType Policy { get; set; }
    public uint PolicyCreationHandle { get; set; }
}

public class CircuitBreakerFilterInfoType
{
    public CircuitBreakerFilterType Filter { get; set; }
    public uint FilterCreationHandle { get; set; }
}

public class CircuitBreakerFilterType
{
    public string FilterName { get; set; }
    /// <summary>
    /// Direction and profile travel as plain uint codes; nothing here checks their range.
    /// </summary>
    public uint FilterDirection { get; set; }
    public uint FilterProfile { get; set; }
    public CircuitBreakerPacketType FilterPacket { get; set; }
}

public class CircuitBreakerPacketType
{
    /// <summary>
    /// XmlSerializer choice: on reading, the element name picks which of the four packet classes
    /// Item becomes, and on writing, Item's runtime type picks the name. Any other type in Item
    /// makes serialization throw InvalidOperationException.
    /// </summary>
    [XmlElement("PacketETH", typeof(CircuitBreakerPacketETHType))]
    [XmlElement("PacketIP", typeof(CircuitBreakerPacketIPType))]
    [XmlElement("PacketTCP", typeof(CircuitBreakerPacketTCPType))]
    [XmlElement("PacketUDP", typeof(CircuitBreakerPacketUDPType))]
    public object Item { get; set; }
}

public class CircuitBreakerPacketETHType
{
    public ushort EthernetFrameType { get; set; }
}

public class CircuitBreakerPacketIPType
{
    public CircuitBreakerIPPacketType IPPacket { get; set; }
    public byte NextProtocol { get; set; }
    /// <summary>
    /// XmlSerializer writes NextProtocol only while this flag is true and sets the flag when the
    /// element is read. Setting NextProtocol alone leaves it out of the request.
    /// </summary>
    [XmlIgnore]
    public bool NextProtocolSpecified { get; set; }
}

public class CircuitBreakerIPPacketType
{
    /// <summary>
    /// A one-way choice: IPv4 is the only element name and type Item can take.
    /// </summary>
    [XmlElement("IPv4", typeof(CircuitBreakerIPv4Type))]
    public object Item { get; set; }
}

public class CircuitBreakerIPv4Type
{
    public CircuitBreakerIPv4AddressAndMaskType IPv4Desc { get; set; }
}

public class CircuitBreakerIPv4AddressAndMaskType
{
    public uint IPAddressDirection { get; set; }
    /// <summary>
    /// Address and mask travel as strings and are not parsed or validated here.
    /// </summary>
    public string Address { get; set; }
    public string AddressMask { get; set; }
}

public class CircuitBreakerPacketTCPType
{
    /// <summary>
    /// TCP and UDP packets share this shape; only the choice element name in
    /// CircuitBreakerPacketType tells them apart.
    /// </summary>
    public CircuitBreakerIPPacketType IPPacket { get; set; }
    public CircuitBreakerIPLayeredPortType IPLayeredPort { get; set; }
}

public class CircuitBreakerPacketUDPType
{
    public CircuitBreakerIPPacketType IPPacket { get; set; }
    public CircuitBreakerIPLayeredPortType IPLayeredPort { get; set; }
}

public class CircuitBreakerIPLayeredPortType
{
    /// <summary>
    /// IPLayeredPortRange is the only element this port choice accepts.
    /// </summary>
    [XmlElement("IPLayeredPortRange", typeof(CircuitBreakerIPLayeredPortRangeType))]
    public object Item { get; set; }
}

public class CircuitBreakerIPLayeredPortRangeType
{
    /// <summary>
    /// Both ends are ushort, so each lies in 0 to 65535.
    /// </summary>
    public ushort PortMin { get; set; }
    public ushort PortMax { get; set; }
}
