// Stand-in for the managed device: identity, hardware assets and event log services.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace AmtDevice
{
    public partial class SoapServer
    {
        const uint InvalidParameter = 3;
        const int EventLogPage = 10;

        void RegisterCoreServices()
        {
            Register("GeneralInfoService", "GetCoreVersion", (r, m) => new[] { Status(r, 0), Out(r, "Version", m.CoreVersion) });
            Register("SecurityAdministrationService", "GetCoreVersion", (r, m) => new[] { Status(r, 0), Out(r, "Version", m.CoreVersion) });
            Register("GeneralInfoService", "GetCodeVersions", (r, m) => new[] { Status(r, 0), Out(r, "BiosVersion", (string)m.Identity.Attribute("BiosVersion")) }
                .Concat(m.Identity.Elements("FirmwareVersion").Select(v => FromAttributes(r, "Versions", v))));
            Register("GeneralInfoService", "GetHostName", (r, m) => new[] { Status(r, 0), Out(r, "HostName", m.HostName) });
            Register("GeneralInfoService", "GetNetworkState", (r, m) => new[] { Status(r, 0), Out(r, "IsEnabled", Flag(m, "NetworkInterfaceEnabled")) });
            Register("GeneralInfoService", "GetPasswordModel", (r, m) => new[] { Status(r, 0), Out(r, "PasswordModel", (string)m.Identity.Attribute("PasswordModel")) });
            Register("GeneralInfoService", "GetProvisioningMode", (r, m) => new[] { Status(r, 0), Out(r, "ProvisioningMode", (string)m.Identity.Attribute("ProvisioningMode")) });
            Register("GeneralInfoService", "GetProvisioningState", (r, m) => new[] { Status(r, 0), Out(r, "ProvisioningState", (string)m.Identity.Attribute("ProvisioningState")) });
            Register("GeneralInfoService", "GetSecurityParameters", (r, m) => new[] { Status(r, 0),
                Out(r, "EnterpriseMode", Flag(m, "EnterpriseMode")), Out(r, "TlsEnabled", Flag(m, "TlsEnabled")), Out(r, "HwCryptoEnabled", Flag(m, "HwCryptoEnabled")),
                Out(r, "ProvisioningState", (string)m.Identity.Attribute("ProvisioningState")), Out(r, "NetworkInterfaceEnabled", Flag(m, "NetworkInterfaceEnabled")),
                Out(r, "SOLEnabled", Flag(m, "SOLEnabled")), Out(r, "IDEREnabled", Flag(m, "IDEREnabled")), Out(r, "FWUpdateEnabled", Flag(m, "FWUpdateEnabled")),
                Out(r, "LinkIsUp", Flag(m, "LinkIsUp")) });
            Register("GeneralInfoService", "GetIderSessionLog", (r, m) => new[] { Status(r, 0) }
                .Concat(m.Description.Elements("IderSessionLog").Elements().Select(e => FromAttributes(r, "LogData", e))));

            Register("HardwareAssetService", "GetAssetData", delegate(XElement r, DeviceModel m)
            {
                uint type = uint.Parse(Arg(r, "AssetType"));
                List<byte[]> assets = (type == 9 && m.AmtRev == 1) ? null : m.GetAssets(type);
                if (assets == null) return new[] { Status(r, InvalidParameter), Out(r, "Algorithm", 0) };
                return new[] { Status(r, 0), Out(r, "Algorithm", 0) }.Concat(assets.Select(a =>
                    new XElement(r.Name.Namespace + "Asset", Out(r, "AssetSize", a.Length), Out(r, "AssetData", a))));
            });

            Register("EventManagerService", "GetEventLogRecords", delegate(XElement r, DeviceModel m)
            {
                int start = int.Parse(Arg(r, "StartIndex"));
                if (start < 0) return new[] { Status(r, InvalidParameter) };
                List<XElement> page = m.EventLog.Skip(start).Take(EventLogPage).ToList();
                return new[] { Status(r, 0), Out(r, "RemainingEntries", Math.Max(0, m.EventLog.Count - start - page.Count)) }
                    .Concat(page.Select(e => FromAttributes(r, "EventRecord", e)));
            });
            Register("EventManagerService", "FreezeEventLog", delegate(XElement r, DeviceModel m)
            {
                m.EventLogFrozen = bool.Parse(Arg(r, "NewState"));
                return new[] { Status(r, 0) };
            });
            Register("EventManagerService", "ClearEventLog", delegate(XElement r, DeviceModel m)
            {
                m.EventLog.Clear();
                return new[] { Status(r, 0) };
            });
        }

        static bool Flag(DeviceModel model, string name)
        {
            return (bool?)model.Identity.Attribute(name) ?? false;
        }
    }
}
