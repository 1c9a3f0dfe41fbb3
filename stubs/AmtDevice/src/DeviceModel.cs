// Stand-in for the managed device: the in-memory model of one managed PC, loaded from a device
// description file (see ../sample-device.xml).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace AmtDevice
{
    public partial class DeviceModel
    {
        /// <summary>Taken by the server around every handler; other threads lock it too.</summary>
        public readonly object Sync = new object();
        /// <summary>The whole description; each part reads its own section.</summary>
        public XElement Description { get; private set; }
        public string AdminUser { get; private set; }
        public string AdminPassword { get; private set; }
        /// <summary>Records as "Event" elements whose attributes are named as the record type's members (EventData in base64).</summary>
        public List<XElement> EventLog { get; private set; }
        public bool EventLogFrozen { get; set; }

        /// <summary>Implemented by the admin part for the accounts it keeps.</summary>
        partial void CheckAccountCredentials(string user, string password, ref bool ok);
        /// <summary>Called once after loading, for parts that keep state of their own.</summary>
        partial void OnLoaded();

        public XElement Identity { get { return Description.Element("Identity"); } }
        public string HostName { get { return (string)Identity.Attribute("HostName"); } }
        public string CoreVersion { get { return (string)Identity.Attribute("CoreVersion"); } }
        public int AmtRev { get { return int.Parse(CoreVersion.Split('.')[0]); } }

        public static DeviceModel Load(string path, string user, string password)
        {
            DeviceModel model = new DeviceModel();
            model.Description = XDocument.Load(path).Root;
            model.AdminUser = user;
            model.AdminPassword = password;
            XElement log = model.Description.Element("EventLog");
            model.EventLog = (log == null) ? new List<XElement>() : log.Elements("Event").Select(e => new XElement(e)).ToList();
            model.EventLogFrozen = (log != null) && (bool?)log.Attribute("Frozen") == true;
            foreach (XElement e in model.EventLog)
                if (e.Attribute("TimeStamp") == null) e.SetAttributeValue("TimeStamp", ToTimeStamp(DateTime.Now));
                else if (((string)e.Attribute("TimeStamp")).Contains("-")) e.SetAttributeValue("TimeStamp", ToTimeStamp(DateTime.Parse((string)e.Attribute("TimeStamp"), CultureInfo.InvariantCulture)));
            // The description writes the event data in hex, the records keep it in base64 as sent.
            foreach (XElement e in model.EventLog)
            {
                string hex = (string)e.Attribute("EventData") ?? "";
                e.SetAttributeValue("EventData", Convert.ToBase64String(Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray()));
            }
            model.OnLoaded();
            return model;
        }

        public bool CheckCredentials(string user, string password)
        {
            bool ok = (user == AdminUser && password == AdminPassword);
            if (!ok) CheckAccountCredentials(user, password, ref ok);
            return ok;
        }

        /// <summary>
        /// Record time as the device sends it: seconds since 1 January 1970.
        /// </summary>
        public static uint ToTimeStamp(DateTime t)
        {
            return (uint)((t - new DateTime(1970, 1, 1)).Ticks / 10000000L);
        }

        /// <summary>
        /// Appends an event log record stamped with the current time, unless the log is frozen.
        /// data is the 8-byte event data (zeros when null).
        /// </summary>
        public void AddEvent(byte sensorType, byte eventType, byte offset, byte severity, byte entity, byte[] data = null)
        {
            if (EventLogFrozen) return;
            byte[] bytes = new byte[8];
            if (data != null) Array.Copy(data, bytes, Math.Min(8, data.Length));
            EventLog.Add(new XElement("Event", new XAttribute("TimeStamp", ToTimeStamp(DateTime.Now)), new XAttribute("DeviceAddress", 1),
                new XAttribute("EventSensorType", sensorType), new XAttribute("EventType", eventType), new XAttribute("EventOffset", offset),
                new XAttribute("EventSourceType", 0), new XAttribute("EventSeverity", severity), new XAttribute("SensorNumber", 0),
                new XAttribute("Entity", entity), new XAttribute("EntityInstance", 0),
                new XAttribute("EventData", Convert.ToBase64String(bytes))));
        }

        #region hardware asset records
        /// <summary>
        /// Asset type code and binary layout of each asset element of the description: fields in
        /// order, "uN" an N-byte little-endian number, "sN" a NUL-padded N-byte text, "aN" the same
        /// with swapped byte pairs on revision 1 (ATA style), "g" 16 GUID bytes, "xN" N zero bytes.
        /// </summary>
        static readonly Dictionary<string, KeyValuePair<uint, string>> AssetLayouts = new Dictionary<string, KeyValuePair<uint, string>>
        {
            { "Bios", new KeyValuePair<uint, string>(2, "u4:StructureVersion s65:Vendor s65:Version s65:ReleaseDate x1 u4:Characteristics") },
            { "ComputerSystem", new KeyValuePair<uint, string>(3, "u4:StructureVersion s65:Manufacturer s65:Product s65:Version s65:SerialNumber g:UUID") },
            { "BaseBoard", new KeyValuePair<uint, string>(4, "u4:StructureVersion s65:Manufacturer s65:Product s65:Version s65:SerialNumber s65:AssetTag u1:Replaceable") },
            { "Processor", new KeyValuePair<uint, string>(5, "u4:StructureVersion u8:ID u2:MaxSocketSpeed u2:CurrentSpeed u1:Status u1:Type u1:Family u1:UpgradeInformation u1:SocketPopulated s65:SocketDesignation s65:Manufacturer s65:Version") },
            { "MemoryModule", new KeyValuePair<uint, string>(6, "u4:StructureVersion u2:ReportedSize u1:FormFactor u1:Type u2:TypeDetail u2:Speed s65:Manufacturer s65:SerialNumber s65:AssetTag s65:PartNumber") },
            { "Module", new KeyValuePair<uint, string>(7, "u4:StructureVersion s65:Manufacturer s65:Product s65:Version s65:SerialNumber s65:AssetTag") },
            { "MediaDevice", new KeyValuePair<uint, string>(8, "u4:StructureVersion a40:ModelNumber a20:SerialNumber u2:Capabilities x2 u8:MaxMediaSize") },
            { "Battery", new KeyValuePair<uint, string>(9, "u4:StructureVersion s65:Location s65:Manufacturer s65:ManufactureDate s65:SerialNumber s65:DeviceName u1:Chemistry u2:DesignCapacity u2:DesignVoltage") },
        };

        /// <summary>The encoded records of one asset type, or null for an unknown type.</summary>
        public List<byte[]> GetAssets(uint assetType)
        {
            KeyValuePair<string, KeyValuePair<uint, string>> layout = AssetLayouts.FirstOrDefault(l => l.Value.Key == assetType);
            if (layout.Key == null) return null;
            XElement assets = Description.Element("Assets");
            if (assets == null) return new List<byte[]>();
            return assets.Elements(layout.Key).Select(e => Encode(e, layout.Value.Value)).ToList();
        }

        byte[] Encode(XElement asset, string layout)
        {
            MemoryStream stream = new MemoryStream();
            foreach (string field in layout.Split(' '))
            {
                string[] f = field.Split(':');
                string value = (f.Length > 1) ? ((string)asset.Attribute(f[1]) ?? "") : "";
                int n = (f[0].Length > 1) ? int.Parse(f[0].Substring(1)) : 16;
                byte[] bytes = new byte[n];
                switch (f[0][0])
                {
                    case 'u':
                        ulong number = (value.Length == 0) ? 0 : value.StartsWith("0x") ? ulong.Parse(value.Substring(2), NumberStyles.HexNumber) : ulong.Parse(value);
                        for (int i = 0; i < n; i++) bytes[i] = (byte)(number >> (8 * i));
                        break;
                    case 's':
                    case 'a':
                        byte[] text = Encoding.Default.GetBytes(value);
                        Array.Copy(text, bytes, Math.Min(n - 1, text.Length));
                        if (f[0][0] == 'a' && AmtRev == 1)
                            for (int i = 0; i + 1 < n; i += 2) { byte b = bytes[i]; bytes[i] = bytes[i + 1]; bytes[i + 1] = b; }
                        break;
                    case 'g':
                        if (value.Length > 0) bytes = new Guid(value).ToByteArray();
                        break;
                }
                stream.Write(bytes, 0, bytes.Length);
            }
            return stream.ToArray();
        }
        #endregion
    }
}
