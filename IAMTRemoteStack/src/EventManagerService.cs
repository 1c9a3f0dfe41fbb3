/*
 * Reads, freezes and clears the event log through three SOAP document calls, each returning a uint
 * status code from reply element 0. GetEventLogRecords sends a start index and gets back a
 * remaining count at element 1 and a batch of records at element 2. The record class holds the raw
 * byte fields of each entry; the sensor attribute class reuses most of them and adds flags and an
 * index.
 */
using System;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

/// <summary>
/// SOAP proxy of the event log service; records are read in pages from a start index.
/// </summary>
[WebServiceBinding(Name = "EventManagerServiceBinding", Namespace = EventManagerService.Ns)]
public partial class EventManagerService : AmtSoapClient
{
    public const string Ns = "urn:amt:EventManagerService";

    [SoapDocumentMethod(Ns + "/GetEventLogRecords", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint GetEventLogRecords(uint StartIndex, out uint RemainingEntries, [XmlElement("EventRecord")] out EventLogRecordType[] EventRecords)
    {
        // The casts follow the reply order: status, RemainingEntries, then the records as repeated
        // EventRecord elements. If element 2 is null, EventRecords is null rather than an empty
        // array.
        object[] results = Call("GetEventLogRecords", new object[] { StartIndex });
        RemainingEntries = (uint)results[1];
        EventRecords = (EventLogRecordType[])results[2];
        return (uint)results[0];
    }

    [SoapDocumentMethod(Ns + "/FreezeEventLog", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint FreezeEventLog(bool NewState)
    {
        // The single boolean argument is the new frozen state; only the status comes back.
        return (uint)Call("FreezeEventLog", new object[] { NewState })[0];
    }

    [SoapDocumentMethod(Ns + "/ClearEventLog", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("StatusCode")]
    public uint ClearEventLog()
    {
        // Sends an empty argument array and reads only the status.
        return (uint)Call("ClearEventLog", new object[0])[0];
    }
}

/// <summary>
/// [Serializable] allows runtime serialization such as binary formatting, which XmlSerializer does
/// not need. In XML, EventData is written as base64 text.
/// </summary>
[Serializable]
public class EventLogRecordType
{
    public uint TimeStamp { get; set; }
    public byte DeviceAddress { get; set; }
    public byte EventSensorType { get; set; }
    public byte EventType { get; set; }
    public byte EventOffset { get; set; }
    public byte EventSourceType { get; set; }
    public byte EventSeverity { get; set; }
    public byte SensorNumber { get; set; }
    public byte Entity { get; set; }
    public byte EntityInstance { get; set; }
    public byte[] EventData { get; set; }
}

/// <summary>
/// Has the record's identifying bytes but neither TimeStamp nor EventData, and adds legacy,
/// assertion and deassertion flags and an Index byte.
/// </summary>
public class SensorAttributesType
{
    public bool IsLegacySensor { get; set; }
    public bool AssertionEvent { get; set; }
    public bool DeassertionEvent { get; set; }
    public byte Index { get; set; }
    public byte DeviceAddress { get; set; }
    public byte EventSensorType { get; set; }
    public byte EventType { get; set; }
    public byte EventOffset { get; set; }
    public byte EventSourceType { get; set; }
    public byte EventSeverity { get; set; }
    public byte SensorNumber { get; set; }
    public byte Entity { get; set; }
    public byte EntityInstance { get; set; }
}
