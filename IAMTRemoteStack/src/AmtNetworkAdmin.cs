/*
 * Wraps one system's network administration SOAP proxy. The constructor points the proxy at the
 * system through InitService, then builds the wired interface object on that same proxy with
 * handle 0, so the domain, TCP/IP and interface calls all share one proxy instance. Status codes
 * from the proxy are cast to AmtCallStatus unchanged. DhcpMode and InterfaceModeType are converted
 * into each other by plain casts.
 */
using System;

namespace IAMTRemoteStack
{
    /// <summary>
    /// Network settings of a system. Changes take effect when SecurityAdmin.CommitChanges is called.
    /// </summary>
    public class AmtNetworkAdmin
    {
        /// <summary>
        /// Each member takes the value of the matching InterfaceModeType member, so the casts in
        /// GetTcpIpParameters and SetTcpIpParameters map DHCP to DHCP and Static to Static.
        /// </summary>
        public enum DhcpMode
        {
            DHCP = InterfaceModeType.DHCP,
            Static = InterfaceModeType.Static
        }

        NetworkAdministrationService service;
        AmtNetworkInterface wired;

        public AmtNetworkAdmin(AmtSystem system) : this(system, new NetworkAdministrationService())
        {
        }

        /// <summary>
        /// A proxy passed in here gets its URL, credentials, pre-authentication and timeout
        /// overwritten by InitService.
        /// </summary>
        public AmtNetworkAdmin(AmtSystem system, NetworkAdministrationService service)
        {
            this.service = service;
            system.InitService(service);
            // Handle 0 selects the wired interface. Every call on it goes through this manager's
            // proxy.
            wired = new AmtNetworkInterface(service, 0);
        }

        public AmtNetworkInterface Wired
        {
            get { return wired; }
        }

        public string GetDomainName()
        {
            string name;
            service.GetDomainName(out name);
            return name;
        }

        public AmtCallStatus GetTcpIpParameters(out DhcpMode mode, out StaticIPv4ParametersType parameters)
        {
            InterfaceModeType m;
            // The out mode arrives as InterfaceModeType and is cast to DhcpMode below, whatever
            // the status.
            AmtCallStatus status = (AmtCallStatus)service.GetTcpIpParameters(out m, out parameters);
            mode = (DhcpMode)m;
            return status;
        }

        public AmtCallStatus SetTcpIpParameters(DhcpMode mode, StaticIPv4ParametersType parameters)
        {
            return (AmtCallStatus)service.SetTcpIpParameters((InterfaceModeType)mode, parameters);
        }
    }

    /// <summary>
    /// One network interface of the device, by its interface handle.
    /// </summary>
    public class AmtNetworkInterface
    {
        NetworkAdministrationService service;
        uint handle;

        internal AmtNetworkInterface(NetworkAdministrationService service, uint handle)
        {
            this.service = service;
            this.handle = handle;
        }

        public InterfaceDescriptorGetType GetInterfaceSettings()
        {
            InterfaceDescriptorGetType settings;
            service.GetInterfaceSettings(handle, out settings);
            return settings;
        }

        public AmtCallStatus SetInterfaceSettings(InterfaceDescriptorSetType settings)
        {
            return (AmtCallStatus)service.SetInterfaceSettings(handle, settings);
        }
    }
}
