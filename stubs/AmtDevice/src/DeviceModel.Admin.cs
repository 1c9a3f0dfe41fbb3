// Stand-in for the managed device: network settings, user accounts, system defense filters and
// policies, non-volatile storage, power state and the last remote control command.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace AmtDevice
{
    public partial class DeviceModel
    {
        /// <summary>Applied network settings, as the description's Network element (addresses dotted).</summary>
        public XElement Network;
        /// <summary>Settings set but not yet committed, or null.</summary>
        public XElement PendingNetwork;

        /// <summary>Accounts besides the administrator: Account elements with Username, Password, AccessPermission, Realms.</summary>
        public List<XElement> Accounts;

        public uint NextHandle = 1;
        public Dictionary<uint, XElement> Filters = new Dictionary<uint, XElement>();
        public Dictionary<uint, XElement> Policies = new Dictionary<uint, XElement>();
        /// <summary>Handle of the policy enabled on the wired interface, 0 for none.</summary>
        public uint EnabledPolicy;

        /// <summary>Storage capacity in bytes; blocks are allocated in 4096-byte units.</summary>
        public uint StorageCapacity;
        public List<XElement> Enterprises = new List<XElement>();
        public List<XElement> Allocations = new List<XElement>();
        public List<XElement> Applications = new List<XElement>();
        /// <summary>Block elements (Handle, ApplicationHandle, Name, Size) and their bytes.</summary>
        public List<XElement> Blocks = new List<XElement>();
        public Dictionary<uint, byte[]> BlockData = new Dictionary<uint, byte[]>();

        /// <summary>Index in the 17-entry system power state table (0 on, 5 soft off).</summary>
        public byte PowerState;
        public ushort BootSpecialCommand, BootSpecialParameter, BootOptions;
        /// <summary>Raised with the command (0x10 reset, 0x11 power up, 0x12 power down, 0x13 power cycle) after it is applied.</summary>
        public event Action<byte> PowerCommandApplied;

        partial void OnLoaded()
        {
            Network = new XElement(Description.Element("Network") ?? new XElement("Network"));
            Accounts = Description.Elements("Accounts").Elements("Account").Select(a => new XElement(a)).ToList();
            StorageCapacity = (uint?)Description.Elements("Storage").Attributes("Capacity").FirstOrDefault() ?? 0;
            PowerState = (byte?)(uint?)Description.Elements("Power").Attributes("State").FirstOrDefault() ?? 0;
        }

        partial void CheckAccountCredentials(string user, string password, ref bool ok)
        {
            ok = Accounts.Any(a => (string)a.Attribute("Username") == user && (string)a.Attribute("Password") == password
                && (uint)a.Attribute("AccessPermission") != 0);
        }

        public XElement FindAccount(string user)
        {
            return Accounts.FirstOrDefault(a => (string)a.Attribute("Username") == user);
        }

        public uint AllocatedStorage
        {
            get { return (uint)Blocks.Sum(b => (long)(uint)b.Attribute("Size")); }
        }

        /// <summary>
        /// Applies a power command and logs the new ACPI state; a start also logs the boot
        /// progress (system setup when the special command asks for it).
        /// </summary>
        public void ApplyPowerCommand(byte command, ushort special, ushort parameter, ushort options)
        {
            PowerState = (byte)(command == 0x12 ? 5 : 0);
            BootSpecialCommand = special;
            BootSpecialParameter = parameter;
            BootOptions = options;
            AddEvent(0x22, 13, PowerState, 1, 34);
            if (PowerState == 0)
                AddEvent(15, 13, 2, 1, 34, new byte[] { 0x40, (byte)(special == 193 && (parameter & 8) != 0 ? 0x05 : 0x13) });
            if (PowerCommandApplied != null)
                PowerCommandApplied(command);
        }

        /// <summary>Dotted address to the number whose most significant byte is the first part.</summary>
        public static uint IpToUint(string dotted)
        {
            byte[] b = IPAddress.Parse(dotted ?? "0.0.0.0").GetAddressBytes();
            return (uint)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]);
        }

        public static string UintToIp(uint value)
        {
            return new IPAddress(new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value }).ToString();
        }
    }
}
