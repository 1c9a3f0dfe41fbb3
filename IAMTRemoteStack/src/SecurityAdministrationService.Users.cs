/*
 * Each method performs one SOAP operation through the inherited Call, passing at most one argument
 * (an entry or a user name) in a positional array, and returns the status code found at index 0 of
 * the reply; only the listing also reads index 1. Removal goes by user name alone, while add and
 * update send a whole entry.
 */
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

/// <summary>
/// User accounts and commit of the security administration service proxy.
/// </summary>
public partial class SecurityAdministrationService
{
    /// <summary>
    /// The XmlElement attribute on Entries declares each account as a repeated Entry element in the
    /// response, with no wrapping array element.
    /// </summary>
    [SoapDocumentMethod(Ns + "/GetUserAclEntries", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetUserAclEntries([XmlElement("Entry")] out UserAclEntryType[] Entries)
    {
        object[] results = Call("GetUserAclEntries", new object[0]);
        // A reference cast, so a null in the reply slot leaves Entries null rather than empty;
        // check before looping.
        Entries = (UserAclEntryType[])results[1];
        return (uint)results[0];
    }

    [SoapDocumentMethod(Ns + "/AddUserAclEntry", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint AddUserAclEntry(UserAclEntryType Entry)
    {
        return (uint)Call("AddUserAclEntry", new object[] { Entry })[0];
    }

    [SoapDocumentMethod(Ns + "/UpdateUserAclEntry", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint UpdateUserAclEntry(UserAclEntryType Entry)
    {
        return (uint)Call("UpdateUserAclEntry", new object[] { Entry })[0];
    }

    [SoapDocumentMethod(Ns + "/RemoveUserAclEntry", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint RemoveUserAclEntry(string Username)
    {
        return (uint)Call("RemoveUserAclEntry", new object[] { Username })[0];
    }

    [SoapDocumentMethod(Ns + "/CommitChanges", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint CommitChanges()
    {
        return (uint)Call("CommitChanges", new object[0])[0];
    }
}

/// <summary>
/// An account; the device leaves Password out when it lists accounts, and an update without it
/// keeps the password.
/// </summary>
public class UserAclEntryType
{
    public string Username { get; set; }
    public string Password { get; set; }
    public uint AccessPermission { get; set; }
    /// <summary>
    /// Each realm number is serialized as its own repeated Realm element, not as a nested array.
    /// </summary>
    [XmlElement("Realm")]
    public uint[] Realms { get; set; }
}
