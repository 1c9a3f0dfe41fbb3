// Stand-in for the managed device: network, account, system defense, storage and remote control
// services over the model of DeviceModel.Admin.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace AmtDevice
{
    public partial class SoapServer
    {
        const uint NotPermitted = 4, InvalidHandle = 5, MaxLimitReached = 6, NotFound = 7;
        static readonly string[] IpFields = { "LocalAddress", "SubnetMask", "DefaultGatewayAddress", "PrimaryDnsAddress", "SecondaryDnsAddress" };

        static IEnumerable<XElement> Done(XElement request, uint status)
        {
            return new[] { Status(request, status) };
        }

        static XElement Param(XElement request, string name)
        {
            return request.Element(request.Name.Namespace + name);
        }

        static uint UArg(XElement request, string name)
        {
            return uint.Parse(Arg(request, name));
        }

        #region network
        partial void RegisterNetworkService()
        {
            const string S = "NetworkAdministrationService";
            Register(S, "GetDomainName", (r, m) => new[] { Status(r, 0), Out(r, "DomainName", (string)m.Network.Attribute("DomainName")) });
            Register(S, "GetTcpIpParameters", (r, m) => new[] { Status(r, 0), Out(r, "DhcpMode", Mode(m.Network)),
                Addresses(r, "StaticIPv4Parameters", m.Network, Out(r, "DomainName", (string)m.Network.Attribute("DomainName"))) });
            Register(S, "SetTcpIpParameters", (r, m) => Done(r, SetNetwork(m, Arg(r, "DhcpMode"), Param(r, "StaticIPv4Parameters"), null)));
            Register(S, "GetInterfaceSettings", (r, m) => UArg(r, "InterfaceHandle") != 0 ? Done(r, InvalidHandle) : new[] { Status(r, 0),
                new XElement(r.Name.Namespace + "InterfaceDescriptor", Out(r, "InterfaceMode", Mode(m.Network)),
                    Out(r, "LinkPolicy", (string)m.Network.Attribute("LinkPolicy") ?? "0"), Out(r, "DhcpEnabled", Mode(m.Network) == "DHCP"),
                    Addresses(r, "IPv4Parameters", m.Network)) });
            Register(S, "SetInterfaceSettings", delegate(XElement r, DeviceModel m)
            {
                if (UArg(r, "InterfaceHandle") != 0) return Done(r, InvalidHandle);
                XElement d = Param(r, "InterfaceDescriptor");
                return Done(r, SetNetwork(m, (string)d.Element(r.Name.Namespace + "InterfaceMode"), d.Element(r.Name.Namespace + "IPv4Parameters"),
                    (string)d.Element(r.Name.Namespace + "LinkPolicy")));
            });
        }

        static string Mode(XElement network)
        {
            return (bool?)network.Attribute("DhcpEnabled") == true ? "DHCP" : "Static";
        }

        static XElement Addresses(XElement request, string name, XElement network, params XElement[] more)
        {
            return new XElement(request.Name.Namespace + name, IpFields.Select(f => Out(request, f, DeviceModel.IpToUint((string)network.Attribute(f)))), more);
        }

        /// <summary>
        /// Keeps the settings until a commit; static addresses need a local address and mask.
        /// </summary>
        static uint SetNetwork(DeviceModel m, string mode, XElement addresses, string linkPolicy)
        {
            XElement pending = new XElement(m.PendingNetwork ?? m.Network);
            pending.SetAttributeValue("DhcpEnabled", mode == "DHCP");
            if (linkPolicy != null) pending.SetAttributeValue("LinkPolicy", linkPolicy);
            if (mode != "DHCP")
            {
                if (addresses == null) return InvalidParameter;
                foreach (string f in IpFields)
                    pending.SetAttributeValue(f, DeviceModel.UintToIp((uint?)addresses.Element(addresses.Name.Namespace + f) ?? 0));
                if ((string)pending.Attribute("LocalAddress") == "0.0.0.0" || (string)pending.Attribute("SubnetMask") == "0.0.0.0") return InvalidParameter;
            }
            m.PendingNetwork = pending;
            return 0;
        }
        #endregion

        #region accounts
        partial void RegisterSecurityService()
        {
            const string S = "SecurityAdministrationService";
            Register(S, "GetUserAclEntries", (r, m) => new[] { Status(r, 0) }.Concat(m.Accounts.Select(a => new XElement(r.Name.Namespace + "Entry",
                Out(r, "Username", (string)a.Attribute("Username")), Out(r, "AccessPermission", (string)a.Attribute("AccessPermission")),
                ((string)a.Attribute("Realms") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(x => Out(r, "Realm", x))))));
            Register(S, "AddUserAclEntry", delegate(XElement r, DeviceModel m)
            {
                XElement e = Param(r, "Entry");
                string user = Field(e, "Username");
                if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(Field(e, "Password"))) return Done(r, InvalidParameter);
                if (user == m.AdminUser || m.FindAccount(user) != null) return Done(r, NotPermitted);
                XElement account = new XElement("Account", new XAttribute("Username", user));
                m.Accounts.Add(account);
                UpdateAccount(account, e);
                return Done(r, 0);
            });
            Register(S, "UpdateUserAclEntry", delegate(XElement r, DeviceModel m)
            {
                XElement e = Param(r, "Entry");
                XElement account = m.FindAccount(Field(e, "Username"));
                if (account == null) return Done(r, NotFound);
                UpdateAccount(account, e);
                return Done(r, 0);
            });
            Register(S, "RemoveUserAclEntry", (r, m) => Done(r, m.Accounts.Remove(m.FindAccount(Arg(r, "Username"))) ? 0 : NotFound));
            Register(S, "CommitChanges", delegate(XElement r, DeviceModel m)
            {
                if (m.PendingNetwork != null) m.Network = m.PendingNetwork;
                m.PendingNetwork = null;
                return Done(r, 0);
            });
        }

        static string Field(XElement element, string name)
        {
            return (string)element.Element(element.Name.Namespace + name);
        }

        /// <summary>A password left out keeps the old one.</summary>
        static void UpdateAccount(XElement account, XElement entry)
        {
            if (!string.IsNullOrEmpty(Field(entry, "Password"))) account.SetAttributeValue("Password", Field(entry, "Password"));
            account.SetAttributeValue("AccessPermission", Field(entry, "AccessPermission"));
            account.SetAttributeValue("Realms", string.Join(" ", entry.Elements(entry.Name.Namespace + "Realm").Select(x => x.Value)));
        }
        #endregion

        #region system defense
        partial void RegisterCircuitBreakerService()
        {
            const string S = "CircuitBreakerService";
            Register(S, "CreateFilter", (r, m) => Created(r, m, m.Filters, Param(r, "Filter"), "FilterCreationHandle"));
            Register(S, "GetFilters", (r, m) => new[] { Status(r, 0) }.Concat(m.Filters.Select(f => new XElement(r.Name.Namespace + "Filter",
                new XElement(f.Value), Out(r, "FilterCreationHandle", f.Key)))));
            Register(S, "GetFilter", delegate(XElement r, DeviceModel m)
            {
                XElement filter;
                if (!m.Filters.TryGetValue(UArg(r, "FilterCreationHandle"), out filter)) return Done(r, InvalidHandle);
                return new[] { Status(r, 0), new XElement(filter) };
            });
            Register(S, "RemoveFilter", (r, m) => Done(r, m.Filters.Remove(UArg(r, "FilterCreationHandle")) ? 0 : InvalidHandle));
            Register(S, "CreatePolicy", delegate(XElement r, DeviceModel m)
            {
                XElement policy = Param(r, "Policy");
                if (policy.Elements(r.Name.Namespace + "FilterCreationHandle").Any(h => !m.Filters.ContainsKey((uint)h)))
                    return new[] { Status(r, InvalidHandle), Out(r, "PolicyCreationHandle", uint.MaxValue) };
                return Created(r, m, m.Policies, policy, "PolicyCreationHandle");
            });
            Register(S, "GetPolicies", (r, m) => new[] { Status(r, 0) }.Concat(m.Policies.Select(p => new XElement(r.Name.Namespace + "Policy",
                new XElement(p.Value), Out(r, "PolicyCreationHandle", p.Key)))));
            Register(S, "RemovePolicy", delegate(XElement r, DeviceModel m)
            {
                uint handle = UArg(r, "PolicyCreationHandle");
                if (handle == m.EnabledPolicy) return Done(r, NotPermitted);
                return Done(r, m.Policies.Remove(handle) ? 0 : InvalidHandle);
            });
            Register(S, "EnablePolicy", delegate(XElement r, DeviceModel m)
            {
                uint handle = UArg(r, "PolicyCreationHandle");
                if (UArg(r, "HardwareInterface") != 0) return Done(r, InvalidParameter);
                if (!m.Policies.ContainsKey(handle)) return Done(r, InvalidHandle);
                m.EnabledPolicy = handle;
                return Done(r, 0);
            });
            Register(S, "DisablePolicy", delegate(XElement r, DeviceModel m)
            {
                if (UArg(r, "HardwareInterface") != 0) return Done(r, InvalidParameter);
                m.EnabledPolicy = 0;
                return Done(r, 0);
            });
            Register(S, "GetEnabledPolicy", (r, m) => UArg(r, "HardwareInterface") != 0 || m.EnabledPolicy == 0 ? Done(r, NotFound)
                : new[] { Status(r, 0), Out(r, "PolicyCreationHandle", m.EnabledPolicy) });
        }

        static IEnumerable<XElement> Created(XElement request, DeviceModel m, Dictionary<uint, XElement> store, XElement item, string handleName)
        {
            uint handle = m.NextHandle++;
            store[handle] = new XElement(item);
            return new[] { Status(request, 0), Out(request, handleName, handle) };
        }
        #endregion

        #region storage
        partial void RegisterStorageService()
        {
            const string S = "StorageService";
            Register(S, "GetStorageAttributes", (r, m) => new[] { Status(r, 0), new XElement(r.Name.Namespace + "Attributes",
                Out(r, "TotalStorage", m.StorageCapacity), Out(r, "TotalAllocatedStorage", m.AllocatedStorage)) });
            Register(S, "GetEnterprises", (r, m) => new[] { Status(r, 0) }.Concat(m.Enterprises.Select(e => FromAttributes(r, "Enterprise", e))));
            Register(S, "AddEnterprise", delegate(XElement r, DeviceModel m)
            {
                string name = Arg(r, "Name");
                if (string.IsNullOrEmpty(name) || m.Enterprises.Any(e => (string)e.Attribute("Name") == name)) return Done(r, InvalidParameter);
                uint handle = m.NextHandle++;
                m.Enterprises.Add(new XElement("Enterprise", new XAttribute("Handle", handle), new XAttribute("Name", name)));
                return new[] { Status(r, 0), Out(r, "Handle", handle) };
            });
            Register(S, "RemoveEnterprise", delegate(XElement r, DeviceModel m)
            {
                XElement enterprise = ByHandle(m.Enterprises, UArg(r, "Handle"));
                if (enterprise == null) return Done(r, InvalidHandle);
                if (m.Applications.Any(a => (string)a.Attribute("EnterpriseName") == (string)enterprise.Attribute("Name"))) return Done(r, NotPermitted);
                m.Enterprises.Remove(enterprise);
                return Done(r, 0);
            });
            Register(S, "GetAllocations", (r, m) => new[] { Status(r, 0) }.Concat(m.Allocations.Select(a => FromAttributes(r, "Allocation", a))));
            Register(S, "AddAllocation", delegate(XElement r, DeviceModel m)
            {
                if (FindAllocation(m, Arg(r, "VendorName"), Arg(r, "ApplicationName")) != null) return Done(r, InvalidParameter);
                m.Allocations.Add(new XElement("Allocation", new XAttribute("VendorName", Arg(r, "VendorName")),
                    new XAttribute("ApplicationName", Arg(r, "ApplicationName")), new XAttribute("MaxSize", UArg(r, "MaxSize"))));
                return Done(r, 0);
            });
            Register(S, "GetApplications", (r, m) => new[] { Status(r, 0) }.Concat(m.Applications.Select(a => FromAttributes(r, "Application", a))));
            Register(S, "RemoveApplication", delegate(XElement r, DeviceModel m)
            {
                XElement app = ByHandle(m.Applications, UArg(r, "Handle"));
                if (app == null) return Done(r, InvalidHandle);
                foreach (XElement block in AppBlocks(m, app).ToList()) RemoveBlock(m, block);
                m.Applications.Remove(app);
                return Done(r, 0);
            });
            Register(S, "GetBlocks", delegate(XElement r, DeviceModel m)
            {
                XElement app = ByHandle(m.Applications, UArg(r, "ApplicationHandle"));
                if (app == null) return Done(r, InvalidHandle);
                return new[] { Status(r, 0) }.Concat(AppBlocks(m, app).Select(b => BlockOut(r, "Block", b)));
            });
            Register(S, "AllocateBlock", AllocateBlock);
            Register(S, "RemoveBlock", delegate(XElement r, DeviceModel m)
            {
                XElement block = ByHandle(m.Blocks, UArg(r, "Handle"));
                if (block == null) return Done(r, InvalidHandle);
                RemoveBlock(m, block);
                return Done(r, 0);
            });
            Register(S, "ReadBlock", delegate(XElement r, DeviceModel m)
            {
                byte[] data;
                if (!m.BlockData.TryGetValue(UArg(r, "Handle"), out data)) return Done(r, InvalidHandle);
                return new[] { Status(r, 0), Out(r, "Data", data) };
            });
            Register(S, "WriteBlock", delegate(XElement r, DeviceModel m)
            {
                byte[] block, data = Convert.FromBase64String(Arg(r, "Data") ?? "");
                if (!m.BlockData.TryGetValue(UArg(r, "Handle"), out block)) return Done(r, InvalidHandle);
                if (data.Length > block.Length) return Done(r, InvalidParameter);
                Array.Copy(data, block, data.Length);
                return Done(r, 0);
            });
        }

        /// <summary>
        /// Needs the enterprise entry and the vendor's allocation entry; registers the application
        /// with its first block. The size is rounded up to 4096-byte units and must fit both the
        /// free storage and the allocation entry.
        /// </summary>
        static IEnumerable<XElement> AllocateBlock(XElement r, DeviceModel m)
        {
            string enterprise = Arg(r, "EnterpriseName"), vendor = Arg(r, "VendorName"), application = Arg(r, "ApplicationName");
            uint size = (uint)((UArg(r, "Size") + 4095L) / 4096 * 4096);
            if (size == 0) return Done(r, InvalidParameter);
            if (!m.Enterprises.Any(e => (string)e.Attribute("Name") == enterprise)) return Done(r, NotFound);
            XElement allocation = FindAllocation(m, vendor, application);
            if (allocation == null) return Done(r, NotPermitted);
            XElement app = m.Applications.FirstOrDefault(a => (string)a.Attribute("EnterpriseName") == enterprise
                && (string)a.Attribute("VendorName") == vendor && (string)a.Attribute("ApplicationName") == application);
            long used = (app == null) ? 0 : AppBlocks(m, app).Sum(b => (long)(uint)b.Attribute("Size"));
            if (m.AllocatedStorage + (long)size > m.StorageCapacity || used + size > (uint)allocation.Attribute("MaxSize")) return Done(r, MaxLimitReached);
            if (app == null)
            {
                app = new XElement("Application", new XAttribute("Handle", m.NextHandle++), new XAttribute("EnterpriseName", enterprise),
                    new XAttribute("VendorName", vendor), new XAttribute("ApplicationName", application));
                m.Applications.Add(app);
            }
            XElement block = new XElement("Block", new XAttribute("Handle", m.NextHandle++), new XAttribute("ApplicationHandle", (uint)app.Attribute("Handle")),
                new XAttribute("Name", Arg(r, "BlockName") ?? ""), new XAttribute("Size", size));
            m.Blocks.Add(block);
            m.BlockData[(uint)block.Attribute("Handle")] = new byte[size];
            return new[] { Status(r, 0), BlockOut(r, "Block", block) };
        }

        static XElement BlockOut(XElement request, string name, XElement block)
        {
            return new XElement(request.Name.Namespace + name, Out(request, "Handle", (string)block.Attribute("Handle")),
                Out(request, "Name", (string)block.Attribute("Name")), Out(request, "Size", (string)block.Attribute("Size")));
        }

        static XElement ByHandle(List<XElement> items, uint handle)
        {
            return items.FirstOrDefault(e => (uint)e.Attribute("Handle") == handle);
        }

        static XElement FindAllocation(DeviceModel m, string vendor, string application)
        {
            return m.Allocations.FirstOrDefault(a => (string)a.Attribute("VendorName") == vendor && (string)a.Attribute("ApplicationName") == application);
        }

        static IEnumerable<XElement> AppBlocks(DeviceModel m, XElement app)
        {
            return m.Blocks.Where(b => (uint)b.Attribute("ApplicationHandle") == (uint)app.Attribute("Handle"));
        }

        static void RemoveBlock(DeviceModel m, XElement block)
        {
            m.Blocks.Remove(block);
            m.BlockData.Remove((uint)block.Attribute("Handle"));
        }
        #endregion

        #region power
        partial void RegisterRemoteControlService()
        {
            const string S = "RemoteControlService";
            Register(S, "GetSystemPowerState", (r, m) => new[] { Status(r, 0), Out(r, "SystemPowerState", (uint)m.PowerState) });
            Register(S, "RemoteControl", delegate(XElement r, DeviceModel m)
            {
                uint command = UArg(r, "Command");
                if (UArg(r, "IanaOemNumber") != 343 || command < 0x10 || command > 0x13) return Done(r, InvalidParameter);
                m.ApplyPowerCommand((byte)command, (ushort)UArg(r, "SpecialCommand"), (ushort)UArg(r, "SpecialCommandParameter"), (ushort)UArg(r, "BootOptions"));
                return Done(r, 0);
            });
        }
        #endregion
    }
}
