/*
 * Decodes an SNMP version 1 trap from raw BER bytes into an AmtAlert. BerSEQUENCE.DecodeBER walks
 * the buffer once and builds a tree of decoded values: nested BerSEQUENCE lists, int, uint,
 * BerOCTETS, BerOID and IPAddress objects. DecodeAlert then checks that tree level by level
 * against the expected trap layout. It reads the address, specific trap code, timestamp and the
 * first variable binding's octet payload into an event record. Any mismatch in shape or type makes
 * it return null instead of throwing.
 */
using System;
using System.Text;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace IAMTRemoteStack
{
    /// <summary>
    /// Holds one received alert: the trap header values plus the AmtEvent built from the trap's
    /// event payload.
    /// </summary>
    [Serializable()]
    public class AmtAlert
    {
        public AmtEvent amtEvent;
        public string Community;
        public IPAddress TrapSource;
        public UInt32 TimeStamp;
        public UInt16 SequenceNumber;
        public UInt32 TimeStamp2;
        public UInt16 UtcOffset;
        /// <summary>
        /// Stays -1 unless DecodeAlert gets far enough to read a version of 0.
        /// </summary>
        public Int32 TrapVersion = -1;
        public Guid PlatformGuid = new Guid();
        public Object Tag;
        public DateTime ReceivedTime;

        /// <summary>
        /// Returns null whenever the decoded tree does not have the exact nesting, counts and
        /// element types checked below. Elements are compared with GetType(), so a value of the
        /// wrong type is rejected, not converted.
        /// </summary>
        public static AmtAlert DecodeAlert(byte[] buf, int off, int len)
        {
            // The outer message must decode to a single SEQUENCE holding exactly three items:
            // version, community and trap PDU.
            BerSEQUENCE seq = BerSEQUENCE.DecodeBER(buf, off, len);
            AmtAlert amtalert = new AmtAlert();
            amtalert.ReceivedTime = DateTime.Now;
            if ((seq.sequence.Count == 1) && (seq.sequence[0].GetType() == typeof(BerSEQUENCE)))
            {
                seq = (BerSEQUENCE)seq.sequence[0];
                if (seq.sequence.Count == 3)
                {
                    if (seq.sequence[0].GetType() == typeof(int) && ((int)seq.sequence[0] == 0))
                        amtalert.TrapVersion = (int)seq.sequence[0]; else return null;
                    if (seq.sequence[1].GetType() == typeof(BerOCTETS)) amtalert.Community = ((BerOCTETS)seq.sequence[1]).GetString(); else return null;
                    if (seq.sequence[2].GetType() == typeof(BerSEQUENCE))
                    {
                        // Trap PDU positions are 0 enterprise OID, 1 agent address, 2 generic
                        // trap, 3 specific trap, 4 timestamp, 5 variable bindings; positions 0 and
                        // 2 are not inspected.
                        seq = (BerSEQUENCE)seq.sequence[2];
                        if (seq.sequence.Count == 6)
                        {
                            if (seq.sequence[1].GetType() == typeof(IPAddress)) amtalert.TrapSource = (IPAddress)seq.sequence[1]; else return null;
                            UInt32 specificTrap;
                            // The int is reinterpreted as unsigned so the masks below act on its
                            // raw bits.
                            if (seq.sequence[3].GetType() == typeof(int)) specificTrap = (UInt32)((int)seq.sequence[3]); else return null;
                            EventLogRecordType record = new EventLogRecordType();
                            // The specific trap code packs three event bytes. For example,
                            // 0x056F00 gives sensor type 0x05, event type 0x6F and offset 0x00.
                            record.EventSensorType = (Byte)((specificTrap & 0xFF0000) >> 16);
                            record.EventType = (Byte)((specificTrap & 0xFF00) >> 8);
                            record.EventOffset = (Byte)(specificTrap & 0xFF);
                            if (seq.sequence[4].GetType() == typeof(UInt32)) amtalert.TimeStamp = (UInt32)seq.sequence[4]; else return null;
                            if (seq.sequence[5].GetType() == typeof(BerSEQUENCE))
                            {
                                // Only the first variable binding is used, and it must be a
                                // name/value pair whose value is an OCTET STRING.
                                seq = (BerSEQUENCE)seq.sequence[5];
                                if (seq.sequence.Count == 1)
                                {
                                    if (seq.sequence[0].GetType() == typeof(BerSEQUENCE))
                                    {
                                        seq = (BerSEQUENCE)seq.sequence[0];
                                        if (seq.sequence.Count == 2)
                                        {
                                            if (seq.sequence[1].GetType() == typeof(BerOCTETS))
                                            {
                                                byte[] data = ((BerOCTETS)seq.sequence[1]).octets;
                                                // The lower bound ensures every index read below, up
                                                // to byte 38, exists.
                                                if ((data.Length >= 47) && (data.Length <= 110))
                                                {
                                                    byte[] tmp = new byte[16];
                                                    Array.Copy(data, 0, tmp, 0, 16);
                                                    // Guid(byte[]) reads the first three GUID fields as
                                                    // little-endian, so byte order here follows that
                                                    // constructor.
                                                    amtalert.PlatformGuid = new Guid(tmp);
                                                    // The sequence number and UTC offset are sent
                                                    // most significant byte first.
                                                    amtalert.SequenceNumber = (UInt16)((data[16] << 8) | data[17]);
                                                    amtalert.UtcOffset = (UInt16)((data[22] << 8) | data[23]);
                                                    // Bytes 18 to 21 and 24 are skipped; bytes 25 to 38
                                                    // fill the IPMI-style event record fields.
                                                    record.EventSourceType = data[25];
                                                    record.EventSeverity = data[26];
                                                    record.DeviceAddress = data[27];
                                                    record.SensorNumber = data[28];
                                                    record.Entity = data[29];
                                                    record.EntityInstance = data[30];
                                                    record.EventData = new byte[8];
                                                    Array.Copy(data, 31, record.EventData, 0, 8);
                                                    amtalert.amtEvent = new AmtEvent(record);
                                                    // The event time is the local receive time, not the
                                                    // trap's TimeStamp.
                                                    amtalert.amtEvent.TimeStamp = DateTime.Now;
                                                    return amtalert;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// A decoded BER constructed value whose items are kept in wire order as boxed objects.
    /// </summary>
    public class BerSEQUENCE
    {
        public System.Collections.ArrayList sequence;
        public BerSEQUENCE(System.Collections.ArrayList sequence) { this.sequence = sequence; }
        public override string ToString()
        {
            string r = "{";
            // The length check detects the first item, so the output looks like {0, "public",
            // {...}}.
            foreach (Object i in sequence) { if (r.Length != 1) r += ", "; r += i.ToString(); }
            r += "}";
            return r;
        }
        public string GetDebugString() { return GetDebugString(""); }
        /// <summary>
        /// Each nesting level adds three spaces of indent. Item types other than those listed
        /// produce no line.
        /// </summary>
        public string GetDebugString(string ident)
        {
            string r = ident + "SEQUENCE:\r\n";
            r += ident + "{\r\n";
            foreach (Object i in sequence)
            {
                if (i.GetType() == typeof(BerSEQUENCE)) r += ((BerSEQUENCE)i).GetDebugString(ident + "   ");
                if (i.GetType() == typeof(BerOCTETS))
                {
                    BerOCTETS o = ((BerOCTETS)i);
                    r += ident + "   OCTETS:\r\n";
                    r += ident + "   {\r\n";
                    r += ident + "      " + o.ToString() + "\r\n";
                    r += ident + "   }\r\n";
                }
                if (i.GetType() == typeof(BerOID))
                {
                    BerOID o = ((BerOID)i);
                    r += ident + "   OID: " + o.ToString() + "\r\n";
                }
                if (i.GetType() == typeof(int)) r += ident + "   INTEGER: " + ((int)i).ToString() + "\r\n";
                if (i.GetType() == typeof(uint)) r += ident + "   UINTEGER: " + ((uint)i).ToString() + "\r\n";
                if (i.GetType() == typeof(System.Net.IPAddress)) r += ident + "   IPADDRESS: " + ((System.Net.IPAddress)i).ToString() + "\r\n";
            }
            r += ident + "}\r\n";
            return r;
        }

        /// <summary>
        /// Decodes consecutive tag-length-value elements between off and off+len into one list. It
        /// stops quietly at the first element whose header or content would pass the end, returning
        /// what was decoded so far. Unrecognised tags are skipped by their length.
        /// </summary>
        public static BerSEQUENCE DecodeBER(byte[] buffer, int off, int len)
        {
            // Nested sequences recurse. This throws InsufficientExecutionStackException rather
            // than overflowing the stack on deeply nested input.
            RuntimeHelpers.EnsureSufficientExecutionStack();
            int i = off;
            int end = off + len;
            // The end is clamped to the buffer, so an overlong len only limits decoding to what
            // exists.
            if (end > buffer.Length) end = buffer.Length;
            System.Collections.ArrayList o = new System.Collections.ArrayList();
            int elen = 0;
            // After a long-form length, i has been moved forward so that i + 2 still points at the
            // content. The step 2 + elen then lands on the next tag.
            for (; i < end; i += (2 + elen))
            {
                if (i < 0 || i + 2 > end) break;
                byte type = buffer[i];
                elen = buffer[i + 1];
                // 0x81 means one following length byte and 0x82 means two, high byte first. For
                // example, 82 01 00 gives 256.
                if (elen == 0x81) { if (i + 3 > end) break; elen = buffer[i + 2]; i++; }
                else if (elen == 0x82) { if (i + 4 > end) break; elen = (buffer[i + 2] << 8) + buffer[i + 3]; i = i + 2; }
                if (i + 2 + elen > end) break;
                switch (type)
                {
                    // The content bytes are folded high byte first, so 02 02 01 00 yields 256.
                    case 2: { int val = 0; for (int x = 0; x < elen; x++) { val <<= 8; val += buffer[i + 2 + x]; } o.Add(val); break; }
                    case 4: { byte[] data = new byte[elen]; Array.Copy(buffer, i + 2, data, 0, elen); o.Add(new BerOCTETS(data)); break; }
                    case 6:
                        {
                            if (elen == 0) break;
                            ArrayList v = new ArrayList();
                            int x = buffer[i + 2];
                            // The first byte packs two arcs as 40*a+b, so 0x2B becomes 1.3.
                            v.Add(x / 40); v.Add(x % 40);
                            for (int j = 1; j < elen; j++)
                            {
                                x = buffer[i + 2 + j];
                                // A byte with the top bit set joins the next byte as a 7-bit pair.
                                // For example, 0x86 0x48 gives (6<<7)+0x48 = 840.
                                if (((x & 0x80) != 0) && (j + 1 < elen)) { x = ((x & 0x7F) << 7) + buffer[i + 3 + j]; v.Add(x); j++; }
                                else { v.Add(x); }
                            }
                            o.Add(new BerOID((int[])v.ToArray(typeof(int))));
                            break;
                        }
                    case 48:
                    // 0x30 is a universal SEQUENCE and 0xA4 is the SNMPv1 Trap-PDU context tag.
                    // Both are decoded recursively into a child BerSEQUENCE.
                    case 0xA4: { o.Add(BerSEQUENCE.DecodeBER(buffer, i + 2, elen)); break; }
                    // Application tag 0 is an SNMP IpAddress. Only 4- or 16-byte contents become
                    // an IPAddress, so other lengths are dropped.
                    case 0x40:
                        {
                            if (elen != 4 && elen != 16) break;
                            byte[] data = new byte[elen]; Array.Copy(buffer, i + 2, data, 0, elen);
                            o.Add(new System.Net.IPAddress(data));
                            break;
                        }
                    // Application tag 3 is TimeTicks, a BER integer sent most significant byte first.
                    case 67:
                        {
                            if (elen != 0)
                            {
                                uint val = 0;
                                for (int j = 0; j < elen; j++) val = (val << 8) | buffer[i + 2 + j];
                                o.Add(val);
                            }
                            else o.Add((uint)0);
                            break;
                        }
                }
            }
            return new BerSEQUENCE(o);
        }
    }

    /// <summary>
    /// An object identifier as its list of decoded arcs. ToString joins them with dots inside
    /// quotes, for example "1.3.6".
    /// </summary>
    public class BerOID
    {
        public int[] oid;
        public BerOID(int[] oid) { this.oid = oid; }
        public override string ToString() { string r = "\""; for (int i = 0; i < oid.Length; i++) { if (r.Length != 1) r += "."; r += oid[i].ToString(); } r += "\""; return r; }
    }

    /// <summary>
    /// Raw OCTET STRING content. The text flag decides whether ToString shows it as a string or as
    /// hex.
    /// </summary>
    public class BerOCTETS
    {
        public byte[] octets;
        public bool text;
        public BerOCTETS(byte[] octets)
        {
            this.octets = octets;
            this.text = true;
            // Any zero byte marks the value as binary; an empty array stays text.
            foreach (byte i in octets) if (i == 0) { this.text = false; break; }
        }
        public BerOCTETS(byte[] octets, bool text) { this.octets = octets; this.text = text; }
        /// <summary>
        /// Always decodes with the system default encoding, whatever the text flag says.
        /// </summary>
        public string GetString() { return System.Text.Encoding.Default.GetString(octets, 0, octets.Length); }
        public override string ToString()
        {
            if (this.text) return "\"" + System.Text.Encoding.Default.GetString(octets, 0, octets.Length) + "\"";
            string r = "\"";
            // Binary content prints as comma-separated hex pairs, so {0x00, 0x1F} gives "00,1F".
            for (int i = 0; i < octets.Length; i++) { if (r.Length != 1) r += ","; r += octets[i].ToString("X2"); }
            r += "\"";
            return r;
        }
    }

}
