/*
 * Maps each storage operation onto one call of the inherited Call: the arguments go out as a
 * positional array in the method's parameter order, and the reply array is unpacked with the
 * status code always at index 0 and the one out value, where there is one, at index 1. Objects are
 * addressed by uint handles that earlier replies carry in their Handle properties. The classes
 * after the proxy are the shapes those replies are read into.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

/// <summary>
/// SOAP proxy of the non-volatile storage service: enterprise entries, allocation entries of a
/// vendor's application, the registered applications and their blocks.
/// </summary>
[WebServiceBinding(Name = "StorageServiceBinding", Namespace = StorageService.Ns)]
public partial class StorageService : AmtSoapClient
{
    /// <summary>
    /// Every SoapDocumentMethod attribute below builds its SOAP action by appending the operation
    /// name to this constant and uses it for both request and response element namespaces.
    /// </summary>
    public const string Ns = "urn:amt:StorageService";

    [SoapDocumentMethod(Ns + "/GetStorageAttributes", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetStorageAttributes(out GlobalStorageAttributesType Attributes)
    {
        object[] results = Call("GetStorageAttributes", new object[0]);
        // A reference cast: if the reply slot is null, Attributes is null rather than an exception
        // being thrown.
        Attributes = (GlobalStorageAttributesType)results[1];
        return (uint)results[0];
    }

    /// <summary>
    /// The XmlElement attribute on the out array declares each enterprise as a repeated Enterprise
    /// element directly in the response, without a wrapping array element; the same pattern serves
    /// allocations, applications and blocks below.
    /// </summary>
    [SoapDocumentMethod(Ns + "/GetEnterprises", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetEnterprises([XmlElement("Enterprise")] out StorageEnterpriseType[] Enterprises)
    {
        object[] results = Call("GetEnterprises", new object[0]);
        Enterprises = (StorageEnterpriseType[])results[1];
        return (uint)results[0];
    }

    [SoapDocumentMethod(Ns + "/AddEnterprise", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint AddEnterprise(string Name, out uint Handle)
    {
        object[] results = Call("AddEnterprise", new object[] { Name });
        // Unlike the array results, this is an unboxing cast, so a null in the reply slot throws
        // NullReferenceException.
        Handle = (uint)results[1];
        return (uint)results[0];
    }

    [SoapDocumentMethod(Ns + "/RemoveEnterprise", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint RemoveEnterprise(uint Handle)
    {
        return (uint)Call("RemoveEnterprise", new object[] { Handle })[0];
    }

    [SoapDocumentMethod(Ns + "/GetAllocations", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetAllocations([XmlElement("Allocation")] out StorageAllocationType[] Allocations)
    {
        object[] results = Call("GetAllocations", new object[0]);
        Allocations = (StorageAllocationType[])results[1];
        return (uint)results[0];
    }

    [SoapDocumentMethod(Ns + "/AddAllocation", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint AddAllocation(string VendorName, string ApplicationName, uint MaxSize)
    {
        // No out value, so only the status code in the first slot is read.
        return (uint)Call("AddAllocation", new object[] { VendorName, ApplicationName, MaxSize })[0];
    }

    [SoapDocumentMethod(Ns + "/GetApplications", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetApplications([XmlElement("Application")] out StorageApplicationType[] Applications)
    {
        object[] results = Call("GetApplications", new object[0]);
        Applications = (StorageApplicationType[])results[1];
        return (uint)results[0];
    }

    [SoapDocumentMethod(Ns + "/RemoveApplication", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint RemoveApplication(uint Handle)
    {
        return (uint)Call("RemoveApplication", new object[] { Handle })[0];
    }

    [SoapDocumentMethod(Ns + "/GetBlocks", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetBlocks(uint ApplicationHandle, [XmlElement("Block")] out StorageBlockType[] Blocks)
    {
        object[] results = Call("GetBlocks", new object[] { ApplicationHandle });
        Blocks = (StorageBlockType[])results[1];
        return (uint)results[0];
    }

    [SoapDocumentMethod(Ns + "/AllocateBlock", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint AllocateBlock(string EnterpriseName, string VendorName, string ApplicationName, string BlockName, uint Size, out StorageBlockType Block)
    {
        // The five arguments keep the parameter order; the block comes back as a single
        // StorageBlockType in the second slot, and Block is null if that slot is null.
        object[] results = Call("AllocateBlock", new object[] { EnterpriseName, VendorName, ApplicationName, BlockName, Size });
        Block = (StorageBlockType)results[1];
        return (uint)results[0];
    }

    [SoapDocumentMethod(Ns + "/RemoveBlock", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint RemoveBlock(uint Handle)
    {
        return (uint)Call("RemoveBlock", new object[] { Handle })[0];
    }

    [SoapDocumentMethod(Ns + "/ReadBlock", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint ReadBlock(uint Handle, out byte[] Data)
    {
        object[] results = Call("ReadBlock", new object[] { Handle });
        Data = (byte[])results[1];
        return (uint)results[0];
    }

    [SoapDocumentMethod(Ns + "/WriteBlock", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint WriteBlock(uint Handle, byte[] Data)
    {
        // Nothing here compares Data's length with the block's Size or checks for null; the bytes
        // go out as given.
        return (uint)Call("WriteBlock", new object[] { Handle, Data })[0];
    }
}

/// <summary>
/// Sizes in bytes.
/// </summary>
public class GlobalStorageAttributesType
{
    public uint TotalStorage { get; set; }
    /// <summary>
    /// Both sizes are uint, so subtracting this from TotalStorage in uint arithmetic wraps to a
    /// huge value instead of going negative if it is ever the larger.
    /// </summary>
    public uint TotalAllocatedStorage { get; set; }
}

public class StorageEnterpriseType
{
    public uint Handle { get; set; }
    public string Name { get; set; }
}

public class StorageAllocationType
{
    public string VendorName { get; set; }
    public string ApplicationName { get; set; }
    /// <summary>
    /// A uint, so the largest size this row can carry is 4294967295 bytes.
    /// </summary>
    public uint MaxSize { get; set; }
}

public class StorageApplicationType
{
    public uint Handle { get; set; }
    /// <summary>
    /// An application names its enterprise and vendor by string rather than by handle, so relating
    /// it to a StorageEnterpriseType means comparing Name with EnterpriseName.
    /// </summary>
    public string EnterpriseName { get; set; }
    public string VendorName { get; set; }
    public string ApplicationName { get; set; }
}

public class StorageBlockType
{
    public uint Handle { get; set; }
    public string Name { get; set; }
    public uint Size { get; set; }
}
