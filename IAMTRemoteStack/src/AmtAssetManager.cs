/*
 * Fetches hardware asset records from an AMT system through a HardwareAssetService and turns each
 * record's raw bytes into a typed object. AmtAssetManager keeps one lazily filled cache per asset
 * type. Each getter returns its cache if it is set; otherwise it asks GetAssetOfType for the
 * records of that type, builds objects from AssetData and AssetSize, and stores them. ClearCache
 * empties every cache so the next getter call asks the service again, and FetchCache fills all
 * caches in one pass. The BIOS, computer system and base board parsers below read fixed byte
 * offsets: a 4-byte version at 0, then 65-byte text fields starting at offset 4.
 */
using System;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using System.Security.Cryptography;
using IAMTRemoteStack.Properties;

namespace IAMTRemoteStack
{
    public class AmtAssetManager
    {
        /// <summary>
        /// Source of raw asset records; Dispose sets it to null.
        /// </summary>
        private HardwareAssetService service;
        /// <summary>
        /// Only AmtRev is read from it, to gate battery queries and to pass to the media device
        /// parser.
        /// </summary>
        private AmtSystem system;

        // Cached data
        private AmtHardwareComputerSystem ComputerSystemCache;
        /// <summary>
        /// For the single-object caches, null means not yet fetched or the fetch found nothing, so
        /// a later call tries again. The array caches instead store an empty array when nothing
        /// came back, so an empty result is cached and not refetched.
        /// </summary>
        private AmtHardwareBaseBoard BaseBoardCache;
        private AmtHardwareBios BiosCache;
        private AmtHardwareMemoryModule[] MemoryModulesCache;
        private AmtHardwareModule[] HardwareModulesCache;
        private AmtHardwareMediaDevice[] MediaDevicesCache;
        private AmtHardwareProcessor[] ProcessorsCache;
        private AmtHardwareBattery[] BatteriesCache;

        public AmtAssetManager(AmtSystem system, HardwareAssetService service)
        {
            this.system = system;
            this.service = service;
        }

        /// <summary>
        /// With service null, a getter whose cache is empty calls GetAssetData on null.
        /// GetAssetOfType catches the resulting exception, so those getters then return null or an
        /// empty array.
        /// </summary>
        public void Dispose()
        {
            ClearCache();
            service = null;
        }

        public void ClearCache()
        {
            ComputerSystemCache = null;
            BaseBoardCache = null;
            BiosCache = null;
            MemoryModulesCache = null;
            HardwareModulesCache = null;
            MediaDevicesCache = null;
            ProcessorsCache = null;
            BatteriesCache = null;
        }

        /// <summary>
        /// Results are discarded; each call only fills its cache. On an AmtRev 1 system
        /// GetBatteries returns before caching, so BatteriesCache stays null.
        /// </summary>
        public void FetchCache()
        {
            GetComputerSystem();
            GetBaseBoard();
            GetBios();
            GetMemoryModules();
            GetHardwareModules();
            GetMediaDevices();
            GetProcessors();
            GetBatteries();
        }

        //
        // Fetch Assets
        //

        AssetDataType[] GetAssetOfType(uint AssetType)
        {
            // Algorithm is received but not used.
            uint Algorithm;
            AssetDataType[] response;
            // Any exception from the service becomes a null return, so callers cannot tell a
            // failed call from a type with no records.
            try { service.GetAssetData(AssetType, out Algorithm, out response); }
            catch (Exception) {
                return null;
            }
            return response;
        }

        public AmtHardwareComputerSystem GetComputerSystem()
        {
            if (ComputerSystemCache != null) return ComputerSystemCache;
            AssetDataType[] response = GetAssetOfType(AmtHardwareComputerSystem.AssetType);
            if ((response == null) || (response.Length == 0))
            {
                return null;
            }
            // Only the first record is parsed; any further records of this type are ignored.
            // AssetSize is a uint cast to int.
            ComputerSystemCache = new AmtHardwareComputerSystem(response[0].AssetData, (int)response[0].AssetSize);
            return ComputerSystemCache;
        }

        public AmtHardwareBaseBoard GetBaseBoard()
        {
            if (BaseBoardCache != null) return BaseBoardCache;
            AssetDataType[] response = GetAssetOfType(AmtHardwareBaseBoard.AssetType);
            if ((response == null) || (response.Length == 0))
            {
                return null;
            }
            BaseBoardCache = new AmtHardwareBaseBoard(response[0].AssetData, (int)response[0].AssetSize);
            return BaseBoardCache;
        }

        public AmtHardwareBios GetBios()
        {
            if (BiosCache != null) return BiosCache;
            AssetDataType[] response = GetAssetOfType(AmtHardwareBios.AssetType);
            if ((response == null) || (response.Length == 0))
            {
                return null;
            }
            BiosCache = new AmtHardwareBios(response[0].AssetData, (int)response[0].AssetSize);
            return BiosCache;
        }

        public AmtHardwareMemoryModule[] GetMemoryModules()
        {
            if (MemoryModulesCache != null) return MemoryModulesCache;
            AssetDataType[] response = GetAssetOfType(AmtHardwareMemoryModule.AssetType);
            if ((response == null) || (response.Length == 0))
            {
                // The empty array is cached, so a later call returns it without querying the
                // service again.
                MemoryModulesCache = new AmtHardwareMemoryModule[0];
                return MemoryModulesCache;
            }
            MemoryModulesCache = new AmtHardwareMemoryModule[response.Length];
            // No per-record catch here, so a parse exception propagates to the caller.
            for (int i = 0; i < response.Length; i++) { MemoryModulesCache[i] = new AmtHardwareMemoryModule(response[i].AssetData, (int)response[i].AssetSize); }
            return MemoryModulesCache;
        }

        public AmtHardwareModule[] GetHardwareModules()
        {
            if (HardwareModulesCache != null) return HardwareModulesCache;
            AssetDataType[] response = GetAssetOfType(AmtHardwareModule.AssetType);
            if ((response == null) || (response.Length == 0))
            {
                HardwareModulesCache = new AmtHardwareModule[0];
                return HardwareModulesCache;
            }
            // Each record is parsed in its own try block. A record that throws is logged and
            // skipped, so the result can be shorter than response; for example, 3 records with one
            // bad one yield 2 modules.
            ArrayList HardwareModulesCacheArray = new System.Collections.ArrayList();
            for (int i = 0; i < response.Length; i++) {
                try { HardwareModulesCacheArray.Add(new AmtHardwareModule(response[i].AssetData, (int)response[i].AssetSize)); }
                catch (Exception) { AmtDebugForm.LogExceptionMsg("Error Parsing AmtHardwareModule.", response[i].AssetData); }
            }
            HardwareModulesCache = (AmtHardwareModule[])HardwareModulesCacheArray.ToArray(typeof(AmtHardwareModule));
            return HardwareModulesCache;
        }

        public AmtHardwareMediaDevice[] GetMediaDevices()
        {
            if (MediaDevicesCache != null) return MediaDevicesCache;
            AssetDataType[] response = GetAssetOfType(AmtHardwareMediaDevice.AssetType);
            if ((response == null) || (response.Length == 0))
            {
                MediaDevicesCache = new AmtHardwareMediaDevice[0];
                return MediaDevicesCache;
            }
            MediaDevicesCache = new AmtHardwareMediaDevice[response.Length];
            ArrayList MediaDevicesCacheArray = new System.Collections.ArrayList();
            for (int i = 0; i < response.Length; i++) {
                // The AMT revision is handed to the parser along with the bytes.
                try { MediaDevicesCacheArray.Add(new AmtHardwareMediaDevice(response[i].AssetData, (int)response[i].AssetSize, system.AmtRev)); }
                catch (Exception) { AmtDebugForm.LogExceptionMsg("Error Parsing AmtHardwareMediaDevice.", response[i].AssetData); }
            }
            MediaDevicesCache = (AmtHardwareMediaDevice[])MediaDevicesCacheArray.ToArray(typeof(AmtHardwareMediaDevice));
            return MediaDevicesCache;
        }

        public AmtHardwareProcessor[] GetProcessors()
        {
            if (ProcessorsCache != null) return ProcessorsCache;
            AssetDataType[] response = GetAssetOfType(AmtHardwareProcessor.AssetType);
            if ((response == null) || (response.Length == 0))
            {
                ProcessorsCache = new AmtHardwareProcessor[0];
                return ProcessorsCache;
            }
            ProcessorsCache = new AmtHardwareProcessor[response.Length];
            for (int i = 0; i < response.Length; i++) { ProcessorsCache[i] = new AmtHardwareProcessor(response[i].AssetData, (int)response[i].AssetSize); }
            return ProcessorsCache;
        }

        public AmtHardwareBattery[] GetBatteries()
        {
            // This check runs before the cache check and returns null, not an empty array. Callers
            // must therefore handle both null and empty.
            if (system.AmtRev == 1) return null; // Battery info is not supported in AMT 1.x systems.
            if (BatteriesCache != null) return BatteriesCache;
            AssetDataType[] response = GetAssetOfType(AmtHardwareBattery.AssetType);
            if ((response == null) || (response.Length == 0))
            {
                BatteriesCache = new AmtHardwareBattery[0];
                return BatteriesCache;
            }
            BatteriesCache = new AmtHardwareBattery[response.Length];
            for (int i = 0; i < response.Length; i++) { BatteriesCache[i] = new AmtHardwareBattery(response[i].AssetData, (int)response[i].AssetSize); }
            return BatteriesCache;
        }
    }

    public class AmtHardwareBios
    {
        public uint StructureVersion;
        public string Vendor;
        public string Version;
        public string ReleaseDate;
        public uint Characteristics;

        /// <summary>
        /// Layout: version uint32 at 0, Vendor at 4–68, Version at 69–133, ReleaseDate at 134–198,
        /// Characteristics uint32 at 200–203, with byte 199 skipped. The data must be at least 204
        /// bytes long, or an exception is thrown.
        /// </summary>
        public AmtHardwareBios(byte[] data, int size)
        {
            // Parse Data.
            StructureVersion = BitConverter.ToUInt32(data, 0);
            // Encoding.Default uses the machine's default code page, so non-ASCII bytes may decode
            // differently on different hosts. FilterStr cleans the fixed-width field.
            Vendor = Utils.FilterStr(Encoding.Default.GetString(data, 4, 65));
            Version = Utils.FilterStr(Encoding.Default.GetString(data, 69, 65));
            ReleaseDate = Utils.FilterStr(Encoding.Default.GetString(data, 134, 65));
            Characteristics = BitConverter.ToUInt32(data, 200);
        }

        public override String ToString()
        {
            // The display text is a localized prefix followed by the vendor name.
            return Resources.HW_BIOS_ToString + Vendor;
        }

        /// <summary>
        /// GetAssetOfType passes this code to the service to request BIOS records.
        /// </summary>
        public static uint AssetType = 0x02;
    }

    public class AmtHardwareComputerSystem
    {
        public uint StructureVersion;
        public string Manufacturer;
        public string Product;
        public string Version;
        public string SerialNumber;
        public Guid UUID;

        /// <summary>
        /// Layout: version at 0, then four 65-byte text fields at 4, 69, 134 and 199, ending at
        /// 263. The 16 UUID bytes follow at 264–279, so the data needs at least 280 bytes.
        /// </summary>
        public AmtHardwareComputerSystem(byte[] data, int size)
        {
            // Parse Data.
            StructureVersion = BitConverter.ToUInt32(data, 0);
            Manufacturer = Utils.FilterStr(Encoding.Default.GetString(data, 4, 65));
            Product = Utils.FilterStr(Encoding.Default.GetString(data, 69, 65));
            Version = Utils.FilterStr(Encoding.Default.GetString(data, 134, 65));
            SerialNumber = Utils.FilterStr(Encoding.Default.GetString(data, 199, 65));
            // Guid(byte[]) reads the first three GUID fields as little-endian, so the printed form
            // differs from a plain hex dump of these bytes.
            byte[] UUIDBuf = new byte[16];
            for (int i = 0; i < 16; i++)
            {
                UUIDBuf[i] = data[264 + i];
                UUID = new Guid(UUIDBuf);
            }
        }

        public override String ToString()
        {
            // A blank manufacturer gets a separate resource string rather than a prefix followed
            // by an empty name.
            if (Manufacturer.Length == 0) { return Resources.HW_CS_ToString_0; }
            return Resources.HW_CS_ToString_1 + Manufacturer;
        }

        /// <summary>
        /// Type code requested from the service for computer system records.
        /// </summary>
        public static uint AssetType = 0x03;
    }

    public class AmtHardwareBaseBoard
    {
        public uint StructureVersion;
        public string Manufacturer;
        public string Product;
        public string Version;
        public string SerialNumber;
        public string AssetTag;
        public bool Replaceable;

        /// <summary>
        /// Shares its first 264 bytes of layout with the computer system record. After the serial
        /// number, AssetTag sits at 264–328 and the Replaceable flag at 329, so the data needs at
        /// least 330 bytes.
        /// </summary>
        public AmtHardwareBaseBoard(byte[] data, int size)
        {
            // Parse Data.
            StructureVersion = BitConverter.ToUInt32(data, 0);
            Manufacturer = Utils.FilterStr(Encoding.Default.GetString(data, 4, 65));
            Product = Utils.FilterStr(Encoding.Default.GetString(data, 69, 65));
            Version = Utils.FilterStr(Encoding.Default.GetString(data, 134, 65));
            SerialNumber = Utils.FilterStr(Encoding.Default.GetString(data, 199, 65));
            AssetTag = Utils.FilterStr(Encoding.Default.GetString(data, 264, 65));
            // Any nonzero byte counts as true, not just 1.
            Replaceable = (data[329]==0)?false:true;
        }

        public override String ToString()
        {
            return Resources.HW_BB_ToString + Manufacturer;
        }

        /// <summary>
        /// Type code requested from the service for base board records.
        /// </summary>
        public static uint AssetType = 0x04;
    }
}
