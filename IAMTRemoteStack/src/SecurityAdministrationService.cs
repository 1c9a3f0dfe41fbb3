/*
 * Holds the binding and the namespace constant that every operation of this partial proxy builds
 * its SOAP action and element namespace from, plus the version query, which returns the status
 * code and hands the version string back through its out parameter.
 */
using System;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

/// <summary>
/// SOAP proxy of the security administration service (the user accounts are in
/// SecurityAdministrationService.Users.cs).
/// </summary>
[WebServiceBinding(Name = "SecurityAdministrationServiceBinding", Namespace = SecurityAdministrationService.Ns)]
public partial class SecurityAdministrationService : AmtSoapClient
{
    public const string Ns = "urn:amt:SecurityAdministrationService";

    [SoapDocumentMethod(Ns + "/GetCoreVersion", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetCoreVersion(out string Version)
    {
        object[] results = Call("GetCoreVersion", new object[0]);
        Version = (string)results[1];
        return (uint)results[0];
    }
}
