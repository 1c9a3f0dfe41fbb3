/*
 * Decodes one fixed-layout binary processor record into typed fields. The constructor reads a
 * little-endian version, a 64-bit ID, two 16-bit speeds, five single-byte codes and three 65-byte
 * text fields at fixed offsets, and ToString prefixes the manufacturer text with a localised
 * resource string.
 */
using IAMTRemoteStack.Properties;
using System;
using System.Text;

namespace IAMTRemoteStack
{
    public class AmtHardwareProcessor
    {
        public static uint AssetType = 5;

        public enum AtmProcessorFamily
        {
            OTHER = 1,
            UNKNOWN = 2,
            I8086 = 3,
            I80286 = 4,
            INTEL_386 = 5,
            INTEL_486 = 6,
            I8087 = 7,
            I80287 = 8,
            I80387 = 9,
            I80487 = 10,
            PENTIUM = 11,
            PENTIUM_PRO = 12,
            PENTIUM_II = 13,
            PENTIUM_MMX_TECHNOLOGY = 14,
            CELERON = 15,
            PENTIUM_II_XEON = 16,
            PENTIUM_III = 17,
            ITANIUM = 130,
            PENTIUM_III_XEON = 176,
            PENTIUM_III_SPEEDSTEP_TECHNOLOGY = 177,
            PENTIUM_4 = 178,
            XEON = 179,
            XEON_MP = 181,
            ITANIUM_2 = 184,
        }

        /// <summary>
        /// Values 5 and 6 have no member; a record carrying them keeps the raw number after the
        /// cast.
        /// </summary>
        public enum AtmProcessorStatus
        {
            UNKNOWN = 0,
            ENABLED = 1,
            DISABLED_BY_USER = 2,
            DISABLED_BY_BIOS = 3,
            WAITING_TO_BE_ENABLED = 4,
            OTHER = 7,
        }

        public enum AtmProcessorType
        {
            OTHER = 1,
            UNKNOWN = 2,
            CENTRAL = 3,
            MATH = 4,
            DSP = 5,
            VIDEO = 6,
        }

        public enum AtmProcessorUpgrade
        {
            OTHER = 1,
            UNKNOWN = 2,
            DAUGHTER_BOARD = 3,
            ZIF_SOCKET = 4,
            REPLACEABLE_PIGGYBACK = 5,
            NONE = 6,
            LIF_SOCKET = 7,
            SLOT_1 = 8,
            SLOT_2 = 9,
            SOCKET_370 = 10,
            SLOT_M = 12,
            SOCKET_423 = 13,
            SOCKET_478 = 15
        }

        public uint StructureVersion;
        public UInt64 ID;
        public UInt16 MaxSocketSpeed;
        public UInt16 CurrentSpeed;
        public AtmProcessorStatus Status;
        public AtmProcessorType Type;
        public AtmProcessorFamily Family;
        public AtmProcessorUpgrade UpgradeInformation;
        public bool SocketPopulated;
        public string SocketDesignation;
        public string Manufacturer;
        public string Version;
        
        /// <summary>
        /// Data must hold at least 216 bytes: version at 0, ID at 4, speeds at 12 and 14, the five
        /// code bytes at 16 to 20, then strings at 21, 86 and 151, each 65 bytes long. Bytes 16 to
        /// 19 are cast to the enums without checks, so a code with no named member, such as family
        /// 18, keeps its numeric value.
        /// </summary>
        public AmtHardwareProcessor(byte[] data, int size)
        {
            this.StructureVersion = BitConverter.ToUInt32(data, 0);
            this.ID = BitConverter.ToUInt64(data, 4);
            this.MaxSocketSpeed = BitConverter.ToUInt16(data, 12);
            this.CurrentSpeed = BitConverter.ToUInt16(data, 14);
            this.Status = (AtmProcessorStatus)data[16];
            this.Type = (AtmProcessorType)data[17];
            this.Family = (AtmProcessorFamily)data[18];
            this.UpgradeInformation = (AtmProcessorUpgrade)data[19];
            // Any nonzero byte counts as populated, not only 1.
            this.SocketPopulated = (data[20] != 0);
            this.SocketDesignation = Utils.FilterStr(Encoding.Default.GetString(data, 21, 65));
            this.Manufacturer = Utils.FilterStr(Encoding.Default.GetString(data, 86, 65));
            this.Version = Utils.FilterStr(Encoding.Default.GetString(data, 151, 65));

        }

        public override string ToString()
        {
            // If Manufacturer is empty, only the resource prefix is returned.
            return Resources.HW_Processor_ToString + this.Manufacturer;
        }
    }
}
