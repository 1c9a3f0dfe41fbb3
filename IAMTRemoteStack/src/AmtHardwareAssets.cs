using System;
using System.Text;

namespace IAMTRemoteStack
{
    /// <summary>
    /// Fixed layout: a uint at 0 and 65-byte strings at 4, 69, 134, 199 and 264; data must hold at
    /// least 329 bytes.
    /// </summary>
    public class AmtHardwareModule
    {
        public uint StructureVersion;
        public string Manufacturer;
        public string Product;
        public string Version;
        public string SerialNumber;
        public string AssetTag;

        public AmtHardwareModule(byte[] data, int size)
        {
            StructureVersion = BitConverter.ToUInt32(data, 0);
            Manufacturer = Utils.FilterStr(Encoding.Default.GetString(data, 4, 65));
            Product = Utils.FilterStr(Encoding.Default.GetString(data, 69, 65));
            Version = Utils.FilterStr(Encoding.Default.GetString(data, 134, 65));
            SerialNumber = Utils.FilterStr(Encoding.Default.GetString(data, 199, 65));
            AssetTag = Utils.FilterStr(Encoding.Default.GetString(data, 264, 65));
        }

        public static uint AssetType = 0x07;
    }

    /// <summary>
    /// Fixed layout: a uint at 0, the 40-byte model and 20-byte serial number at 4 and 44, a
    /// ushort capability word at 64 and the size in bytes as a ulong at 68; data must hold at
    /// least 76 bytes. Revision 1 firmware sends the two texts as raw drive words, each pair of
    /// bytes swapped.
    /// </summary>
    public class AmtHardwareMediaDevice
    {
        public uint StructureVersion;
        public string ModelNumber;
        public string SerialNumber;
        public ushort Capabilities;
        public ulong MaxMediaSize;

        public AmtHardwareMediaDevice(byte[] data, int size, int amtRev)
        {
            StructureVersion = BitConverter.ToUInt32(data, 0);
            ModelNumber = Utils.FilterStr(DriveString(data, 4, 40, amtRev == 1));
            SerialNumber = Utils.FilterStr(DriveString(data, 44, 20, amtRev == 1));
            Capabilities = BitConverter.ToUInt16(data, 64);
            MaxMediaSize = BitConverter.ToUInt64(data, 68);
        }

        private static string DriveString(byte[] data, int offset, int length, bool swapped)
        {
            byte[] text = new byte[length];
            Array.Copy(data, offset, text, 0, length);
            if (swapped) for (int i = 0; i + 1 < length; i += 2) { byte b = text[i]; text[i] = text[i + 1]; text[i + 1] = b; }
            return Encoding.Default.GetString(text);
        }

        public static uint AssetType = 0x08;
    }

    /// <summary>
    /// Fixed layout: a uint at 0, 65-byte strings at 4, 69, 134, 199 and 264, the chemistry byte
    /// at 329, then the design capacity (mWh) and design voltage (mV) as ushorts at 330 and 332;
    /// data must hold at least 334 bytes.
    /// </summary>
    public class AmtHardwareBattery
    {
        public uint StructureVersion;
        public string Location;
        public string Manufacturer;
        public string ManufactureDate;
        public string SerialNumber;
        public string DeviceName;
        public byte Chemistry;
        public ushort DesignCapacity;
        public ushort DesignVoltage;

        public AmtHardwareBattery(byte[] data, int size)
        {
            StructureVersion = BitConverter.ToUInt32(data, 0);
            Location = Utils.FilterStr(Encoding.Default.GetString(data, 4, 65));
            Manufacturer = Utils.FilterStr(Encoding.Default.GetString(data, 69, 65));
            ManufactureDate = Utils.FilterStr(Encoding.Default.GetString(data, 134, 65));
            SerialNumber = Utils.FilterStr(Encoding.Default.GetString(data, 199, 65));
            DeviceName = Utils.FilterStr(Encoding.Default.GetString(data, 264, 65));
            Chemistry = data[329];
            DesignCapacity = BitConverter.ToUInt16(data, 330);
            DesignVoltage = BitConverter.ToUInt16(data, 332);
        }

        public static uint AssetType = 0x09;
    }

    /// <summary>
    /// States of a software agent watched by the firmware, as reported in agent events.
    /// </summary>
    public static class AmtWatchdog
    {
        private static string[] TransitionStates = new string[] { "Not Started", "Stopped", "Running", "Expired", "Suspended" };

        public static string TransitionStateToString(byte state)
        {
            if (state < TransitionStates.Length) return TransitionStates[state];
            return "Unknown (0x" + state.ToString("X2") + ")";
        }
    }
}
