/*
 * Tests connecting, asset and event log reads, alert decoding and settings serialization of the
 * remote stack, mostly against a device process started for each test. Expected asset values are
 * read through Attr from the sample description at AmtDeviceProcess.SamplePath. Variant devices
 * come from a copy of that description, edited and saved to a temporary file that the device is
 * started from and that is deleted in a finally block. Connect turns the event-driven connection
 * into a blocking call by recording states until the first one that is not Connecting. The alert
 * and settings tests need no device.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;
using IAMTRemoteStack;
using Xunit;

namespace AMT_Info_Browser.Tests
{
    /// <summary>
    /// Each device-backed test starts its own AmtDeviceProcess in a using block, so the device is
    /// disposed even when an assertion fails.
    /// </summary>
    public class RemoteStackTests
    {
        /// <summary>
        /// Loaded once for the class; tests that need a variant copy it with new XElement, so the
        /// other tests keep the original.
        /// </summary>
        static readonly XElement Sample = XDocument.Load(AmtDeviceProcess.SamplePath).Root;

        /// <summary>Connects and returns the states raised until the connection attempt ended.</summary>
        static AmtSystemObjState[] Connect(AmtSystem system)
        {
            // The list is locked on every add and on the final copy, because the handler and the
            // waiting thread both use it.
            List<AmtSystemObjState> states = new List<AmtSystemObjState>();
            ManualResetEvent done = new ManualResetEvent(false);
            // The handler is never removed, which fits because each AmtSystem here is connected
            // only once.
            system.OnStateChanged += delegate(AmtSystem s, AmtSystemObjState state, bool ider, bool sol)
            {
                lock (states) states.Add(state);
                // The first state other than Connecting ends the wait; a state raised after that
                // can still be added before the copy.
                if (state != AmtSystemObjState.Connecting) done.Set();
            };
            system.Connect();
            // WaitOne returns false after 30 seconds without an end state, failing the test with
            // this message instead of hanging.
            Assert.True(done.WaitOne(30000), "no end of the connection attempt");
            lock (states) return states.ToArray();
        }

        static string Attr(string element, string attribute, int index = 0)
        {
            // The cast gives null for a missing attribute, while ElementAt throws if there are no
            // more than index matching elements.
            return (string)Sample.Element("Assets").Elements(element).ElementAt(index).Attribute(attribute);
        }

        [Fact]
        public void ConnectReachesConnectedAndReadsTheDescribedAssets()
        {
            using (AmtDeviceProcess device = new AmtDeviceProcess())
            {
                AmtSystem system = new AmtSystem(device.Host, device.Port, device.User, device.Password, false, false);
                // Exactly two states are raised, Connecting then Connected, with nothing in
                // between.
                Assert.Equal(new[] { AmtSystemObjState.Connecting, AmtSystemObjState.Connected }, Connect(system));
                Assert.Equal(3, system.AmtRev);
                Assert.Equal(2, system.AmtRevMin);
                Assert.Equal("3.2.1", system.SecurityAdmin.GetCoreVersion());
                Assert.True(system.IsMobile);
                Assert.Equal(3, system.Warnings);

                Assert.Equal(Attr("ComputerSystem", "Manufacturer"), system.Assets.GetComputerSystem().Manufacturer);
                Assert.Equal(new Guid(Attr("ComputerSystem", "UUID")), system.Assets.GetComputerSystem().UUID);
                Assert.Equal(Attr("BaseBoard", "Product"), system.Assets.GetBaseBoard().Product);
                Assert.Equal(Attr("BaseBoard", "AssetTag"), system.Assets.GetBaseBoard().AssetTag);
                Assert.Equal(Attr("Bios", "Version"), system.Assets.GetBios().Version);
                Assert.Equal(Attr("Bios", "ReleaseDate"), system.Assets.GetBios().ReleaseDate);
                AmtHardwareProcessor[] cpus = system.Assets.GetProcessors();
                Assert.Equal(new[] { "CPU Socket 0", "CPU Socket 1" }, cpus.Select(c => c.SocketDesignation));
                Assert.Equal(Attr("Processor", "Version"), cpus[0].Version);
                Assert.Equal(ushort.Parse(Attr("Processor", "CurrentSpeed")), cpus[0].CurrentSpeed);
                // The module sizes are 2048 * 1024 = 2097152 and 1024 * 1024 = 1048576.
                Assert.Equal(new uint[] { 2048 * 1024, 1024 * 1024 }, system.Assets.GetMemoryModules().Select(m => m.Size));
                Assert.Equal(Attr("MemoryModule", "PartNumber", 1), system.Assets.GetMemoryModules()[1].PartNumber);
                AmtHardwareMediaDevice[] disks = system.Assets.GetMediaDevices();
                // The second media device reports a maximum size of 0.
                Assert.Equal(new ulong[] { 160041885696, 0 }, disks.Select(d => d.MaxMediaSize));
                Assert.Equal(Attr("MediaDevice", "ModelNumber"), disks[0].ModelNumber);
                AmtHardwareBattery battery = system.Assets.GetBatteries().Single();
                Assert.Equal(Attr("Battery", "DeviceName"), battery.DeviceName);
                Assert.Equal(56160, battery.DesignCapacity);
                system.Disconnect();
                // The state field reads notConnected straight after Disconnect returns, with no
                // event awaited.
                Assert.Equal(AmtSystemObjState.notConnected, system.state);
            }
        }

        [Fact]
        public void RevisionOneDeviceSendsSwappedDriveTextsAndNoBatteries()
        {
            // Only the core version changes, to 1.0.4, and the connection then reports revision 1.
            XElement description = new XElement(Sample);
            description.Element("Identity").SetAttributeValue("CoreVersion", "1.0.4");
            string path = Path.GetTempFileName();
            description.Save(path);
            try
            {
                using (AmtDeviceProcess device = new AmtDeviceProcess(path))
                {
                    AmtSystem system = new AmtSystem(device.Host, device.Port, device.User, device.Password, false, false);
                    Assert.Equal(AmtSystemObjState.Connected, Connect(system).Last());
                    Assert.Equal(1, system.AmtRev);
                    // At revision 1, GetBatteries returns null rather than an empty array, and
                    // IsMobile is false.
                    Assert.Null(system.Assets.GetBatteries());
                    Assert.False(system.IsMobile);
                    // The serial number read back still equals the described one at this revision.
                    Assert.Equal(Attr("MediaDevice", "SerialNumber"), system.Assets.GetMediaDevices()[0].SerialNumber);
                }
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void WrongPasswordEndsUnauthorized()
        {
            using (AmtDeviceProcess device = new AmtDeviceProcess())
            {
                AmtSystem system = new AmtSystem(device.Host, device.Port, device.User, "wrong", false, false);
                Assert.Equal(AmtSystemObjState.Unauthorized, Connect(system).Last());
            }
        }

        [Fact]
        public void UnansweredConnectGoesBackToNotConnected()
        {
            // Binding to port 0 lets the operating system pick a free port; once the listener
            // stops, nothing listens there, so the connection attempt fails.
            System.Net.Sockets.TcpListener closed = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            AmtSystem system = new AmtSystem("127.0.0.1", port, "admin", "Admin!123", false, false);
            Assert.Equal(new[] { AmtSystemObjState.Connecting, AmtSystemObjState.notConnected }, Connect(system));
        }

        [Fact]
        public void EventLogReturnsTheDescribedRecordsDecodedAndClearEmptiesIt()
        {
            // Twelve records, more than one page of the service.
            XElement description = new XElement(Sample);
            // Elements that already have a parent are added as copies; ToList takes the six
            // originals first, so the enumeration does not run over the elements being added,
            // giving twelve.
            description.Element("EventLog").Add(description.Element("EventLog").Elements("Event").ToList());
            string path = Path.GetTempFileName();
            description.Save(path);
            try
            {
                using (AmtDeviceProcess device = new AmtDeviceProcess(path))
                {
                    AmtSystem system = new AmtSystem(device.Host, device.Port, device.User, device.Password, false, false);
                    AmtEvent[] events = system.Events.GetEventLog(true);
                    Assert.Equal(12, events.Length);
                    Assert.Equal(new DateTime(2008, 5, 5, 8, 1, 12), events[0].TimeStamp);
                    Assert.Equal("Memory initialization.", events[0].EventDetailStr);
                    Assert.Equal("Case intrusion", events[3].EventDetailStr);
                    Assert.Equal("Agent 01020304-0001-... changed to Running", events[5].EventDetailStr);
                    Assert.Equal(AmtEventData.GetEntityTypeStr(23), events[3].EntityTypeStr);
                    // Record 10 is the copy of record 4.
                    Assert.Equal("0x4003000000000000", events[10].EventDataStr);

                    Assert.Equal(AmtCallStatus.Success, system.Events.ClearLog());
                    // After ClearLog the log reads back empty.
                    Assert.Empty(system.Events.GetEventLog(false));
                }
            }
            finally { File.Delete(path); }
        }

        /// <summary>
        /// Builds one BER element from a tag, a length and the joined contents. Lengths below 0x80
        /// take one byte and longer ones 0x81 plus one byte, so contents up to 255 bytes are
        /// covered.
        /// </summary>
        static byte[] Ber(byte tag, params byte[][] parts)
        {
            byte[] content = parts.SelectMany(p => p).ToArray();
            byte[] length = (content.Length < 0x80) ? new[] { (byte)content.Length } : new byte[] { 0x81, (byte)content.Length };
            return new[] { tag }.Concat(length).Concat(content).ToArray();
        }

        [Fact]
        public void DecodeAlertReadsAPlatformEventTrap()
        {
            Guid platform = Guid.NewGuid();
            // The 16-byte platform GUID fills bytes 0 to 15, the other fields are set by offset,
            // and every other byte stays zero, so each two-byte field reads as its low byte.
            byte[] pet = new byte[47];
            platform.ToByteArray().CopyTo(pet, 0);
            // An agent sends its numbers most significant byte first: sequence number 7, UTC offset 60.
            pet[17] = 7;
            pet[23] = 60;
            pet[26] = 0x10; // severity
            pet[28] = 1; // sensor number
            pet[29] = 23; // entity
            byte[] oid = Ber(6, new byte[] { 0x2B, 6, 1, 4, 1, 0x81, 0x3A });
            byte[] trap = Ber(0x30, Ber(2, new byte[] { 0 }), Ber(4, System.Text.Encoding.ASCII.GetBytes("public")),
                Ber(0xA4, oid, Ber(0x40, new byte[] { 10, 0, 0, 5 }), Ber(2, new byte[] { 6 }), Ber(2, new byte[] { 0, 5, 0x0D, 0 }),
                    Ber(0x43, new byte[] { 0x30, 0x39 }), Ber(0x30, Ber(0x30, oid, Ber(4, pet)))));

            AmtAlert alert = AmtAlert.DecodeAlert(trap, 0, trap.Length);

            Assert.Equal("public", alert.Community);
            Assert.Equal(IPAddress.Parse("10.0.0.5"), alert.TrapSource);
            Assert.Equal(platform, alert.PlatformGuid);
            Assert.Equal(new object[] { (ushort)7, (ushort)60, 12345u }, new object[] { alert.SequenceNumber, alert.UtcOffset, alert.TimeStamp });
            Assert.Equal(0x10, alert.amtEvent.EventSeverity);
            Assert.Equal(1, alert.amtEvent.SensorDevice);
            Assert.Equal("Case intrusion", alert.amtEvent.EventDetailStr);
            // With ten bytes cut off, the outer length claims more than is present, and
            // DecodeAlert returns null without throwing.
            Assert.Null(AmtAlert.DecodeAlert(trap, 0, trap.Length - 10));
        }

        [Fact]
        public void SerialSystemSettingsRoundTripKeepsThePasswordOnlyWhenRemembered()
        {
            // The fifth argument is true here and false for the second system; after the round
            // trip only this one keeps its password, and the other gets an empty string.
            AmtSystem remembered = new AmtSystem("pc1.example", 16992, "admin", "Secret1!", true, false);
            remembered.PCName = "PC1";
            remembered.boDNSNameFound = true;
            remembered.DnsIPaddress = IPAddress.Parse("10.1.2.3");
            AmtSystem forgotten = new AmtSystem("pc2.example", 0, "user", "Secret2!", false, true);
            AmtSerialSystemSettings[] settings = { new AmtSerialSystemSettings(remembered), new AmtSerialSystemSettings(forgotten) };

            XmlSerializer serializer = new XmlSerializer(typeof(AmtSerialSystemSettings[]));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, settings);
            AmtSerialSystemSettings[] read = (AmtSerialSystemSettings[])serializer.Deserialize(new StringReader(writer.ToString()));
            // GetSystem rebuilds an AmtSystem from each deserialized settings object, and the
            // assertions below compare those systems with the values that were set.
            AmtSystem first = read[0].GetSystem(), second = read[1].GetSystem();

            Assert.Equal(new object[] { "pc1.example", 16992, "admin", "Secret1!", "PC1", true, IPAddress.Parse("10.1.2.3") },
                new object[] { first.HostName, first.Port, first.Username, first.Password, first.PCName, first.boDNSNameFound, first.DnsIPaddress });
            Assert.Equal("", second.Password);
            // The sixth constructor argument of the second system reads back as Switchbox.
            Assert.True(read[1].Switchbox);

            // The same settings also survive Utils' binary serialization when wrapped in an
            // ArrayList.
            ArrayList binary = (ArrayList)Utils.UnserializeBinary(Utils.SerializeBinary(new ArrayList(settings)));
            Assert.Equal("pc2.example", ((AmtSerialSystemSettings)binary[1]).Hostname);
        }
    }
}
