/*
 * Reads identity, version, provisioning and security state through SOAP document calls that take
 * no arguments. Each method sends an empty argument array and unpacks the reply by position:
 * element 0 is the uint status code it returns, and the following elements fill the out parameters
 * in declared order. GetSecurityParameters is the widest, spreading nine values over elements 1 to
 * 9. The enums and small classes at the end are the XML shapes these replies deserialize into.
 */
using System;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

/// <summary>
/// SOAP proxy of the general information service (identity, versions, provisioning, security
/// parameters).
/// </summary>
[WebServiceBinding(Name = "GeneralInfoServiceBinding", Namespace = GeneralInfoService.Ns)]
public partial class GeneralInfoService : AmtSoapClient
{
    public const string Ns = "urn:amt:GeneralInfoService";

    [SoapDocumentMethod(Ns + "/GetCoreVersion", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetCoreVersion(out string Version)
    {
        object[] results = Call("GetCoreVersion", new object[0]);
        Version = (string)results[1];
        return (uint)results[0];
    }

    /// <summary>
    /// The BIOS version string comes at element 1 and the firmware list at element 2, as repeated
    /// Versions elements that each hold a description and version pair.
    /// </summary>
    [SoapDocumentMethod(Ns + "/GetCodeVersions", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetCodeVersions(out string BiosVersion, [XmlElement("Versions")] out FirmwareVersionType[] Versions)
    {
        object[] results = Call("GetCodeVersions", new object[0]);
        BiosVersion = (string)results[1];
        Versions = (FirmwareVersionType[])results[2];
        return (uint)results[0];
    }

    [SoapDocumentMethod(Ns + "/GetHostName", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetHostName(out string HostName)
    {
        object[] results = Call("GetHostName", new object[0]);
        HostName = (string)results[1];
        return (uint)results[0];
    }

    [SoapDocumentMethod(Ns + "/GetNetworkState", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetNetworkState(out bool IsEnabled)
    {
        // Element 1 is unboxed straight to bool, so the reply must carry a boolean there or the
        // cast throws.
        object[] results = Call("GetNetworkState", new object[0]);
        IsEnabled = (bool)results[1];
        return (uint)results[0];
    }

    [SoapDocumentMethod(Ns + "/GetPasswordModel", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetPasswordModel(out PasswordModelType PasswordModel)
    {
        object[] results = Call("GetPasswordModel", new object[0]);
        PasswordModel = (PasswordModelType)results[1];
        return (uint)results[0];
    }

    /// <summary>
    /// The mode arrives as a bare uint code, unlike GetProvisioningState, which deserializes into
    /// the ProvisioningStateType enum.
    /// </summary>
    [SoapDocumentMethod(Ns + "/GetProvisioningMode", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetProvisioningMode(out uint ProvisioningMode)
    {
        object[] results = Call("GetProvisioningMode", new object[0]);
        ProvisioningMode = (uint)results[1];
        return (uint)results[0];
    }

    [SoapDocumentMethod(Ns + "/GetProvisioningState", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetProvisioningState(out ProvisioningStateType ProvisioningState)
    {
        object[] results = Call("GetProvisioningState", new object[0]);
        ProvisioningState = (ProvisioningStateType)results[1];
        return (uint)results[0];
    }

    [SoapDocumentMethod(Ns + "/GetSecurityParameters", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetSecurityParameters(out bool EnterpriseMode, out bool TlsEnabled, out bool HwCryptoEnabled, out ProvisioningStateType ProvisioningState, out bool NetworkInterfaceEnabled, out bool SOLEnabled, out bool IDEREnabled, out bool FWUpdateEnabled, out bool LinkIsUp)
    {
        // Positions are fixed: 1 EnterpriseMode, 2 TlsEnabled, 3 HwCryptoEnabled, 4
        // ProvisioningState, 5 NetworkInterfaceEnabled, 6 SOLEnabled, 7 IDEREnabled, 8
        // FWUpdateEnabled, 9 LinkIsUp. Adding or reordering an out parameter means shifting these
        // indexes to match, or values land in the wrong variable or a cast throws.
        object[] results = Call("GetSecurityParameters", new object[0]);
        EnterpriseMode = (bool)results[1];
        TlsEnabled = (bool)results[2];
        HwCryptoEnabled = (bool)results[3];
        ProvisioningState = (ProvisioningStateType)results[4];
        NetworkInterfaceEnabled = (bool)results[5];
        SOLEnabled = (bool)results[6];
        IDEREnabled = (bool)results[7];
        FWUpdateEnabled = (bool)results[8];
        LinkIsUp = (bool)results[9];
        return (uint)results[0];
    }

    /// <summary>
    /// Each session entry arrives as a repeated LogData element holding a console address, a port
    /// and a timestamp.
    /// </summary>
    [SoapDocumentMethod(Ns + "/GetIderSessionLog", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetIderSessionLog([XmlElement("LogData")] out IderSessionLogEntryType[] LogData)
    {
        object[] results = Call("GetIderSessionLog", new object[0]);
        LogData = (IderSessionLogEntryType[])results[1];
        return (uint)results[0];
    }
}

public class FirmwareVersionType
{
    public string Description { get; set; }
    public string Version { get; set; }
}

/// <summary>
/// XmlSerializer reads and writes enum members by name, so renaming a member changes the text
/// expected in the XML; reordering changes only the integer values in code.
/// </summary>
public enum ProvisioningStateType { ProvisioningStatePre, ProvisioningStateIn, ProvisioningStatePost }

/// <summary>
/// Serialized by member name like ProvisioningStateType.
/// </summary>
public enum PasswordModelType { Coupled, Separate, SeparateHash }

public class IderSessionLogEntryType
{
    public string ConsoleAddress { get; set; }
    /// <summary>
    /// ushort, so any port from 0 to 65535 fits.
    /// </summary>
    public ushort Port { get; set; }
    public uint TimeStamp { get; set; }
}
