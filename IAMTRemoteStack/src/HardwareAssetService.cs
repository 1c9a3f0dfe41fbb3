using System;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

/// <summary>
/// SOAP proxy of the hardware asset service: the records of one asset type, each in the binary
/// layout its AmtHardware* parser reads.
/// </summary>
[WebServiceBinding(Name = "HardwareAssetServiceBinding", Namespace = HardwareAssetService.Ns)]
public partial class HardwareAssetService : AmtSoapClient
{
    public const string Ns = "urn:amt:HardwareAssetService";

    [SoapDocumentMethod(Ns + "/GetAssetData", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetAssetData(uint AssetType, out uint Algorithm, [XmlElement("Asset")] out AssetDataType[] Assets)
    {
        object[] results = Call("GetAssetData", new object[] { AssetType });
        Algorithm = (uint)results[1];
        Assets = (AssetDataType[])results[2];
        return (uint)results[0];
    }
}

public class AssetDataType
{
    public uint AssetSize { get; set; }
    public byte[] AssetData { get; set; }
}
