/*
 * Turns one fixed-layout binary memory-module record into typed fields and display strings. The
 * constructor reads little-endian integers and four 65-byte text fields at fixed offsets, converts
 * the size to kilobytes and builds a comma-separated list of type-detail flag names. SizeLStr,
 * SizeSStr and ToString only read those fields and format them with localised resource strings.
 */
using IAMTRemoteStack.Properties;
using System;
using System.Text;

namespace IAMTRemoteStack
{
    public class AmtHardwareMemoryModule
    {
        public static uint AssetType = 6;

        public enum AtmMemoryFormFactor
        {
            OTHER = 1,
            UNKNOWN = 2,
            SIMM = 3,
            SIP = 4,
            CHIP = 5,
            DIP = 6,
            ZIP = 7,
            PROPRIETARY = 8,
            DIMM = 9,
            TSOP = 10,
            ROW_OF_CHIPS = 11,
            RIMM = 12,
            SODIMM = 13,
            SRIMM = 14,
        }

        public enum AtmMemoryType
        {
            OTHER = 1,
            UNKNOWN = 2,
            DRAM = 3,
            EDRAM = 4,
            VRAM = 5,
            SRAM = 6,
            RAM = 7,
            ROM = 8,
            FLASH = 9,
            EEPROM = 10,
            FEPROM = 11,
            EPROM = 12,
            CDRAM = 13,
            ThreeDRAM = 14,
            SDRAM = 15,
            SGRAM = 16,
            RDRAM = 17,
            DDR = 18,
            DDR2 = 19
        }

        /// <summary>
        /// Each member is one bit of TypeDetail and serves only to name the set bits. Bit 1 and the
        /// bits above 4096 have no member, so the enum's ToString renders them as their decimal
        /// value.
        /// </summary>
        private enum MemoryTypeDetail
        {
            Other = 2,
            Unknown = 4,
            FastPaged = 8,
            StaticColumn = 16,
            PseudoStatic = 32,
            RAMBUS = 64,
            Synchronous = 128,
            CMOS = 256,
            EDO = 512,
            WindowDRAM = 1024,
            CacheDRAM = 2048,
            NonVolatile = 4096,
        }

        public uint StructureVersion;
        ushort ReportedSize;
        /// <summary>
        /// Always in kilobytes once the constructor has run, whatever unit ReportedSize used.
        /// </summary>
        public uint Size;
        public AtmMemoryFormFactor FormFactor;
        public AtmMemoryType Type;
        public UInt16 TypeDetail;
        public string TypeDetailStr;
        public UInt16 Speed;
        public string Manufacturer;
        public string SerialNumber;
        public string AssetTag;
        public string PartNumber;

        /// <summary>
        /// Data must hold at least 272 bytes, since the last string ends at offset 271; a shorter
        /// array makes BitConverter or GetString throw. Bytes 6 and 7 are cast without range
        /// checks, so unknown codes keep their number.
        /// </summary>
        public AmtHardwareMemoryModule(byte[] data, int size)
        {
            this.StructureVersion = BitConverter.ToUInt32(data, 0);
            this.ReportedSize = BitConverter.ToUInt16(data, 4);
            this.FormFactor = (AtmMemoryFormFactor)data[6];
            this.Type = (AtmMemoryType)data[7];
            this.TypeDetail = BitConverter.ToUInt16(data, 8);
            this.Speed = BitConverter.ToUInt16(data, 10);
            
            this.Manufacturer = Utils.FilterStr(Encoding.Default.GetString(data, 12, 65));
            this.SerialNumber = Utils.FilterStr(Encoding.Default.GetString(data, 77, 65));
            this.AssetTag = Utils.FilterStr(Encoding.Default.GetString(data, 142, 65));
            this.PartNumber = Utils.FilterStr(Encoding.Default.GetString(data, 207, 65));

            // Bit 15 selects the unit and the low 15 bits hold the amount: 0x0800 has it clear,
            // meaning 2048 MB, so Size becomes 2097152 KB; 0x8200 has it set and gives 512 KB.
            if ((this.ReportedSize & 32768) != 0)
            {
                // The memory size is reported in KBs.
                this.Size = (UInt32)((this.ReportedSize & 32767) );
            }
            else
            {
                // The memory size is reported in MBs. We will convert to KBs by multiplying by 1024.
                this.Size = (UInt32)((this.ReportedSize & 32767)*1024);
            }
            this.TypeDetailStr = "";
            // Tests all 16 bit positions in ascending order and appends each set bit's name, so
            // 0x0280 yields "Synchronous, EDO".
            for (int x = 1; x <= 32768; x *= 2)
            {
                if ((this.TypeDetail & x) != 0)
                {
                    // Found possible type
                    MemoryTypeDetail td = (MemoryTypeDetail)x;
                    if (this.TypeDetailStr.Length != 0) this.TypeDetailStr += ", ";
                    this.TypeDetailStr += td.ToString();
                }
            }
        }

        /// <summary>
        /// Divides the kilobyte count by 1024 until it is below 2048, so values up to 2047 stay in
        /// the smaller unit: 2097152 KB gives 2048 MB, which is not below 2048, then 2 GB. Zero
        /// returns the dedicated none string.
        /// </summary>
        public string SizeLStr
        {
            get
            {

                uint val = this.Size;
                if (val == 0) return Resources.HW_Memory_LString_NONE;
                if (val < 2048) return "" + val + Resources.HW_Memory_LString_KB;
                val /= 1024;
                if (val < 2048) return "" + val + Resources.HW_Memory_LString_MB;
                val /= 1024;
                if (val < 2048) return "" + val + Resources.HW_Memory_LString_GB;
                val /= 1024;
                return "" + val + Resources.HW_Memory_LString_TB;
            }
        }

        /// <summary>
        /// Same unit stepping as SizeLStr but with the short resource suffixes; ToString uses this
        /// form.
        /// </summary>
        public string SizeSStr
        {
            get
            {

                uint val = this.Size;
                if (val == 0) return Resources.HW_Memory_SString_NONE;
                if (val < 2048) return "" + val + Resources.HW_Memory_SString_KB;
                val /= 1024;
                if (val < 2048) return "" + val + Resources.HW_Memory_SString_MB;
                val /= 1024;
                if (val < 2048) return "" + val + Resources.HW_Memory_SString_GB;
                val /= 1024;
                return "" + val + Resources.HW_Memory_SString_TB;
            }
        }

        public override string ToString()
        {
            // A zero size returns a fixed resource text instead of size and type.
            if (this.Size == 0) return Resources.HW_Memory_ToString_0;
            return Resources.HW_Memory_ToString_1 + this.SizeSStr + " "+this.Type.ToString();
        }
    }
}
