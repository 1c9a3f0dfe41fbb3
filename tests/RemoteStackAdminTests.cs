/*
 * Runs the remote stack's administrative calls against a device process started for each test,
 * opening an AmtSystem on that device's host, port and credentials and checking what reads back.
 * TCP/IP changes are staged by a set call and only show after SecurityAdmin.CommitChanges. A reset
 * account list replaces the old one and then decides which credentials can still connect. System
 * defense filters are created first and their handles gathered into a policy that is enabled, then
 * disabled and removed before the filters go. Storage needs an enterprise, an allocation entry and
 * a block before data is written, and power commands change the state read back and add event log
 * records.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using IAMTRemoteStack;
using IAMTRemoteStack.AmtSecurityAdmin;
using Xunit;

namespace AMT_Info_Browser.Tests
{
    /// <summary>
    /// Network settings, accounts, system defense, storage and power through the library against
    /// the device stand-in, building the objects the way the program's MainForm and ISDUUtils do.
    /// </summary>
    public class RemoteStackAdminTests
    {
        /// <summary>
        /// Each call builds a fresh AmtSystem, so a test can try other credentials against the same
        /// running device; a null user or password falls back to the device's own.
        /// </summary>
        static AmtSystem Open(AmtDeviceProcess device, string user = null, string password = null)
        {
            return new AmtSystem(device.Host, device.Port, user ?? device.User, password ?? device.Password, false, false);
        }

        static uint Ip(string dotted)
        {
            byte[] b = IPAddress.Parse(dotted).GetAddressBytes();
            return (uint)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]);
        }

        [Fact]
        public void StaticAddressSetAndCommittedReadsBack()
        {
            using (AmtDeviceProcess device = new AmtDeviceProcess())
            {
                AmtSystem computer = Open(device);
                StaticIPv4ParametersType staticIPv4 = new StaticIPv4ParametersType();
                // The current domain name is copied, so only the addresses change; after the
                // commit the read expects it unchanged.
                staticIPv4.DomainName = computer.Network.GetDomainName();
                staticIPv4.LocalAddress = Ip("172.16.5.40");
                staticIPv4.SubnetMask = Ip("255.255.0.0");
                staticIPv4.DefaultGatewayAddress = Ip("172.16.0.1");
                staticIPv4.PrimaryDnsAddress = Ip("172.16.0.2");
                // A zero secondary DNS address is accepted here and reads back as zero after the
                // commit.
                staticIPv4.SecondaryDnsAddress = 0;
                Assert.Equal(AmtCallStatus.Success, computer.Network.SetTcpIpParameters(AmtNetworkAdmin.DhcpMode.Static, staticIPv4));

                AmtNetworkAdmin.DhcpMode mode;
                StaticIPv4ParametersType read;
                // Before CommitChanges the new parameters are only staged, so the read still
                // returns the device's original address 10.20.30.17.
                computer.Network.GetTcpIpParameters(out mode, out read);
                Assert.Equal(Ip("10.20.30.17"), read.LocalAddress);

                // The commit makes the staged settings current: the next read shows mode Static
                // and each address as it was set.
                Assert.Equal(AmtCallStatus.Success, computer.SecurityAdmin.CommitChanges());
                Assert.Equal(AmtCallStatus.Success, computer.Network.GetTcpIpParameters(out mode, out read));
                Assert.Equal(AmtNetworkAdmin.DhcpMode.Static, mode);
                Assert.Equal(new[] { staticIPv4.LocalAddress, staticIPv4.SubnetMask, staticIPv4.DefaultGatewayAddress, staticIPv4.PrimaryDnsAddress, 0u },
                    new[] { read.LocalAddress, read.SubnetMask, read.DefaultGatewayAddress, read.PrimaryDnsAddress, read.SecondaryDnsAddress });
                Assert.Equal("northwind.example", read.DomainName);

                // A zero local address is refused with InvalidParameter even though every other
                // field keeps its accepted value.
                staticIPv4.LocalAddress = 0;
                Assert.Equal(AmtCallStatus.InvalidParameter, computer.Network.SetTcpIpParameters(AmtNetworkAdmin.DhcpMode.Static, staticIPv4));
            }
        }

        [Fact]
        public void WiredInterfaceSwitchedToDhcpTogglesTheLinkPolicy()
        {
            using (AmtDeviceProcess device = new AmtDeviceProcess())
            {
                AmtSystem computer = Open(device);
                // The device starts with DHCP off on the wired interface, which the next assertion
                // requires.
                InterfaceDescriptorGetType setting = computer.Network.Wired.GetInterfaceSettings();
                Assert.False(setting.DhcpEnabled);
                InterfaceDescriptorSetType setin = new InterfaceDescriptorSetType();
                // The current IPv4 parameters are carried over, and after the switch to DHCP the
                // read still expects the same local address.
                setin.IPv4Parameters = setting.IPv4Parameters;
                // 17 and 0x11 are the same value: a link policy of 17 becomes 0 and any other
                // becomes 17, so the later check for 0 holds only if the device starts at 17.
                setin.LinkPolicy = (setting.LinkPolicy == (byte)17) ? (byte)0 : (byte)0x11;
                setin.InterfaceMode = InterfaceModeType.DHCP;
                Assert.Equal(AmtCallStatus.Success, computer.Network.Wired.SetInterfaceSettings(setin));
                // The result is read only after CommitChanges, as with the static address.
                Assert.Equal(AmtCallStatus.Success, computer.SecurityAdmin.CommitChanges());

                InterfaceDescriptorGetType after = computer.Network.Wired.GetInterfaceSettings();
                Assert.True(after.DhcpEnabled);
                Assert.Equal(0, after.LinkPolicy);
                Assert.Equal(setting.IPv4Parameters.LocalAddress, after.IPv4Parameters.LocalAddress);
            }
        }

        [Fact]
        public void AccountsResetToTheGivenListDecideWhoCanConnect()
        {
            using (AmtDeviceProcess device = new AmtDeviceProcess())
            {
                AmtSystem computer = Open(device);
                // The device starts with exactly one account, helpdesk, and that account can
                // connect with its password.
                AmtUserAcl[] acls = computer.SecurityAdmin.GetUserAclEntries();
                Assert.Equal(new[] { "helpdesk" }, acls.Select(a => a.Username));
                Assert.NotNull(Open(device, "helpdesk", "Help!2008").SecurityAdmin.GetUserAclEntries());

                // As AccessControlSetupForm hands them back: a new account with the two default realms.
                AmtUserAcl added = new AmtUserAcl("operator", "Oper!123", AccessPermissionType.AnyNetworkAndLocal,
                    new AmtUserAclRealm[2] { AmtUserAclRealm.Local_PET_Alerts, AmtUserAclRealm.Admin });
                // The reset replaces the whole list: afterwards operator is the only entry, it can
                // connect, and helpdesk is refused.
                Assert.Equal(AmtCallStatus.Success, computer.SecurityAdmin.ResetUserAclEntries(new[] { added }));

                AmtUserAcl read = computer.SecurityAdmin.GetUserAclEntries().Single();
                Assert.Equal("operator", read.Username);
                // The read returns the account without its password, while the realms come back in
                // the order given.
                Assert.Null(read.Password);
                Assert.Equal(new[] { AmtUserAclRealm.Local_PET_Alerts, AmtUserAclRealm.Admin }, read.Realms);
                Assert.NotNull(Open(device, "operator", "Oper!123").SecurityAdmin.GetUserAclEntries());
                // The call has to sit inside the lambda for Assert.Throws; the refusal surfaces as
                // a WebException whose HTTP response carries 401 Unauthorized.
                WebException refused = Assert.Throws<WebException>(() => Open(device, "helpdesk", "Help!2008").SecurityAdmin.GetUserAclEntries());
                Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)refused.Response).StatusCode);

                // An account read back carries no password; updating it keeps the old one.
                read.Realms = new AmtUserAclRealm[] { AmtUserAclRealm.Storage };
                // The entry passed back has a null password; the device keeps the stored one, so
                // operator still connects with its earlier password after its realms change to
                // Storage.
                Assert.Equal(AmtCallStatus.Success, computer.SecurityAdmin.ResetUserAclEntries(new[] { read }));
                Assert.Equal(new[] { AmtUserAclRealm.Storage }, computer.SecurityAdmin.GetUserAclEntries().Single().Realms);
                Assert.NotNull(Open(device, "operator", "Oper!123").SecurityAdmin.GetUserAclEntries());

                // With LocalOnly permission even the newly given password cannot open a network
                // connection.
                AmtUserAcl localOnly = new AmtUserAcl("operator", "Oper!456", AccessPermissionType.LocalOnly, read.Realms);
                Assert.Equal(AmtCallStatus.Success, computer.SecurityAdmin.ResetUserAclEntries(new[] { localOnly }));
                Assert.Throws<WebException>(() => Open(device, "operator", "Oper!456").SecurityAdmin.GetUserAclEntries());
            }
        }

        /// <summary>The filter of ISDUUtils.GetFilterToDropPortOnTCP/UDP for the system's own subnet.</summary>
        static CircuitBreakerFilterType DropPorts(AmtSystem computer, string name, bool udp, ushort min, ushort max)
        {
            StaticIPv4ParametersType ip_par;
            AmtNetworkAdmin.DhcpMode dhcpMode;
            // The filter matches the system's own address and subnet mask as they read at this
            // moment.
            computer.Network.GetTcpIpParameters(out dhcpMode, out ip_par);
            CircuitBreakerIPv4Type IPdesc = new CircuitBreakerIPv4Type();
            IPdesc.IPv4Desc = new CircuitBreakerIPv4AddressAndMaskType();
            // BitConverter gives the uint's bytes in machine order, least significant first on
            // little-endian hosts; reversing puts the most significant first, as IPAddress
            // expects, so 0x0A141E11 becomes 10.20.30.17.
            IPdesc.IPv4Desc.Address = new IPAddress(BitConverter.GetBytes(ip_par.LocalAddress).Reverse().ToArray()).ToString();
            IPdesc.IPv4Desc.AddressMask = new IPAddress(BitConverter.GetBytes(ip_par.SubnetMask).Reverse().ToArray()).ToString();
            CircuitBreakerIPPacketType packet = new CircuitBreakerIPPacketType();
            packet.Item = IPdesc;
            CircuitBreakerIPLayeredPortType port = new CircuitBreakerIPLayeredPortType();
            CircuitBreakerIPLayeredPortRangeType range = new CircuitBreakerIPLayeredPortRangeType();
            // An equal minimum and maximum, as with 3389, selects a single port; the range reads
            // back unchanged.
            range.PortMin = min;
            range.PortMax = max;
            port.Item = range;
            CircuitBreakerFilterType filter = new CircuitBreakerFilterType();
            filter.FilterName = name;
            filter.FilterProfile = 4;
            filter.FilterPacket = new CircuitBreakerPacketType();
            // The same IP packet and port range go into either a UDP or a TCP item; callers that
            // cast Item to the TCP type rely on udp being false.
            if (udp)
                filter.FilterPacket.Item = new CircuitBreakerPacketUDPType { IPPacket = packet, IPLayeredPort = port };
            else
                filter.FilterPacket.Item = new CircuitBreakerPacketTCPType { IPPacket = packet, IPLayeredPort = port };
            return filter;
        }

        [Fact]
        public void PolicyBuiltLikeGetPolicyIsCreatedEnabledReadBackAndRemoved()
        {
            using (AmtDeviceProcess device = new AmtDeviceProcess())
            {
                AmtSystem computer = Open(device);
                // GetNoPingFilter: ICMP from the local subnet.
                CircuitBreakerFilterType noPing = DropPorts(computer, "NoPing", false, 0, 0);
                CircuitBreakerPacketIPType icmp = new CircuitBreakerPacketIPType();
                // Next protocol 1 is ICMP; the Specified flag follows the XML serializer pattern,
                // in which a false flag leaves the value out.
                icmp.NextProtocol = 1;
                icmp.NextProtocolSpecified = true;
                icmp.IPPacket = ((CircuitBreakerPacketTCPType)noPing.FilterPacket.Item).IPPacket;
                noPing.FilterPacket.Item = icmp;

                CircuitBreakerPolicyType policy = new CircuitBreakerPolicyType();
                policy.AntiSpoofingFilter = new CircuitBreakerAntiSpoofingFilterType { ActionCount = true, ActionEventOnMatch = true };
                policy.DefaultRXFilter = new CircuitBreakerDefaultFilterType();
                policy.DefaultTXFilter = new CircuitBreakerDefaultFilterType();
                policy.PolicyName = "AmtInfoPolicy";
                policy.PolicyPrecedence = 1;
                // The filters are created before the policy, which refers to them only by handle;
                // the order here is the order the read-back checks expect.
                policy.FilterCreationHandles = new uint[] {
                    computer.CircuitBreaker.CircuitBreakerCreateFilter(noPing),
                    computer.CircuitBreaker.CircuitBreakerCreateFilter(DropPorts(computer, "FltDrpTCP3389", false, 3389, 3389)),
                    computer.CircuitBreaker.CircuitBreakerCreateFilter(DropPorts(computer, "FltDrpUDP3389", true, 3389, 3389)),
                    computer.CircuitBreaker.CircuitBreakerCreateFilter(DropPorts(computer, "DrTcp3260-3270", false, 3260, 3270)) };

                // uint.MaxValue is the failure result, as the unknown-handle test shows, so any
                // other value means the policy exists.
                uint policyHandle = computer.CircuitBreaker.CircuitBreakerCreatePolicy(policy);
                Assert.NotEqual(uint.MaxValue, policyHandle);
                Assert.Equal(AmtCallStatus.Success, computer.CircuitBreaker.CircuitBreakerEnablePolicy(policyHandle, 0u));

                CircuitBreakerPolicyInfoType read = computer.CircuitBreaker.GetCircuitBreakerPolicies().Single();
                Assert.Equal(policyHandle, read.PolicyCreationHandle);
                Assert.Equal("AmtInfoPolicy", read.Policy.PolicyName);
                Assert.True(read.Policy.AntiSpoofingFilter.ActionCount);
                Assert.False(read.Policy.DefaultTXFilter.ActionDrop);
                // The handle list comes back in creation order, so the filters resolved from it
                // line up with the four names.
                Assert.Equal(policy.FilterCreationHandles, read.Policy.FilterCreationHandles);
                Assert.True(computer.CircuitBreaker.IsPolicyActive(policyHandle, 0u));

                CircuitBreakerFilterType[] filters = read.Policy.FilterCreationHandles.Select(h => computer.CircuitBreaker.GetCircuitBreakerFilter(h).Filter).ToArray();
                Assert.Equal(new[] { "NoPing", "FltDrpTCP3389", "FltDrpUDP3389", "DrTcp3260-3270" }, filters.Select(f => f.FilterName));
                CircuitBreakerPacketIPType readIcmp = (CircuitBreakerPacketIPType)filters[0].FilterPacket.Item;
                Assert.Equal(1, readIcmp.NextProtocol);
                // The ICMP filter carries the system's own address, which DropPorts took from the
                // TCP/IP parameters read at build time.
                Assert.Equal("10.20.30.17", ((CircuitBreakerIPv4Type)readIcmp.IPPacket.Item).IPv4Desc.Address);
                Assert.IsType<CircuitBreakerPacketUDPType>(filters[2].FilterPacket.Item);
                // The fourth filter was built with udp false, so the cast to the TCP packet type
                // holds.
                CircuitBreakerIPLayeredPortRangeType range = (CircuitBreakerIPLayeredPortRangeType)((CircuitBreakerPacketTCPType)filters[3].FilterPacket.Item).IPLayeredPort.Item;
                Assert.Equal(new ushort[] { 3260, 3270 }, new[] { range.PortMin, range.PortMax });

                // MainForm's ApplyPolicy: an enabled policy is disabled before it can be removed.
                Assert.Equal(AmtCallStatus.NotPermitted, computer.CircuitBreaker.CircuitBreakerRemovePolicy(policyHandle));
                // DisablePolicy takes no handle; afterwards the policy reads as inactive and its
                // removal succeeds.
                Assert.Equal(AmtCallStatus.Success, computer.CircuitBreaker.CircuitBreakerDisablePolicy());
                Assert.False(computer.CircuitBreaker.IsPolicyActive(policyHandle, 0u));
                Assert.Equal(AmtCallStatus.Success, computer.CircuitBreaker.CircuitBreakerRemovePolicy(policyHandle));
                // With the policy gone, each listed filter is removed by its handle, leaving both
                // lists empty.
                foreach (CircuitBreakerFilterInfoType filter in computer.CircuitBreaker.GetCircuitBreakerFilters())
                    Assert.Equal(AmtCallStatus.Success, computer.CircuitBreaker.CircuitBreakerRemoveFilter(filter.FilterCreationHandle));
                Assert.Empty(computer.CircuitBreaker.GetCircuitBreakerPolicies());
                Assert.Empty(computer.CircuitBreaker.GetCircuitBreakerFilters());
            }
        }

        [Fact]
        public void UnknownFilterHandleIsRefused()
        {
            using (AmtDeviceProcess device = new AmtDeviceProcess())
            {
                AmtSystem computer = Open(device);
                CircuitBreakerPolicyType policy = new CircuitBreakerPolicyType();
                policy.PolicyName = "AmtInfoPolicy";
                // 4711 was never returned by CircuitBreakerCreateFilter, so creating the policy
                // fails, nothing is stored and the filter calls on that handle fail too.
                policy.FilterCreationHandles = new uint[] { 4711 };
                Assert.Equal(uint.MaxValue, computer.CircuitBreaker.CircuitBreakerCreatePolicy(policy));
                Assert.Null(computer.CircuitBreaker.GetCircuitBreakerFilter(4711));
                Assert.Equal(AmtCallStatus.InvalidHandle, computer.CircuitBreaker.CircuitBreakerRemoveFilter(4711));
                Assert.Empty(computer.CircuitBreaker.GetCircuitBreakerPolicies());
            }
        }

        [Fact]
        public void FileWrittenToStorageReadsBackAndEraseLeavesNone()
        {
            using (AmtDeviceProcess device = new AmtDeviceProcess())
            {
                AmtSystem computer = Open(device);
                // 10000 bytes of i*7 cut to a byte; the pattern repeats every 256 bytes, so data
                // read from a shifted offset would fail the comparison.
                byte[] file = Enumerable.Range(0, 10000).Select(i => (byte)(i * 7)).ToArray();
                string fileName = "a.txt";

                // ISDUUtils.WriteToNVRAM on an empty storage.
                Assert.Null(computer.Storage.LocateApplication("myEnterprise", "myVendor", "myApplication"));
                GlobalStorageAttributesType attributes = computer.Storage.GetStorageAttributes();
                Assert.Equal(0u, attributes.TotalAllocatedStorage);
                // The stored size is the data, its 4-byte length, the name and the name's 1-byte
                // length: 10000 + 4 + 5 + 1 = 10010.
                uint size = (uint)(file.Length + 4 + fileName.Length + 1);
                // Rounds up to a multiple of 4096: 10010 / 4096 = 2, so 2 * 4096 + 4096 = 12288; a
                // size that is already a multiple is kept as it is.
                uint blockSize = (size % 4096 == 0) ? size : (size / 4096 * 4096 + 4096);
                Assert.Empty(computer.Storage.GetEnterpriseEntries());
                Assert.Equal("myEnterprise", computer.Storage.AddEnterpriseEntry("myEnterprise").Name);
                Assert.Empty(computer.Storage.GetStorageAllocations());
                // 0x30000 is 196608 bytes, the amount the allocation entry grants the application.
                Assert.NotNull(computer.Storage.AddStorageFpaclEntry("myVendor", "myApplication", 0x30000));
                // After this allocation by names, LocateApplication finds the application that was
                // null before; its blocks are then removed and one block is reallocated through
                // the located AmtApplication.
                computer.Storage.AllocateBlock("myEnterprise", "myVendor", "myApplication", "myStorageBlock", blockSize);
                AmtApplication app = computer.Storage.LocateApplication("myEnterprise", "myVendor", "myApplication");
                foreach (AmtStorageBlock block in computer.Storage.GetStorageBlocks(app))
                    block.Remove();
                AmtStorageBlock dataBlock = computer.Storage.AllocateBlock(app, "myStorageBlock", blockSize);
                byte[] buffer = new byte[size];
                // Layout: byte 0 holds the name length, then the ASCII name, then the file length
                // as four BitConverter bytes at name length + 1, then the data at name length + 5;
                // for a.txt that is offsets 1, 6 and 10. A one-byte length limits names to 255
                // characters.
                buffer[0] = (byte)fileName.Length;
                Encoding.ASCII.GetBytes(fileName).CopyTo(buffer, 1);
                BitConverter.GetBytes(file.Length).CopyTo(buffer, fileName.Length + 1);
                file.CopyTo(buffer, fileName.Length + 5);
                Assert.True(dataBlock.WriteBlock(buffer));
                Assert.Equal(12288u, computer.Storage.GetStorageAttributes().TotalAllocatedStorage);

                // ISDUUtils.ReadFromNVRAM.
                app = computer.Storage.LocateApplication("myEnterprise", "myVendor", "myApplication");
                // Single throws unless exactly one block has that name, which the removal before
                // the reallocation brings about.
                AmtStorageBlock found = computer.Storage.GetStorageBlocks(app).Single(b => b.Name == "myStorageBlock");
                // The block reports the rounded 12288 rather than the 10010 bytes written, so the
                // reads below rely on the stored length fields.
                Assert.Equal(12288u, found.Size);
                byte[] read = found.ReadBlock();
                Assert.Equal(fileName, Encoding.ASCII.GetString(read, 1, read[0]));
                // BitConverter reads the length in the same byte order it was written in on this
                // machine.
                Assert.Equal(file.Length, BitConverter.ToInt32(read, read[0] + 1));
                Assert.Equal(file, read.Skip(read[0] + 5).Take(file.Length).ToArray());

                // More than the allocation entry allows is refused.
                Assert.Null(computer.Storage.AllocateBlock(app, "second", 0x30000));

                // ISDUUtils.EraseNRAM: an enterprise in use cannot go before its applications.
                AmtEnterprise enterprise = computer.Storage.GetEnterpriseEntries().Single();
                Assert.Equal(AmtCallStatus.NotPermitted, computer.Storage.RemoveEnterpriseEntry(enterprise));
                // Removing each application also frees its blocks, since the total allocated
                // storage reads 0 once the enterprise is gone too.
                foreach (AmtApplication a in computer.Storage.GetRegisteredApplications())
                    Assert.Equal(AmtCallStatus.AMT_SUCCESS, computer.Storage.RemoveApplication(a));
                Assert.Equal(AmtCallStatus.AMT_SUCCESS, computer.Storage.RemoveEnterpriseEntry(enterprise));
                Assert.Empty(computer.Storage.GetRegisteredApplications());
                Assert.Empty(computer.Storage.GetEnterpriseEntries());
                Assert.Equal(0u, computer.Storage.GetStorageAttributes().TotalAllocatedStorage);
            }
        }

        [Fact]
        public void PowerDownThenUpChangesTheStateReadBack()
        {
            using (AmtDeviceProcess device = new AmtDeviceProcess())
            {
                AmtSystem systemSel = Open(device);
                // The device starts powered on.
                Assert.Equal(AmtSystem.AmtPowerStates.system_On, systemSel.GetSystemPowerState());
                // The count is taken first, so the later check does not depend on how many records
                // the device starts with.
                int records = systemSel.Events.GetEventLog(true).Length;

                // Each command is checked by the power state read straight after it:
                // system_SoftOff after this one, PowerOn after the next.
                Assert.Equal(AmtCallStatus.Success, systemSel.SendRemoteControl(18, 0x157, 0, 0, 0, 0));
                Assert.Equal(AmtSystem.AmtPowerStates.system_SoftOff, systemSel.GetSystemPowerState());
                Assert.Equal(AmtCallStatus.Success, systemSel.SendRemoteControl(17, 0x157, 193, 8, 0, 1));
                Assert.Equal(AmtSystem.AmtPowerStates.PowerOn, systemSel.GetSystemPowerState());

                AmtEvent[] log = systemSel.Events.GetEventLog(true);
                // The two commands add three records in all; the newest is described as
                // user-initiated system setup.
                Assert.Equal(records + 3, log.Length);
                Assert.Equal("User-initiated system setup", log.Last().EventDetailStr);
                // The same command number with zeros in the other arguments is refused with
                // InvalidParameter.
                Assert.Equal(AmtCallStatus.InvalidParameter, systemSel.SendRemoteControl(17, 0, 0, 0, 0, 0));
            }
        }
    }
}
