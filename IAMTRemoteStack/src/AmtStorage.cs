/*
 * Maps the storage SOAP proxy's records for enterprises, allocations, registered applications and
 * blocks to small wrapper objects. Blocks keep the manager's proxy and act on the device
 * themselves. Enterprises and applications are handed back to the manager, which sends their
 * device handles. Wrappers are snapshots: a name or size read from the device is not refreshed
 * after the wrapper is built.
 */
using System;

namespace IAMTRemoteStack
{
    /// <summary>
    /// Non-volatile storage of a system. Lists come back empty, and adding or allocating gives
    /// null, when the device refuses the call.
    /// </summary>
    public class AmtStorage
    {
        StorageService service;

        public AmtStorage(AmtSystem system)
        {
            service = new StorageService();
            system.InitService(service);
        }

        public GlobalStorageAttributesType GetStorageAttributes()
        {
            GlobalStorageAttributesType attributes;
            service.GetStorageAttributes(out attributes);
            return attributes;
        }

        public AmtEnterprise[] GetEnterpriseEntries()
        {
            StorageEnterpriseType[] entries;
            service.GetEnterprises(out entries);
            // Array.ConvertAll keeps order and length, so three device entries give three
            // AmtEnterprise objects; a null list gives an empty array.
            return Array.ConvertAll(entries ?? new StorageEnterpriseType[0], e => new AmtEnterprise(e.Handle, e.Name));
        }

        public AmtEnterprise AddEnterpriseEntry(string name)
        {
            uint handle;
            // The handle assigned by the device is kept so RemoveEnterpriseEntry can send it back.
            // On a nonzero status no object is built.
            return service.AddEnterprise(name, out handle) == 0 ? new AmtEnterprise(handle, name) : null;
        }

        public AmtCallStatus RemoveEnterpriseEntry(AmtEnterprise enterprise)
        {
            return (AmtCallStatus)service.RemoveEnterprise(enterprise.Handle);
        }

        public AmtStorageAlloc[] GetStorageAllocations()
        {
            StorageAllocationType[] entries;
            service.GetAllocations(out entries);
            // Only the vendor and application names are carried over from each allocation.
            return Array.ConvertAll(entries ?? new StorageAllocationType[0], a => new AmtStorageAlloc(a.VendorName, a.ApplicationName));
        }

        public AmtStorageAlloc AddStorageFpaclEntry(string vendor, string application, uint size)
        {
            // The size is sent to the device but not kept in the returned object.
            return service.AddAllocation(vendor, application, size) == 0 ? new AmtStorageAlloc(vendor, application) : null;
        }

        public AmtApplication[] GetRegisteredApplications()
        {
            StorageApplicationType[] entries;
            service.GetApplications(out entries);
            return Array.ConvertAll(entries ?? new StorageApplicationType[0], a => new AmtApplication(a));
        }

        public AmtApplication LocateApplication(string enterprise, string vendor, string application)
        {
            // Fetches the full application list on every call and compares all three names
            // exactly. Array.Find gives the first match, or null when nothing matches.
            return Array.Find(GetRegisteredApplications(), a => a.Entry.EnterpriseName == enterprise && a.Entry.VendorName == vendor && a.Entry.ApplicationName == application);
        }

        public AmtCallStatus RemoveApplication(AmtApplication app)
        {
            return (AmtCallStatus)service.RemoveApplication(app.Entry.Handle);
        }

        public AmtStorageBlock[] GetStorageBlocks(AmtApplication app)
        {
            StorageBlockType[] entries;
            service.GetBlocks(app.Entry.Handle, out entries);
            // Each block gets this manager's proxy, so its read, write and remove calls go to the
            // same system.
            return Array.ConvertAll(entries ?? new StorageBlockType[0], b => new AmtStorageBlock(service, b));
        }

        /// <summary>
        /// Registers the application with its first block; the device rounds the size up to whole
        /// 4096-byte units.
        /// </summary>
        public AmtStorageBlock AllocateBlock(string enterprise, string vendor, string application, string blockName, uint size)
        {
            StorageBlockType block;
            // Any nonzero status gives null, and the out block is not wrapped.
            if (service.AllocateBlock(enterprise, vendor, application, blockName, size, out block) != 0)
                return null;
            return new AmtStorageBlock(service, block);
        }

        public AmtStorageBlock AllocateBlock(AmtApplication app, string blockName, uint size)
        {
            // Passes the enterprise, vendor and application names stored in the entry to the
            // overload above.
            return AllocateBlock(app.Entry.EnterpriseName, app.Entry.VendorName, app.Entry.ApplicationName, blockName, size);
        }
    }

    public class AmtApplication
    {
        /// <summary>
        /// The proxy's record as read from the device. The manager uses its handle and its three
        /// names.
        /// </summary>
        internal readonly StorageApplicationType Entry;

        internal AmtApplication(StorageApplicationType entry)
        {
            Entry = entry;
        }
    }

    public class AmtEnterprise
    {
        /// <summary>
        /// The device handle sent back by RemoveEnterpriseEntry. It is internal, so callers outside
        /// the assembly see only the name.
        /// </summary>
        internal readonly uint Handle;
        readonly string name;

        internal AmtEnterprise(uint handle, string name)
        {
            Handle = handle;
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }

    public class AmtStorageAlloc
    {
        readonly string vendor;
        readonly string application;

        internal AmtStorageAlloc(string vendor, string application)
        {
            this.vendor = vendor;
            this.application = application;
        }

        public string SnrpEntryVendorName
        {
            get { return vendor; }
        }

        public string SnrpEntryApplicationName
        {
            get { return application; }
        }
    }

    public class AmtStorageBlock
    {
        readonly StorageService service;
        /// <summary>
        /// The name, size and handle come from this record as it was when the block was listed or
        /// allocated. Writes do not update it.
        /// </summary>
        readonly StorageBlockType entry;

        internal AmtStorageBlock(StorageService service, StorageBlockType entry)
        {
            this.service = service;
            this.entry = entry;
        }

        public string Name
        {
            get { return entry.Name; }
        }

        public uint Size
        {
            get { return entry.Size; }
        }

        /// <summary>
        /// The whole block, or null when the device refuses the read.
        /// </summary>
        public byte[] ReadBlock()
        {
            byte[] data;
            return service.ReadBlock(entry.Handle, out data) == 0 ? data : null;
        }

        /// <summary>
        /// Writes the data at the start of the block.
        /// </summary>
        public bool WriteBlock(byte[] data)
        {
            // True only for status 0; the status code itself is dropped.
            return service.WriteBlock(entry.Handle, data) == 0;
        }

        public AmtCallStatus Remove()
        {
            // After removal this object still holds the old handle.
            return (AmtCallStatus)service.RemoveBlock(entry.Handle);
        }
    }
}
