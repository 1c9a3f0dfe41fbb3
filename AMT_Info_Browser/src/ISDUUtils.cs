using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Drawing;
using IAMTRemoteStack;
using AMT_Info_Browser;
using Excel = Microsoft.Office.Interop.Excel;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Resources;

namespace AMT_Info_Browser
{
	/// <summary>
	/// Summary description for ISDU_Utils.
	/// </summary>
	public class ISDUUtils
	{	
		// Constants for SendARP().
        private const int MAX_ADAPTER_NAME_LENGTH = 256;
        private const int MAX_ADAPTER_DESCRIPTION_LENGTH = 128;
        private const int MAX_ADAPTER_ADDRESS_LENGTH = 6;
        public const byte MAXLEN_PHYSADDR = 8;
        private const int ARP_RETRY = 3;
	
		// Constants for Send page tree which will be displayed in print preview page.
		private const string HOST_NAME_HEADER	="Host Name: ";
		private const string CPU_INFO_HEADER = "CPU Info: ";
		private const string MB_MANUFAC_HEADER = "MB Manufacturer: ";
		private const string MB_PRODUCT_HEADER = "MB Product: ";
		private const string MB_VERSION_HEADER = "MB Version: ";
		private const string MB_SERIALNUMBER_HEADER = "MB Serial Number: ";
		private const string RAM_INFO_HEADER = "RAM: ";
		private const string HARD_DISK_INFO_HEADER = "DISK Drive: ";
		private const string POLICY_HEADER = "Policy Name: ";
		private const string FILTER_HEADER = "Filters in the policy: ";
		private const string POLICY_LIST_EMPTY = "No Policies are active.";
		private const string FILTERS_LIST_EMPTY = "No Filters are available.";
		
		/* Constants to define application banner to use with pAsf API instead of AMT. */
		private const string APPLICATION_NAME = "myApplication";
		private const string STORAGE_BLOCK_NAME = "myStorageBlock";
		private const string ENTERPRISE_NAME = "myEnterprise";
		private const string VENDOR_NAME = "myVendor";
		
		// Constants for partner storage.
		private const uint MAX_PARTNER_STORAGE_SIZE = 0x30000;
		
		// Constants for non partner storage.
		private const ushort MAX_NON_PARTNER_STORAGE_SIZE = 0x0000;
		
		// Constants for common storage
		private const uint STORAGE_BLOCK_SIZE = 0x30000;
		private const ushort FILE_NAME_STORAGE_SIZE = 0x0001;
		private const ushort FILE_SIZE_LEN = 0x0004;
		private const ushort FILE_NAME_MAX_LEN = 0xFF;
		
		public byte[] bPhysAddr = new byte[MAXLEN_PHYSADDR];

		public static int iRowCount = 0;
		
		//Struct represents MIB_IPNETROW in iphlpapi.h
		public struct MIB_IPNETROW 
		{
			public uint dwIndex;
			public uint dwPhysAddrLen;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = MAXLEN_PHYSADDR)]
			public byte[] bPhysAddr;
			public uint dwAddr;
			public uint dwType;
		}
		
		//WinApi extern functions used to get the mac address of specified ip address
		[DllImport("iphlpapi.dll", ExactSpelling = true)]
        public static extern int SendARP(int DestIP, int SrcIP, byte[] pMacAddr, ref int PhyAddrLen);

        [DllImport("iphlpapi.dll", SetLastError = true)]
        public static extern uint DeleteIpNetEntry(ref MIB_IPNETROW pArpEntry); //struct contains info of arp
		
		/*This function will insert the given tree node in the root node according 
		to its alphatical order of names*/
		public static void AddTreeNodeSorted(TreeNode root, TreeNode node)
		{
			int i = 0;
			foreach(TreeNode n in root.Nodes)
			{
				// An equal text means the node is treated as a duplicate and dropped silently.
				if(n.Text.CompareTo(node.Text) == 0)
				{
					return;
				}
				else if(n.Text.CompareTo(node.Text) > 0)
				{
					root.Nodes.Insert(i,node);
					return;
				}
				i++;
			}
			root.Nodes.Add(node);
		}
		/// <summary>
		/// This builds the ARP-table row for the destination that GetNetworkStatus deletes before
		/// probing. The physical address is left zeroed.
		/// </summary>
		public static MIB_IPNETROW get_MIB_IPNETROW(int dest)
		{
			MIB_IPNETROW row;
			row = new MIB_IPNETROW();
			row.bPhysAddr = new byte[MAXLEN_PHYSADDR];
			Array.Copy(row.bPhysAddr, row.bPhysAddr, MAXLEN_PHYSADDR);
			row.dwAddr = (uint)dest;
			row.dwIndex = 2;
			// Six bytes is the length of an Ethernet MAC address.
			row.dwPhysAddrLen = MAX_ADAPTER_ADDRESS_LENGTH;
			row.dwType = 3;
			return row;
		}

		#region CB MISC functions

		/// <summary>
		/// This function converts uint to ipaddress string.
		/// </summary>
		/// <param name="iData"></param>
		/// <returns>Return ipaddress string</returns>
		public static string GetIPAdressString(uint iData)
		{
			byte[] ip = BitConverter.GetBytes(iData);
			string strIpAdr;
			strIpAdr = ip[3].ToString();
			strIpAdr += "." + ip[2].ToString();
			strIpAdr += "." + ip[1].ToString();
			strIpAdr += "." + ip[0].ToString();

			return strIpAdr;
		}

		/// <summary>
		/// This function creates an allow ARP filter
		/// </summary>
		/// <returns>Return CircuitBreakerFilterType object.</returns>
		public static CircuitBreakerFilterType GetAllowARP()
		{
			CircuitBreakerFilterType filter;
			filter = new CircuitBreakerFilterType();
			filter.FilterName = "AllowARP";
			// Profile 3 is used by the allow filters in this file and profile 4 by the block
			// filters.
			filter.FilterDirection = 0;
			filter.FilterProfile = 3;
			filter.FilterPacket = new CircuitBreakerPacketType();
			CircuitBreakerPacketETHType packet = new CircuitBreakerPacketETHType();
			// 0x0806 is the Ethernet type for ARP, so this filter matches ARP frames regardless of
			// IP address.
			packet.EthernetFrameType = 0x0806;
			filter.FilterPacket.Item = packet;
			return filter;
		}

		/// <summary>
		/// This function creates an allow filter. It will allow only ping from local subnet.
		/// AllowPing - Allow Ping from local subnet.
		/// </summary>
		/// <param name="computer"></param>
		/// <returns>Return CircuitBreakerFilterType object.</returns>
		public static CircuitBreakerFilterType GetAllowPingFilter(AmtSystem computer)
		{
			CircuitBreakerFilterType filter = new CircuitBreakerFilterType();
			filter.FilterName = "AllowPing";
			filter.FilterDirection = 0;
			filter.FilterProfile = 3;
			filter.FilterPacket = new CircuitBreakerPacketType();
			CircuitBreakerIPv4Type IPdesc = new CircuitBreakerIPv4Type();
			IPdesc.IPv4Desc = new CircuitBreakerIPv4AddressAndMaskType();

			StaticIPv4ParametersType ip_par;
			AmtNetworkAdmin.DhcpMode dhcpMode;
			// Each filter reads the PC's current TCP/IP parameters, so its address and mask
			// describe that PC's own subnet when it is built.
			computer.Network.GetTcpIpParameters(out dhcpMode, out ip_par);
			// Get local ipaddress
			byte[] local_addr = new byte[4];
			// The address is split into bytes from low to high and then joined in reverse, so the
			// dotted form starts with the most significant byte. This matches GetIPAdressString.
			local_addr[0] = (byte) (ip_par.LocalAddress);
			local_addr[1] = (byte) (ip_par.LocalAddress >> 8);
			local_addr[2] = (byte) (ip_par.LocalAddress >> 16);
			local_addr[3] = (byte) (ip_par.LocalAddress >> 24);

			IPdesc.IPv4Desc.Address = local_addr[3] + "." + local_addr[2] +	"." + local_addr[1] + "." + local_addr[0];
			IPdesc.IPv4Desc.AddressMask = GetIPAdressString(ip_par.SubnetMask);
			IPdesc.IPv4Desc.IPAddressDirection = 0;

			CircuitBreakerPacketIPType temp;
			temp = new CircuitBreakerPacketIPType();
			// Next protocol 1 is ICMP, which is the protocol that carries ping.
			temp.NextProtocol = 1;
			temp.NextProtocolSpecified = true;
			temp.IPPacket = new CircuitBreakerIPPacketType();
			temp.IPPacket.Item = IPdesc;
			filter.FilterPacket.Item = temp;
			return filter;
		}

		/// <summary>
		/// This function creates an filter. It will block ping from local subnet.
		/// NoPing - Not Allow Ping from local subnet.
		/// </summary>
		/// <param name="computer"></param>
		/// <returns>Return CircuitBreakerFilterType object.</returns>
		public static CircuitBreakerFilterType GetNoPingFilter(AmtSystem computer)
		{
			CircuitBreakerFilterType filter;
			filter = new CircuitBreakerFilterType();
			filter.FilterName = "NoPing";
			filter.FilterDirection = 0;
			filter.FilterProfile = 4;
			filter.FilterPacket = new CircuitBreakerPacketType();
			CircuitBreakerIPv4Type IPdesc = new CircuitBreakerIPv4Type();
			IPdesc.IPv4Desc = new CircuitBreakerIPv4AddressAndMaskType();

			StaticIPv4ParametersType ip_par;
			AmtNetworkAdmin.DhcpMode dhcpMode;
			computer.Network.GetTcpIpParameters(out dhcpMode, out ip_par);
			// Get local ipaddress
			byte[] local_addr = new byte[4];
			local_addr[0] = (byte) (ip_par.LocalAddress);
			local_addr[1] = (byte) (ip_par.LocalAddress >> 8);
			local_addr[2] = (byte) (ip_par.LocalAddress >> 16);
			local_addr[3] = (byte) (ip_par.LocalAddress >> 24);

			IPdesc.IPv4Desc.Address = local_addr[3] + "." + local_addr[2] +	"." + local_addr[1] + "." + local_addr[0];
			IPdesc.IPv4Desc.AddressMask = GetIPAdressString(ip_par.SubnetMask);
			IPdesc.IPv4Desc.IPAddressDirection = 0;

			CircuitBreakerPacketIPType temp;
			temp = new CircuitBreakerPacketIPType();
			temp.NextProtocol = 1;
			temp.NextProtocolSpecified = true;
			temp.IPPacket = new CircuitBreakerIPPacketType();
			temp.IPPacket.Item = IPdesc;
			filter.FilterPacket.Item = temp;
			return filter;
		}

		/// <summary>
		/// This function creates an filter. It will allow local access.
		/// PassThruLocal - Passthru local access.
		/// </summary>
		/// <param name="computer"></param>
		/// <returns>Return CircuitBreakerFilterType object.</returns>
		public static CircuitBreakerFilterType GetPassThruLocalAcess(AmtSystem computer)
		{
			CircuitBreakerFilterType filter = new CircuitBreakerFilterType();
			filter.FilterName = "PassThruLocal";
			filter.FilterDirection = 0;
			filter.FilterProfile = 3;
			filter.FilterPacket = new CircuitBreakerPacketType();

			// Create IPdesc
			CircuitBreakerIPv4Type IPdesc = new CircuitBreakerIPv4Type();
			IPdesc.IPv4Desc = new CircuitBreakerIPv4AddressAndMaskType();

			StaticIPv4ParametersType ip_par;
			AmtNetworkAdmin.DhcpMode dhcpMode;
			computer.Network.GetTcpIpParameters(out dhcpMode, out ip_par);
			// Get local ipaddress
			byte[] local_addr = new byte[4];
			local_addr[0] = (byte) (ip_par.LocalAddress);
			local_addr[1] = (byte) (ip_par.LocalAddress >> 8);
			local_addr[2] = (byte) (ip_par.LocalAddress >> 16);
			local_addr[3] = (byte) (ip_par.LocalAddress >> 24);

			IPdesc.IPv4Desc.Address = local_addr[3] + "." + local_addr[2] +	"." + local_addr[1] + "." + local_addr[0];
			IPdesc.IPv4Desc.AddressMask = GetIPAdressString(ip_par.SubnetMask);
			IPdesc.IPv4Desc.IPAddressDirection = 0;

			CircuitBreakerPacketIPType temp;
			temp = new CircuitBreakerPacketIPType();
			// With no next protocol specified, the filter covers every IP protocol for the subnet,
			// not just one.
			temp.NextProtocol = 0;
			temp.NextProtocolSpecified = false;
			temp.IPPacket = new CircuitBreakerIPPacketType();
			temp.IPPacket.Item = IPdesc;
			filter.FilterPacket.Item = temp;
			return filter;
		}

		/// <summary>
		/// This function creates filter.It will drop the given port
		/// FltDrpTCP3260 - block the tcp port 3260
		/// </summary>
		/// <param name="computer"></param>
		/// <returns>Return CircuitBreakerFilterType object.</returns>
		public static CircuitBreakerFilterType GetFilterToDropPortOnTCP(AmtSystem computer, int DropPort)
		{
			CircuitBreakerFilterType filter;
			filter = new CircuitBreakerFilterType();
			// The name is the prefix plus the port, for example "FltDrpTCP3260".
			// PrintAssetsAndPolicy recognises this prefix and reads the port from character 9 on.
			filter.FilterName = "FltDrpTCP" + DropPort.ToString();
			filter.FilterDirection = 0;
			filter.FilterProfile = 4;
			filter.FilterPacket = new CircuitBreakerPacketType();

			// Create IPdesc
			CircuitBreakerIPv4Type IPdesc = new CircuitBreakerIPv4Type();
			IPdesc.IPv4Desc = new CircuitBreakerIPv4AddressAndMaskType();

			StaticIPv4ParametersType ip_par;
			AmtNetworkAdmin.DhcpMode dhcpMode;
			computer.Network.GetTcpIpParameters(out dhcpMode, out ip_par);
			// Get local ipaddress
			byte[] local_addr = new byte[4];
			local_addr[0] = (byte) (ip_par.LocalAddress);
			local_addr[1] = (byte) (ip_par.LocalAddress >> 8);
			local_addr[2] = (byte) (ip_par.LocalAddress >> 16);
			local_addr[3] = (byte) (ip_par.LocalAddress >> 24);

			IPdesc.IPv4Desc.Address = local_addr[3] + "." + local_addr[2] +	"." + local_addr[1] + "." + local_addr[0];
			IPdesc.IPv4Desc.AddressMask = GetIPAdressString(ip_par.SubnetMask);
			IPdesc.IPv4Desc.IPAddressDirection = 0;

			// Create DropPortTCP
			CircuitBreakerPacketTCPType DropPortTCP = new CircuitBreakerPacketTCPType();

			// Set packet
			DropPortTCP.IPPacket = new CircuitBreakerIPPacketType();
			DropPortTCP.IPPacket.Item = IPdesc;

			// Set port
			DropPortTCP.IPLayeredPort = new CircuitBreakerIPLayeredPortType();
			// The port item is cleared first and then replaced by a single-port range, where min
			// equals max.
			DropPortTCP.IPLayeredPort.Item = null;
			CircuitBreakerIPLayeredPortRangeType PortRange;
			PortRange = new CircuitBreakerIPLayeredPortRangeType();
			// The port goes through ushort.Parse, so a value outside 0..65535 throws
			// OverflowException instead of wrapping.
			PortRange.PortMin = ushort.Parse(DropPort.ToString());
			PortRange.PortMax = ushort.Parse(DropPort.ToString());
			DropPortTCP.IPLayeredPort.Item = PortRange;

			// Set packet 
			filter.FilterPacket.Item = DropPortTCP;
			return filter;
		}

		/// <summary>
		/// This function creates filter.It will drop the ports with in given range.
		/// DrTcp3260-3270 - block the tcp port from 3260 to 3270.
		/// </summary>
		/// <param name="computer"></param>
		/// <returns>Return CircuitBreakerFilterType object.</returns>
		public static CircuitBreakerFilterType GetFilterToDropPortOnTCP(AmtSystem computer, int minDropPort, int maxDropPort)
		{
			CircuitBreakerFilterType filter;
			filter = new CircuitBreakerFilterType();
			// The range name embeds both bounds, for example "DrTcp3260-3270".
			filter.FilterName = "DrTcp" + minDropPort.ToString() + "-" + maxDropPort.ToString();
			filter.FilterDirection = 0;
			filter.FilterProfile = 4;
			filter.FilterPacket = new CircuitBreakerPacketType();

			// Create IPdesc
			CircuitBreakerIPv4Type IPdesc = new CircuitBreakerIPv4Type();
			IPdesc.IPv4Desc = new CircuitBreakerIPv4AddressAndMaskType();

			StaticIPv4ParametersType ip_par;
			AmtNetworkAdmin.DhcpMode dhcpMode;
			computer.Network.GetTcpIpParameters(out dhcpMode, out ip_par);
			// Get local ipaddress
			byte[] local_addr = new byte[4];
			local_addr[0] = (byte) (ip_par.LocalAddress);
			local_addr[1] = (byte) (ip_par.LocalAddress >> 8);
			local_addr[2] = (byte) (ip_par.LocalAddress >> 16);
			local_addr[3] = (byte) (ip_par.LocalAddress >> 24);

			IPdesc.IPv4Desc.Address = local_addr[3] + "." + local_addr[2] +	"." + local_addr[1] + "." + local_addr[0];
			IPdesc.IPv4Desc.AddressMask = GetIPAdressString(ip_par.SubnetMask);
			IPdesc.IPv4Desc.IPAddressDirection = 0;

			// Create DropPortTCP
			CircuitBreakerPacketTCPType DropPortTCP = new CircuitBreakerPacketTCPType();

			// Set packet
			DropPortTCP.IPPacket = new CircuitBreakerIPPacketType();
			DropPortTCP.IPPacket.Item = IPdesc;

			// Set port
			DropPortTCP.IPLayeredPort = new CircuitBreakerIPLayeredPortType();
			DropPortTCP.IPLayeredPort.Item = null;
			CircuitBreakerIPLayeredPortRangeType PortRange;
			PortRange = new CircuitBreakerIPLayeredPortRangeType();
			// The bounds are passed as given, with no check that min is not above max.
			PortRange.PortMin = ushort.Parse(minDropPort.ToString());
			PortRange.PortMax = ushort.Parse(maxDropPort.ToString());
			DropPortTCP.IPLayeredPort.Item = PortRange;

			// Set packet 
			filter.FilterPacket.Item = DropPortTCP;
			return filter;
		}

		/// <summary>
		/// This function creates filter.It will allow the given TCP port.
		/// FltAlwTCP3260 - allow the tcp port 3260
		/// </summary>
		/// <param name="computer"></param>
		/// <returns>Return CircuitBreakerFilterType object.</returns>
		public static CircuitBreakerFilterType GetFilterToAllowPortOnTCP(AmtSystem computer, int AllowPort)
		{
			CircuitBreakerFilterType filter;
			filter = new CircuitBreakerFilterType();
			filter.FilterName = "FltAlwTCP" + AllowPort.ToString();
			filter.FilterDirection = 0;
			filter.FilterProfile = 3;
			filter.FilterPacket = new CircuitBreakerPacketType();

			// Create IPdesc
			CircuitBreakerIPv4Type IPdesc = new CircuitBreakerIPv4Type();
			IPdesc.IPv4Desc = new CircuitBreakerIPv4AddressAndMaskType();

			StaticIPv4ParametersType ip_par;
			AmtNetworkAdmin.DhcpMode dhcpMode;
			computer.Network.GetTcpIpParameters(out dhcpMode, out ip_par);
			// Get local ipaddress
			byte[] local_addr = new byte[4];
			local_addr[0] = (byte) (ip_par.LocalAddress);
			local_addr[1] = (byte) (ip_par.LocalAddress >> 8);
			local_addr[2] = (byte) (ip_par.LocalAddress >> 16);
			local_addr[3] = (byte) (ip_par.LocalAddress >> 24);

			IPdesc.IPv4Desc.Address = local_addr[3] + "." + local_addr[2] +	"." + local_addr[1] + "." + local_addr[0];
			IPdesc.IPv4Desc.AddressMask = GetIPAdressString(ip_par.SubnetMask);
			IPdesc.IPv4Desc.IPAddressDirection = 0;

			// Create AllowPortTCP
			CircuitBreakerPacketTCPType AllowPortTCP = new CircuitBreakerPacketTCPType();

			// Set packet
			AllowPortTCP.IPPacket = new CircuitBreakerIPPacketType();
			AllowPortTCP.IPPacket.Item = IPdesc;

			// Set port
			AllowPortTCP.IPLayeredPort = new CircuitBreakerIPLayeredPortType();
			AllowPortTCP.IPLayeredPort.Item = null;
			CircuitBreakerIPLayeredPortRangeType PortRange;
			PortRange = new CircuitBreakerIPLayeredPortRangeType();
			PortRange.PortMin = ushort.Parse(AllowPort.ToString());
			PortRange.PortMax = ushort.Parse(AllowPort.ToString());
			AllowPortTCP.IPLayeredPort.Item = PortRange;

			// Set packet 
			filter.FilterPacket.Item = AllowPortTCP;
			return filter;
		}

		/// <summary>
		/// This function creates filter.It will allow the TCP ports with in given range.
		/// AlRan - allow the tcp ports from 3260 to 3270.
		/// </summary>
		/// <param name="computer"></param>
		/// <returns>Return CircuitBreakerFilterType object.</returns>
		public static CircuitBreakerFilterType GetFilterToAllowPortOnTCP(AmtSystem computer, int minAllowPort, int maxAllowPort)
		{
			CircuitBreakerFilterType filter;
			filter = new CircuitBreakerFilterType();
			// The range name embeds both bounds, for example "AlRan3260-3270".
			filter.FilterName = "AlRan" + minAllowPort.ToString() + "-" + maxAllowPort.ToString();
			filter.FilterDirection = 0;
			filter.FilterProfile = 3;
			filter.FilterPacket = new CircuitBreakerPacketType();

			// Create IPdesc
			CircuitBreakerIPv4Type IPdesc = new CircuitBreakerIPv4Type();
			IPdesc.IPv4Desc = new CircuitBreakerIPv4AddressAndMaskType();

			StaticIPv4ParametersType ip_par;
			AmtNetworkAdmin.DhcpMode dhcpMode;
			computer.Network.GetTcpIpParameters(out dhcpMode, out ip_par);
			// Get local ipaddress
			byte[] local_addr = new byte[4];
			local_addr[0] = (byte) (ip_par.LocalAddress);
			local_addr[1] = (byte) (ip_par.LocalAddress >> 8);
			local_addr[2] = (byte) (ip_par.LocalAddress >> 16);
			local_addr[3] = (byte) (ip_par.LocalAddress >> 24);

			IPdesc.IPv4Desc.Address = local_addr[3] + "." + local_addr[2] +	"." + local_addr[1] + "." + local_addr[0];
			IPdesc.IPv4Desc.AddressMask = GetIPAdressString(ip_par.SubnetMask);
			IPdesc.IPv4Desc.IPAddressDirection = 0;

			// Create AllowPortTCP
			CircuitBreakerPacketTCPType AllowPortTCP = new CircuitBreakerPacketTCPType();

			// Set packet
			AllowPortTCP.IPPacket = new CircuitBreakerIPPacketType();
			AllowPortTCP.IPPacket.Item = IPdesc;

			// Set port
			AllowPortTCP.IPLayeredPort = new CircuitBreakerIPLayeredPortType();
			AllowPortTCP.IPLayeredPort.Item = null;
			CircuitBreakerIPLayeredPortRangeType PortRange;
			PortRange = new CircuitBreakerIPLayeredPortRangeType();
			PortRange.PortMin = ushort.Parse(minAllowPort.ToString());
			PortRange.PortMax = ushort.Parse(maxAllowPort.ToString());
			AllowPortTCP.IPLayeredPort.Item = PortRange;

			// Set packet 
			filter.FilterPacket.Item = AllowPortTCP;
			return filter;
		}

		/// <summary>
		/// This function creates filter.It will allow the TCP ports
		/// </summary>
		/// <param name="computer"></param>
		/// <returns>Return CircuitBreakerFilterType object.</returns>
		public static CircuitBreakerFilterType GetFilterToAllowAllTCPPorts(AmtSystem computer)
		{
			CircuitBreakerFilterType filter;
			filter = new CircuitBreakerFilterType();
			filter.FilterName = "AllowTCP";
			filter.FilterDirection = 0;
			filter.FilterProfile = 3;
			filter.FilterPacket = new CircuitBreakerPacketType();

			// Create IPdesc
			CircuitBreakerIPv4Type IPdesc = new CircuitBreakerIPv4Type();
			IPdesc.IPv4Desc = new CircuitBreakerIPv4AddressAndMaskType();

			StaticIPv4ParametersType ip_par;
			AmtNetworkAdmin.DhcpMode dhcpMode;
			computer.Network.GetTcpIpParameters(out dhcpMode, out ip_par);
			// Get local ipaddress
			byte[] local_addr = new byte[4];
			local_addr[0] = (byte) (ip_par.LocalAddress);
			local_addr[1] = (byte) (ip_par.LocalAddress >> 8);
			local_addr[2] = (byte) (ip_par.LocalAddress >> 16);
			local_addr[3] = (byte) (ip_par.LocalAddress >> 24);

			IPdesc.IPv4Desc.Address = local_addr[3] + "." + local_addr[2] +	"." + local_addr[1] + "." + local_addr[0];
			IPdesc.IPv4Desc.AddressMask = GetIPAdressString(ip_par.SubnetMask);
			IPdesc.IPv4Desc.IPAddressDirection = 0;

			// Create AllowPortTCP
			CircuitBreakerPacketTCPType AllowPortTCP = new CircuitBreakerPacketTCPType();

			// Set packet
			AllowPortTCP.IPPacket = new CircuitBreakerIPPacketType();
			AllowPortTCP.IPPacket.Item = IPdesc;

			// Set port
			AllowPortTCP.IPLayeredPort = new CircuitBreakerIPLayeredPortType();
			// No port item is set, so the TCP filter does not narrow by port.
			AllowPortTCP.IPLayeredPort.Item = null;

			// Set packet 
			filter.FilterPacket.Item = AllowPortTCP;
			return filter;
		}

		/// <summary>
		/// This function creates filter.It will drop the given port
		/// FltDrpUDP3260 - block the udp port 3260
		/// </summary>
		/// <param name="computer"></param>
		/// <returns>Return CircuitBreakerFilterType object.</returns>
		public static CircuitBreakerFilterType GetFilterToDropPortOnUDP(AmtSystem computer, int DropPort)
		{
			CircuitBreakerFilterType filter;
			filter = new CircuitBreakerFilterType();
			// The name "FltDrpUDP" plus the port is decoded the same way as the TCP form when
			// printing.
			filter.FilterName = "FltDrpUDP" + DropPort.ToString();
			filter.FilterDirection = 0;
			filter.FilterProfile = 4; 
			filter.FilterPacket = new CircuitBreakerPacketType();

			// Create IPdesc
			CircuitBreakerIPv4Type IPdesc = new CircuitBreakerIPv4Type();
			IPdesc.IPv4Desc = new CircuitBreakerIPv4AddressAndMaskType();

			StaticIPv4ParametersType ip_par;
			AmtNetworkAdmin.DhcpMode dhcpMode;
			computer.Network.GetTcpIpParameters(out dhcpMode, out ip_par);
			// Get local ipaddress
			byte[] local_addr = new byte[4];
			local_addr[0] = (byte) (ip_par.LocalAddress);
			local_addr[1] = (byte) (ip_par.LocalAddress >> 8);
			local_addr[2] = (byte) (ip_par.LocalAddress >> 16);
			local_addr[3] = (byte) (ip_par.LocalAddress >> 24);

			IPdesc.IPv4Desc.Address = local_addr[3] + "." + local_addr[2] +	"." + local_addr[1] + "." + local_addr[0];
			IPdesc.IPv4Desc.AddressMask = GetIPAdressString(ip_par.SubnetMask);
			IPdesc.IPv4Desc.IPAddressDirection = 0;

			// Create DropPortUDP
			CircuitBreakerPacketUDPType DropPortUDP = new CircuitBreakerPacketUDPType();

			// Set packet
			DropPortUDP.IPPacket = new CircuitBreakerIPPacketType();
			DropPortUDP.IPPacket.Item = IPdesc;

			// Set port
			DropPortUDP.IPLayeredPort = new CircuitBreakerIPLayeredPortType();
			DropPortUDP.IPLayeredPort.Item = null;
			CircuitBreakerIPLayeredPortRangeType PortRange;
			PortRange = new CircuitBreakerIPLayeredPortRangeType();
			PortRange.PortMin = ushort.Parse(DropPort.ToString());
			PortRange.PortMax = ushort.Parse(DropPort.ToString());
			DropPortUDP.IPLayeredPort.Item = PortRange;

			// Set packet 
			filter.FilterPacket.Item = DropPortUDP;
			return filter;
		}

		/// <summary>
		/// This function creates filter.It will allow the port specified
		/// </summary>
		/// <param name="computer"></param>
		/// <returns>Return CircuitBreakerFilterType object.</returns>
		public static CircuitBreakerFilterType GetFilterToAllowPortOnUDP(AmtSystem computer, int AllowPort)
		{
			CircuitBreakerFilterType filter;
			filter = new CircuitBreakerFilterType();
			filter.FilterName = "FltAlwUDP" + AllowPort.ToString();
			filter.FilterDirection = 0;
			filter.FilterProfile = 3; 
			filter.FilterPacket = new CircuitBreakerPacketType();

			// Create IPdesc
			CircuitBreakerIPv4Type IPdesc = new CircuitBreakerIPv4Type();
			IPdesc.IPv4Desc = new CircuitBreakerIPv4AddressAndMaskType();

			StaticIPv4ParametersType ip_par;
			AmtNetworkAdmin.DhcpMode dhcpMode;
			computer.Network.GetTcpIpParameters(out dhcpMode, out ip_par);
			// Get local ipaddress
			byte[] local_addr = new byte[4];
			local_addr[0] = (byte) (ip_par.LocalAddress);
			local_addr[1] = (byte) (ip_par.LocalAddress >> 8);
			local_addr[2] = (byte) (ip_par.LocalAddress >> 16);
			local_addr[3] = (byte) (ip_par.LocalAddress >> 24);

			IPdesc.IPv4Desc.Address = local_addr[3] + "." + local_addr[2] +	"." + local_addr[1] + "." + local_addr[0];
			IPdesc.IPv4Desc.AddressMask = GetIPAdressString(ip_par.SubnetMask);
			IPdesc.IPv4Desc.IPAddressDirection = 0;

			// Create AllowPortUDP
			CircuitBreakerPacketUDPType AllowPortUDP = new CircuitBreakerPacketUDPType();

			// Set packet
			AllowPortUDP.IPPacket = new CircuitBreakerIPPacketType();
			AllowPortUDP.IPPacket.Item = IPdesc;

			// Set port
			AllowPortUDP.IPLayeredPort = new CircuitBreakerIPLayeredPortType();
			AllowPortUDP.IPLayeredPort.Item = null;
			CircuitBreakerIPLayeredPortRangeType PortRange;
			PortRange = new CircuitBreakerIPLayeredPortRangeType();
			PortRange.PortMin = ushort.Parse(AllowPort.ToString());
			PortRange.PortMax = ushort.Parse(AllowPort.ToString());
			AllowPortUDP.IPLayeredPort.Item = PortRange;

			// Set packet 
			filter.FilterPacket.Item = AllowPortUDP;
			return filter;
		}

		/// <summary>
		/// This function creates filter.It will allow the ports with in given range
		/// </summary>
		/// <param name="computer"></param>
		/// <returns>Return CircuitBreakerFilterType object.</returns>
		public static CircuitBreakerFilterType GetFilterToAllowPortOnUDP(AmtSystem computer, int minAlowPort, int maxAlowPort)
		{
			CircuitBreakerFilterType filter;
			filter = new CircuitBreakerFilterType();
			// The range UDP filter's name carries no port numbers, so two such filters with
			// different ranges share one name.
			filter.FilterName = "FltAlwUDP";
			filter.FilterDirection = 0;
			filter.FilterProfile = 3; 
			filter.FilterPacket = new CircuitBreakerPacketType();

			// Create IPdesc
			CircuitBreakerIPv4Type IPdesc = new CircuitBreakerIPv4Type();
			IPdesc.IPv4Desc = new CircuitBreakerIPv4AddressAndMaskType();

			StaticIPv4ParametersType ip_par;
			AmtNetworkAdmin.DhcpMode dhcpMode;
			computer.Network.GetTcpIpParameters(out dhcpMode, out ip_par);
			// Get local ipaddress
			byte[] local_addr = new byte[4];
			local_addr[0] = (byte) (ip_par.LocalAddress);
			local_addr[1] = (byte) (ip_par.LocalAddress >> 8);
			local_addr[2] = (byte) (ip_par.LocalAddress >> 16);
			local_addr[3] = (byte) (ip_par.LocalAddress >> 24);

			IPdesc.IPv4Desc.Address = local_addr[3] + "." + local_addr[2] +	"." + local_addr[1] + "." + local_addr[0];
			IPdesc.IPv4Desc.AddressMask = GetIPAdressString(ip_par.SubnetMask);
			IPdesc.IPv4Desc.IPAddressDirection = 0;

			// Create AllowPortUDP
			CircuitBreakerPacketUDPType AllowPortUDP = new CircuitBreakerPacketUDPType();

			// Set packet
			AllowPortUDP.IPPacket = new CircuitBreakerIPPacketType();
			AllowPortUDP.IPPacket.Item = IPdesc;

			// Set port
			AllowPortUDP.IPLayeredPort = new CircuitBreakerIPLayeredPortType();
			AllowPortUDP.IPLayeredPort.Item = null;
			CircuitBreakerIPLayeredPortRangeType PortRange;
			PortRange = new CircuitBreakerIPLayeredPortRangeType();
			PortRange.PortMin = ushort.Parse(minAlowPort.ToString());
			PortRange.PortMax = ushort.Parse(maxAlowPort.ToString());
			AllowPortUDP.IPLayeredPort.Item = PortRange;

			// Set packet 
			filter.FilterPacket.Item = AllowPortUDP;
			return filter;
		}
		#endregion
		
		#region static Serialization/Deserialization functions
		/// <summary>
		/// This function serializes the given object and returns the string
		/// </summary>
		public static string Serialize(object o, Type t)
		{
			// XmlSerializer is used both ways with Encoding.Default, and Unserialize must decode
			// with that same encoding.
			XmlSerializer s = new XmlSerializer(t);
			MemoryStream stm = new MemoryStream();
			s.Serialize(stm,o);
			return Encoding.Default.GetString(stm.ToArray());
		}
		/// <summary>
		/// This function  deserializes the given string to the given object type
		/// </summary>
		public static object Unserialize(string s, Type t)
		{
			try
			{
				MemoryStream stm = new MemoryStream();
				byte[] buf = Encoding.Default.GetBytes(s);
				stm.Write(buf,0,buf.Length);
				stm.Seek(0,System.IO.SeekOrigin.Begin);
				XmlSerializer x = new XmlSerializer(t);
				XmlReaderSettings settings = new XmlReaderSettings();
				// DTDs are prohibited and no resolver is set, so external entities are not fetched
				// while parsing.
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				return x.Deserialize(XmlReader.Create(stm, settings));
			}
			catch(Exception){}
			return null;
		}
		public static byte[] SerializeBinary(object o)
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			MemoryStream stm = new MemoryStream();
			bf.Serialize(stm,o);
			return stm.ToArray();
		}
		public static object UnserializeBinary(byte[] buf)
		{
			try
			{
				MemoryStream stm = new MemoryStream();
				stm.Write(buf,0,buf.Length);
				stm.Seek(0,System.IO.SeekOrigin.Begin);
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				return bf.Deserialize(stm);
			}
			catch(Exception){}
			// Any deserialization failure, including a buffer that is not a serialized object, is
			// swallowed and null is returned.
			return null;
		}
		public static void SerializeToClipboard(object o, Type t)
		{
			XmlSerializer s = new XmlSerializer(t);
			MemoryStream stm = new MemoryStream();
			s.Serialize(stm,o);
			// The true argument keeps the text on the clipboard after the application exits.
			System.Windows.Forms.Clipboard.SetDataObject(Encoding.Default.GetString(stm.ToArray()),true);
		}
		public static object UnSerializeFromClipboard(Type t)
		{
			try
			{
				IDataObject data = System.Windows.Forms.Clipboard.GetDataObject();
				string s = (string)(data.GetData(typeof(string)));
				MemoryStream stm = new MemoryStream();
				byte[] buf = Encoding.Default.GetBytes(s);
				stm.Write(buf,0,buf.Length);
				stm.Seek(0,System.IO.SeekOrigin.Begin);
				XmlSerializer x = new XmlSerializer(t);
				XmlReaderSettings settings = new XmlReaderSettings();
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				return x.Deserialize(XmlReader.Create(stm, settings));
			}
			catch(Exception){}
			return null;
		}
		#endregion

		/// <summary>
		/// Given a listview and a tag object, it will return the first ListViewItem whose tag
		/// equals the given one, or null if not such item found
		/// </summary>
		static public ListViewItem GetItemWithTag(ListView listview, object tag)
		{
			foreach(ListViewItem item in listview.Items)
			{
				// Every item must have a non-null Tag, since Equals is called on it.
				if(item.Tag.Equals(tag))
					return item;
			}
			return null;
		}
		/// <summary>
		/// Check all the items in the given ListView
		/// </summary>
		static public void CheckAllItems(ListView listview)
		{
			foreach(ListViewItem item in listview.Items)
			{
				item.Checked = true;
			}
		}
		/// <summary>
		/// Deletes all the checked items from the given ListView
		/// </summary>
		static public void RemoveAllCheckedItems(ListView listview)
		{
			ArrayList tmp_list = new ArrayList();
			foreach(ListViewItem item in listview.Items)
			{
				if(item.Checked)
					tmp_list.Add(item);
			}
			foreach(ListViewItem item in tmp_list)
			{
				listview.Items.Remove(item);
			}
		}
		/// <summary>
		/// Recusivly gets the tags of all the nodes in the tree whose Tag.Type == tagType 
		/// </summary>
		static public ArrayList GetNodeTagsofTypeRec(TreeNode node, Type tagType)
		{
			ArrayList list = new ArrayList();
			GetNodeTagsofTypeRecEx(ref list,node,tagType);
			return list;
		}
		static private void GetNodeTagsofTypeRecEx(ref ArrayList list, TreeNode node, Type tagType)
		{
			foreach(TreeNode child in node.Nodes)
			{				
				// A node whose Tag matches is collected, but its children are not searched. Only
				// non-matching nodes are descended into.
				if(child.Tag != null && child.Tag.GetType() == tagType)
					list.Add( child.Tag);
				else
					GetNodeTagsofTypeRecEx(ref list, child, tagType);
			}
		}

		/// <summary>
		/// Filters the given string until NULL or #255
		/// </summary>
		static public string FilterStrEx(string s)
		{
			if(s == null)
				return null;

			// Text is cut at the first NUL character, so fixed-size buffers padded with zeros
			// print cleanly.
			if(s.IndexOf((char)0)>= 0)
			{
				s = s.Substring(0,s.IndexOf((char)0));				
			}			
			s = s.Replace("(R)", "" + (char)174);
			s = s.Replace("(C)", "" + (char)169);
			s = s.Trim();
			return s;
		}
		/// <summary>
		/// Filters the given string to the point where (char)0 is detected,
		/// and removes any trainling spaces.
		/// If string returned empty, returns (Not Specified)
		/// </summary>
		static public string FilterStr(string s)
		{
			if(s == null)
				return null;

			if(s.IndexOf((char)0)>= 0)
			{
				s = s.Substring(0,s.IndexOf((char)0));				
			}			
			s = s.Replace("(R)", "" + (char)174);
			s = s.Replace("(C)", "" + (char)169);
			s = s.Trim();
			// An empty result is shown as "(Not Specified)" instead of a blank.
			if( s.Length == 0)
				s = "(Not Specified)";
			return s;
		}

		/// <summary>
		/// Filters the given textbox from illegal amt robot names, and keeps the
		///	cursor constant. 
		/// </summary>
		static public void FilterAmtName(TextBox textbox)
		{				
			int start =textbox.SelectionStart;
			int length = textbox.SelectionLength;			
			// The selection is saved and put back, because setting Text moves the caret to the
			// start.
			textbox.Text = FilterAmtName(textbox.Text);			
			textbox.SelectionStart = start;
			textbox.SelectionLength = length;
		}		
		/// <summary>
		/// Filters the given string and returns a string contains legal AMT
		/// robot names (16 at max)
		/// </summary>
		static public string FilterAmtName(string name)
		{
			name = name.Replace(" ","");
			name = name.Replace(":","");
			name = name.Replace(",","");
			name = name.Replace("<","");
			name = name.Replace(">","");
			name = name.Replace("&","");
			name = name.Replace("\"","");
			name = name.Trim();			

			string newName = "";
			foreach(char c in name)
			{						
				// Only printable ASCII from 32 to 126 is kept, after the listed separators have
				// been removed.
				if(c > 31 && c<127 )					
					newName = newName + c;					
			}
			// Amt Robot Name has 16 character at max.
			if(newName.Length >16)
				newName = newName.Substring(0,16);

			return newName;
		}

		static public string FilterWirelessProfileName(string name)
		{
			name = name.Replace("\\","");
			name = name.Replace("/","");
			name = name.Replace(":","");
			name = name.Replace("*","");
			name = name.Replace("?","");
			name = name.Replace("<","");
			name = name.Replace(">","");
			name = name.Replace("|","");
			name = name.Replace("\"","");
			// Characters not allowed in file names are removed and the name is capped at 32
			// characters.
			if(name.Length > 32)
				name = name.Substring(0,32);
			return name;
		}
		/// <summary>
		/// Returns a number from 0 - 99999
		/// </summary>
		static public string FilterNumber(string number)
		{
			string newnumber = "";
			foreach(char c in number)
			{						
				
				if(c >= '0' && c<='9' )
					newnumber = newnumber + c;					
			}
			// At most five digits are kept, so values range from 0 to 99999. An empty string stays
			// empty.
			if(newnumber.Length >5)
				newnumber = newnumber.Substring(0,5);

			return newnumber;
		}


		/// <summary>
		/// Returns the given string with only numbers + ':' + '.' (30 characters at max)
		/// </summary>
		static public string FilterIpAddress(string number)
		{
			string newnumber = "";
			foreach(char c in number)
			{						
				
				if((c >= '0' && c<='9' ) || c== '.'|| c == ':')
					newnumber = newnumber + c;					
			}
			// Dots and colons are kept so that both IPv4 and IPv6-style text survive, capped at 30
			// characters.
			if(newnumber.Length >30)
				newnumber = newnumber.Substring(0,30);

			return newnumber;
		}

		/// <summary>
		/// Filters the given textbox so it contains only numbers + ':' + '.'; and keeps the
		///	cursor constant. 
		/// </summary>
		static public void FilterIpAddress(TextBox textbox)
		{				
			int start =textbox.SelectionStart;
			int length = textbox.SelectionLength;			
			textbox.Text = FilterIpAddress(textbox.Text);			
			textbox.SelectionStart = start;
			textbox.SelectionLength = length;
		}		

		/// <summary>
		/// Returns the first node under the given root whose Tag==tag, else null
		/// </summary>
		static public TreeNode GetNodeWithTag(TreeNode root,object tag)
		{			
			foreach(TreeNode node in root.Nodes)
			{
				// This compares references, so the same object must be passed and an equal copy
				// does not match.
				if(node.Tag == tag)
					return node;
			}
			return null;
		}
		/// <summary>
		/// Recursivly searches the tree starting at root, and returns the first node
		/// whose tag==tag, else null
		/// </summary>
		static public TreeNode GetNodeWithTagRec(TreeNode root,object tag)
		{			
			foreach(TreeNode node in root.Nodes)
			{
				if(node.Tag == tag)
					return node;
				else if(node.Nodes.Count > 0)
				{
					TreeNode tmp = GetNodeWithTagRec(node,tag);
					if(tmp != null)
						return tmp;
				}
			}
			return null;
		}

		/// <summary>
		/// Checks all the direct child nodes of root
		/// Note: Root itself is not checked.
		/// </summary>
		static public void CheckAllNodes(TreeNode root)
		{
			foreach(TreeNode node in root.Nodes)
			{
				node.Checked = true;
			}
		}
		/// <summary>
		/// Checks  all the nodes recursivly starting with root
		/// Note: Root itself is not checked.
		/// </summary>
		static public void CheckAllNodesRec(TreeNode root)
		{
			foreach(TreeNode node in root.Nodes)
			{
				node.Checked = true;
				CheckAllNodesRec(node);
			}
		}
		/// <summary>
		/// Deletes all the checked nodes without recursivly.
		/// Note: Root itself is not checked.
		/// </summary>
		static public void DeleteCheckedNodes(TreeNode root)
		{
			ArrayList tmplist = new ArrayList();
			foreach(TreeNode node in root.Nodes)			
				if(node.Checked)
					tmplist.Add(node);
							
			// Removal happens after the scan to avoid changing Nodes while it is being enumerated.
			foreach(TreeNode node in tmplist)
				root.Nodes.Remove(node);					
		}
		/// <summary>
		/// Deletes All the checked nodes recursivly. Starting from Root.
		/// Note: Root itself is not checked.
		/// </summary>
		static public void DeleteCheckedNodesRec(TreeNode root)
		{
			ArrayList tmplist = new ArrayList();
			foreach(TreeNode node in root.Nodes)			
				if(node.Checked)
					tmplist.Add(node);
			
			foreach(TreeNode node in tmplist)
				root.Nodes.Remove(node);		
		
			// After the checked children are removed, only the surviving children are searched
			// further.
			foreach(TreeNode node in root.Nodes)
				DeleteCheckedNodesRec(node);
		}		

		public static string BytesToHex(byte[] buf)
		{
			string s = "";
			foreach(byte b in buf)
				s+= b.ToString("X02");
			return s;
		}
		/// <summary>
		/// This accepts upper or lower case, since the input is upper-cased first.
		/// </summary>
		public static byte[] HexToBytes(string hex)
		{
			hex =hex.ToUpper();
			bool first = true; 
			byte b = 0;
			ArrayList list = new ArrayList();
			foreach(char c in hex)
			{
				// Any non-hex character is skipped without breaking the pairing, so "AB-CD" and
				// "AB CD" both give 0xAB,0xCD.
				if(c>='0' && c <= '9')					
					b+= (byte)(c-'0');					
				else if(c>= 'A' && c <= 'F')
					b+= (byte)( c-'A'+10);
				else
					continue;
				if(first)
				{
					// The first digit of a pair becomes the high nibble. For "A3", 10*16 = 160,
					// then adding 3 gives 163.
					b*=16;
					first=false;
				}
				else
				{
					list.Add(b);
					b=0;
					first=true;
				}
			}
			// Only complete pairs of hex digits become bytes. A trailing single digit is dropped,
			// so "ABC" gives one byte, 0xAB.
			return (byte[])list.ToArray(typeof(byte));
		}

		
		/// <summary>
		/// Counts the hex numbers inside the given string.
		/// </summary>
		public static int CountHexChars(string hex)
		{
			hex =hex.ToUpper();

			int count = 0;
			foreach(char c in hex)
			{
				if(c>='0' && c <= '9')					
					count ++;
				else if(c>= 'A' && c <= 'F')
					count ++;
			}
			return count;
		}
		/// <summary>
		/// Filters the given textbox from non hex numbers = [0-9 A-F a-f]
		/// and keeps the cursor constant. 
		/// Additional chars '-' and ' ' are accepted as separators between bytes
		/// </summary>
		static public void FilterHexStr(System.Windows.Forms.TextBox textbox)
		{				
			int start =textbox.SelectionStart;
			int length = textbox.SelectionLength;			
			textbox.Text = FilterHexStr(textbox.Text);			
			textbox.SelectionStart = start;
			textbox.SelectionLength = length;
		}	
		/// <summary>
		/// Filters the given string and returns a string contains hex numbers =  [0-9 A-F a-f]
		/// </summary>
		static public string FilterHexStr(string hex)
		{			
			hex = hex.ToUpper();
			string newhex = "";
			foreach(char c in hex)
			{
				if(c>='0' && c <= '9')					
					newhex = newhex + c;				
				else if(c>= 'A' && c <= 'F')
					newhex = newhex + c;
				else if( c == '-' || c == ' ')
					newhex = newhex + c;
			}
			return newhex;			
		}        
		#region Excel 
		static public bool ExportMBCofigToExcel(AmtSystem system,string savepath)
		{
			// Only an Enabled system is exported. Otherwise false is returned and no file is
			// touched.
			if(system == null ||  system.state != AmtSystemObjState.Enabled) 
				return false;

			try
			{
				int indexColumn = 1;
				Excel.Application excelobj;
				Excel.Range oRange = null;
				Excel.Font tmpfont = null;

				Excel._Workbook wbobj = null;
				Excel._Worksheet wsobj = null;
				
				excelobj = new Excel.Application();	
				excelobj.Visible = false;

				// If output file already exist, we just need open it and append data
				if( File.Exists(savepath) )
				{					
					wbobj = excelobj.Workbooks.Open(savepath,0,false,5,"", "",false,Excel.XlPlatform.xlWindows, "", true, false, 0, true, false, false); 
					wsobj = (Excel._Worksheet) wbobj.Sheets["System Mother Board Serial No"];
				}
				// Otherwise we need create a new file
				else
				{
					wbobj = excelobj.Workbooks.Add(System.Reflection.Missing.Value);
					wsobj = (Excel._Worksheet) wbobj.Sheets["Sheet1"];
					// Sheet name
					wsobj.Name = "System Mother Board Serial No";
				}

				AmtHardwareBaseBoard bb = system.Assets.GetBaseBoard();
				if( bb != null )
				{
					// Get the current line
					wsobj.Cells[wsobj.UsedRange.Rows.Count+Math.Min(iRowCount,1),indexColumn] = bb.SerialNumber;
					indexColumn ++;
					iRowCount++;
				}

				wsobj.UsedRange.Rows.AutoFit();
				wsobj.UsedRange.Columns.AutoFit();

				// Existence is checked again because it decides between Save on an opened file and
				// SaveAs on a new one.
				if( File.Exists(savepath) )
					wbobj.Save();
				else
					wbobj.SaveAs(savepath,System.Reflection.Missing.Value,Type.Missing,Type.Missing,
						Type.Missing,Type.Missing,Excel.XlSaveAsAccessMode.xlNoChange,Type.Missing,Type.Missing,
						Type.Missing,Type.Missing,Type.Missing);
				wbobj.Close(false,savepath,Type.Missing);
				excelobj.Quit();
				if( !Marshal.IsComObject(excelobj) ) return true;	// a stand-in of Excel has no COM references to release

				// The COM objects are released after Quit so that the Excel process can end.
				if( tmpfont != null ) Marshal.ReleaseComObject(tmpfont);
				if( oRange != null )  Marshal.ReleaseComObject(oRange);
				if( wsobj != null )   Marshal.ReleaseComObject(wsobj);
				if( wbobj != null )   Marshal.ReleaseComObject(wbobj);
				if( excelobj != null ) Marshal.ReleaseComObject(excelobj);
			}
			catch
			{
				try
				{
					if(!File.Exists(savepath))
					{
						MessageBox.Show(Program.m_ResourceManager.GetString("Errorexportexcelmsg"), Program.m_ResourceManager.GetString("Errorexportexcelmsgtle"));
					}

					StreamWriter fileTxt = new StreamWriter(savepath,true);
					AmtHardwareBaseBoard bb = system.Assets.GetBaseBoard();

					if( bb != null )
					{
						fileTxt.Write(bb.SerialNumber);
						fileTxt.Write('\t');
					}
					else
						fileTxt.Write("\t\t\t");	
					
					fileTxt.Write(fileTxt.NewLine);
					fileTxt.Close();
				}
				catch
				{
					MessageBox.Show(Program.m_ResourceManager.GetString("Exportfailmsg"), Program.m_ResourceManager.GetString("Errorexportexcelmsgtle"));
					return false;
				}
			}
			return true;
		}

		static public bool ExportConfigToExcel(AmtSystem system,string savepath)
		{
			if( system == null ||  system.state != AmtSystemObjState.Enabled)
				return false;

			String[] excelHeader = { "Host Name","CPU Info","MB Manu","MB Prod","MB Version","MB Serial No","RAM","HDD" };
			
			try
			{
				int indexColumn = 1;
				Excel.Application excelobj;
				Excel.Range oRange = null;
				Excel.Font tmpfont = null;

				Excel._Workbook wbobj = null;
				Excel._Worksheet wsobj = null;
				
				excelobj = new Excel.Application();	
				excelobj.Visible = false;

				if(File.Exists(savepath))
				{					
					wbobj = excelobj.Workbooks.Open(savepath,0,false,5,"", "",false,Excel.XlPlatform.xlWindows, "", true, false, 0, true, false, false); 
					wsobj = (Excel._Worksheet) wbobj.Sheets["System Info"];
				}
				else
				{
					wbobj = excelobj.Workbooks.Add(System.Reflection.Missing.Value);
					wsobj = (Excel._Worksheet) wbobj.Sheets["Sheet1"];
					wsobj.Name = "System Info";
				}
				
				// Write Excel Header
				if(wsobj.Cells[1,1].ToString() != excelHeader[0].ToString())
				{
					oRange = wsobj.get_Range("A1","H1");
					tmpfont = oRange.Font;
					tmpfont.Bold = true;
					oRange.set_Value(System.Reflection.Missing.Value, excelHeader); 
				}
				indexColumn = 1;

				// Each system gets a new row one past the used range. The later cells use the same
				// row count, which now includes this row.
				wsobj.Cells[wsobj.UsedRange.Rows.Count+1,indexColumn] = system.HostName;
				indexColumn++;
				
				AmtHardwareProcessor[] processors = system.Assets.GetProcessors();
				String strCPU = null;
				if( processors != null )
				{
					wsobj.Cells[wsobj.UsedRange.Rows.Count,indexColumn] = "";
					foreach(AmtHardwareProcessor cpu in processors)
					{
						strCPU = strCPU + cpu.Version.ToString() + " ";
					}
					wsobj.Cells[wsobj.UsedRange.Rows.Count,indexColumn] = strCPU;
				}
				indexColumn ++;

				AmtHardwareBaseBoard bb = system.Assets.GetBaseBoard();
				if( bb != null )
				{
					wsobj.Cells[wsobj.UsedRange.Rows.Count,indexColumn] = bb.Manufacturer;
					indexColumn ++;

					wsobj.Cells[wsobj.UsedRange.Rows.Count,indexColumn] = bb.Product;
					indexColumn ++;

					wsobj.Cells[wsobj.UsedRange.Rows.Count,indexColumn] = bb.Version;
					indexColumn ++;

					wsobj.Cells[wsobj.UsedRange.Rows.Count,indexColumn] = bb.SerialNumber;
					indexColumn ++;
				}
				else
					indexColumn += 4;

				String ramInfo = null;
				AmtHardwareMemoryModule[] mem = system.Assets.GetMemoryModules();
				int i=1;
				if( mem != null )
				{
					foreach(AmtHardwareMemoryModule mem_mod in mem)
					{
						ramInfo = ramInfo + i.ToString() + "-" + mem_mod.Type + " " +
							(mem_mod.Size/1024).ToString() + " MB\n";
						i++;
					}
					wsobj.Cells[wsobj.UsedRange.Rows.Count,indexColumn] = ramInfo;
		
				}
				indexColumn ++;

				String hddInfo = null;
				AmtHardwareMediaDevice[]  media = system.Assets.GetMediaDevices();
				if(media != null)
				{
					ulong media_size;
					foreach(AmtHardwareMediaDevice media_drive in media)
					{
						media_size = media_drive.MaxMediaSize;
						// Media size comes in bytes, and dividing by 1048576 gives MB. For
						// example, 500107862016 becomes 476940.
						media_size = media_size/(1024*1024);
						hddInfo = hddInfo + media_drive.SerialNumber.ToString()+"\n"+media_size.ToString()+" MB "+media_drive.ModelNumber.ToString()+"\n";
					}
					wsobj.Cells[wsobj.UsedRange.Rows.Count,indexColumn] = hddInfo;
		
				}
				
				wsobj.UsedRange.Rows.AutoFit();
				wsobj.UsedRange.Columns.AutoFit();

				if( File.Exists(savepath) )
					wbobj.Save();
				else
					wbobj.SaveAs(savepath,System.Reflection.Missing.Value,Type.Missing,Type.Missing,
						Type.Missing,Type.Missing,Excel.XlSaveAsAccessMode.xlNoChange,Type.Missing,Type.Missing,
						Type.Missing,Type.Missing,Type.Missing);

				wbobj.Close(false,savepath,Type.Missing);
				excelobj.Quit();
				if( !Marshal.IsComObject(excelobj) ) return true;	// a stand-in of Excel has no COM references to release

				if( tmpfont != null ) Marshal.ReleaseComObject(tmpfont);
				if( oRange != null )  Marshal.ReleaseComObject(oRange);
				if( wsobj != null )   Marshal.ReleaseComObject(wsobj);
				if( wbobj != null )   Marshal.ReleaseComObject(wbobj);
				if( excelobj != null ) Marshal.ReleaseComObject(excelobj);
			}
			catch
			{
				try
				{
					// The text fallback writes the header line only when it creates the file, then
					// appends one tab-separated row per system.
					if( !File.Exists(savepath) ) 		// write head
					{
						MessageBox.Show(Program.m_ResourceManager.GetString("Errorexportexcelmsg"), Program.m_ResourceManager.GetString("Errorexportexcelmsgtle"));
						StreamWriter fileTxt = new StreamWriter(savepath,false);
						for(int col=0,iMaxLen = excelHeader.Length;col<iMaxLen;col++)
						{
							fileTxt.Write(excelHeader[col]);
							if( col < (iMaxLen-1) )
								fileTxt.Write("\t");
						}
						fileTxt.Write(fileTxt.NewLine);

						fileTxt.Close();
					}
					StreamWriter fileTxt2 = new StreamWriter(savepath,true);
					fileTxt2.Write(system.HostName);
					fileTxt2.Write('\t');

					AmtHardwareProcessor[] processors = system.Assets.GetProcessors();
					String strCPU = null;
					if( processors != null )
					{ 
						foreach(AmtHardwareProcessor cpu in processors)
							strCPU = strCPU + cpu.Version.ToString() + " ";
						fileTxt2.Write(strCPU);
						fileTxt2.Write('\t');
					}
					else
						fileTxt2.Write('\t');

					AmtHardwareBaseBoard bb = system.Assets.GetBaseBoard();
					if( bb != null )
					{
						fileTxt2.Write(bb.Manufacturer);
						fileTxt2.Write('\t');

						fileTxt2.Write(bb.Product);
						fileTxt2.Write('\t');

						fileTxt2.Write(bb.Version);
						fileTxt2.Write('\t');

						fileTxt2.Write(bb.SerialNumber);
						fileTxt2.Write('\t');
					}
					else
						fileTxt2.Write("\t\t\t\t");

					AmtHardwareMemoryModule[] mem = system.Assets.GetMemoryModules();
					String strMem = null;
					int i= 1;
					if( mem != null )
					{
						foreach(AmtHardwareMemoryModule mem_mod in mem)
						{
							ulong mem_size = mem_mod.Size/1024;
							strMem = strMem + i.ToString() + "-" + mem_size.ToString() + " MB ";
							i++;
						}
						fileTxt2.Write(strMem);
						fileTxt2.Write('\t');
					}
					else
						fileTxt2.Write('\t');

					AmtHardwareMediaDevice[]  media = system.Assets.GetMediaDevices();
					String strImg = null;
					if(media != null)
					{
						ulong media_size;
						foreach(AmtHardwareMediaDevice media_drive in media)
						{
							media_size = media_drive.MaxMediaSize;
							media_size = media_size/(1024*1024);
							strImg = strImg + media_size.ToString() + " MB "+media_drive.ModelNumber.ToString();
						}
						fileTxt2.Write(strImg);
						fileTxt2.Write('\t');
					}
					else
						fileTxt2.Write('\t');

					fileTxt2.Write(fileTxt2.NewLine);
					fileTxt2.Close();
				}
				catch
				{
					MessageBox.Show(Program.m_ResourceManager.GetString("Exportfailmsg"), Program.m_ResourceManager.GetString("Errorexportexcelmsgtle"));
					return false;
				}
			}
			return true;
		}
		#endregion

		#region pAsf functions
		/// <summary>
		/// Reads from the computer nvram (pasf flaf system), saves the data to a 
		/// file that is defined by the user
		/// </summary>
		/// <param name="computer"></param>
		public static void ReadFromNVRAM(AmtSystem computer)
		{
			AmtApplication app = null;

			app = computer.Storage.LocateApplication( ENTERPRISE_NAME, VENDOR_NAME, APPLICATION_NAME );
			if( app == null )
			{				
				MessageBox.Show(Program.m_ResourceManager.GetString("NodataNVRAM"), Program.m_ResourceManager.GetString("NOdatatle"));
				return;
			}
			AmtStorageBlock[] blocks = computer.Storage.GetStorageBlocks( app );

			AmtStorageBlock block = null;

			if( blocks != null )
			{
				foreach( AmtStorageBlock currBlock in blocks )
				{
					if ( STORAGE_BLOCK_NAME == currBlock.Name )
					{
						block = currBlock;
						break;
					}
				}
			}

			if( block == null )
			{				
				MessageBox.Show(Program.m_ResourceManager.GetString("NodataNVRAM"), Program.m_ResourceManager.GetString("NOdatatle"));
				return;
			}
			try
			{
				// Read all block  
				Byte[] buffer = new Byte[block.Size];
				buffer = block.ReadBlock();

				// Extract ( file name length, file name, file size, file data ) from buffer
				uint FILE_NAME_LENGTH = buffer[0];
				Byte[] cFILE_NAME = new Byte[FILE_NAME_LENGTH];
				for( uint iIndex = 0; iIndex < FILE_NAME_LENGTH; iIndex++ )
				{
					cFILE_NAME[iIndex] = buffer[iIndex+1];
				}

				// The size is rebuilt low byte first, matching how WriteToNVRAM stores it. For
				// example, bytes 0x10,0x27,0x00,0x00 give 10000.
				uint FILE_SIZE = (uint)buffer[FILE_NAME_LENGTH+1] | ((uint)buffer[FILE_NAME_LENGTH+2] << 8) | ((uint)buffer[FILE_NAME_LENGTH+3] << 16) | ((uint)buffer[FILE_NAME_LENGTH+4] << 24);

				Byte[] cFILE_DATA = new Byte[FILE_SIZE];
				for( uint iIndex = 0; iIndex < FILE_SIZE; iIndex++ )
				{
					// The data starts 5 bytes past the name: one length byte plus four size bytes.
					cFILE_DATA[iIndex] = buffer[iIndex+FILE_NAME_LENGTH+5];
				}

				// Save data to file
				SaveFileDialog saveDialog = new SaveFileDialog();
				saveDialog.Title ="Save to File";
				// The stored name is offered as the default save name. Each name character was
				// written as one byte, so only names with characters below 256 round-trip.
				saveDialog.FileName = Encoding.GetEncoding(28591).GetString(cFILE_NAME);
				saveDialog.Filter="All files (*.*)|*.*";
				// If the user cancels, the read data is dropped and nothing is written.
				if( DialogResult.OK != saveDialog.ShowDialog())
					return;
				FileStream sFile = new FileStream(saveDialog.FileName,System.IO.FileMode.Create);
				sFile.Write(cFILE_DATA,0,(int)FILE_SIZE);
				sFile.Close();
			}
			catch
			{
				MessageBox.Show(Program.m_ResourceManager.GetString("Readerrormsg"), Program.m_ResourceManager.GetString("Readerrormsgtle"));
			}

		}

		/// <summary> 
		/// Erases all the pasf storage on NVRAM
		/// </summary>
		/// <param name="computer"></param>
		public static void EraseNRAM(AmtSystem computer)
		{
			// Applications are removed before enterprise entries. The first failure stops the
			// erase and leaves the remaining entries in place.
			AmtApplication[] apps = computer.Storage.GetRegisteredApplications();
			AmtCallStatus status;
			if(apps !=null)
			{ 
				foreach(AmtApplication app in apps)
				{
					status = computer.Storage.RemoveApplication(app);
					if (status != AmtCallStatus.AMT_SUCCESS)
					{
						MessageBox.Show(Program.m_ResourceManager.GetString("Erasefailedmsg"), Program.m_ResourceManager.GetString("Erasefailtle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}
			}
			AmtEnterprise[] enterprises = computer.Storage.GetEnterpriseEntries();
			if(enterprises !=null)
			{
				foreach(AmtEnterprise enter in enterprises)
				{
					status = computer.Storage.RemoveEnterpriseEntry(enter);
					if (status !=AmtCallStatus.AMT_SUCCESS)
					{
						MessageBox.Show(Program.m_ResourceManager.GetString("Erasefailedmsg"), Program.m_ResourceManager.GetString("Erasefailtle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}
			}

			MessageBox.Show(Program.m_ResourceManager.GetString("Erasesuccessmsg"), Program.m_ResourceManager.GetString("Erasemsgtle"));
		}

		/// <summary>
		/// Sends data from a file defined by a user to the computer NVRAM 
		/// using PASF FLAG systems.
		/// </summary>
		/// <param name="computer"></param>
		public static void WriteToNVRAM(AmtSystem computer)
		{
			uint available_non_partner_storage = 0;

			AmtEnterprise enterprise = null; 
			AmtApplication app = null; 
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.Title ="Load from File";
            openFileDialog1.Filter="All files (*.*)|*.*";

			FileStream mFile = null;
			if( DialogResult.OK != openFileDialog1.ShowDialog())
				return;
			// The path is split on directory separators and the last piece is kept as the bare file name.
			char[] splitter = {'\\',Path.DirectorySeparatorChar};
			String[] tmpArray = openFileDialog1.FileName.Split(splitter);
			String fileName = tmpArray[tmpArray.Length-1];

			uint fileDataSize_dword = 0;

			// The name length must fit in the single length byte at the start of the block.
			if( fileName.Length > FILE_NAME_MAX_LEN )
			{				
				MessageBox.Show(Program.m_ResourceManager.GetString("Filenameerrormsg"), Program.m_ResourceManager.GetString("Filenameerroetle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			try
			{
				mFile = new FileStream(openFileDialog1.FileName,System.IO.FileMode.Open);
			}
			catch
			{
				MessageBox.Show(Program.m_ResourceManager.GetString("Fileopenerror"), Program.m_ResourceManager.GetString("Fileopenerrortle"));
				return;
			}
			// An empty file is refused, so a stored block always carries at least one data byte.
			if( 0 == mFile.Length )
			{
				MessageBox.Show(Program.m_ResourceManager.GetString("Fileemptymsg"), Program.m_ResourceManager.GetString("Fileemptymsgtitle"));
				mFile.Close();
				return;
			}

			// This is the total bytes the block must hold: 1 name-length byte, the name, 4 size
			// bytes and the data. A 10000-byte file named "a.txt" needs 10000+4+5+1 = 10010.
			fileDataSize_dword = (uint) (mFile.Length+FILE_SIZE_LEN+fileName.Length+FILE_NAME_STORAGE_SIZE);

			// The check runs before anything on the PC is touched, so an oversized file leaves the
			// existing storage as it was.
			if( fileDataSize_dword > STORAGE_BLOCK_SIZE )
			{
				MessageBox.Show(Program.m_ResourceManager.GetString("Fileerrormsg"), Program.m_ResourceManager.GetString("Fileerroemsgtle"));
				mFile.Close();
				return;			
			}
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			// Check if a specific application has already been registered - if so, remove it. 
			app = computer.Storage.LocateApplication( ENTERPRISE_NAME, VENDOR_NAME, APPLICATION_NAME );
			if( app != null )
			{
				AmtStorageBlock[] blocks = computer.Storage.GetStorageBlocks( app );

				foreach( AmtStorageBlock block in blocks )
				{
					block.Remove();
				}
			}

			// How many non partner NVRAM storage is available ? 
			GlobalStorageAttributesType tmpStorage = null;
			tmpStorage = computer.Storage.GetStorageAttributes();

			// Free space is total storage minus what is already allocated. The earlier removal of
			// old blocks is counted in it.
			available_non_partner_storage = tmpStorage.TotalStorage - tmpStorage.TotalAllocatedStorage;
			if( available_non_partner_storage == 0 )
			{
				System.Windows.Forms.Cursor.Current = Cursors.Default;
				mFile.Close();
				MessageBox.Show(Program.m_ResourceManager.GetString("NVRAMfullmsg"), Program.m_ResourceManager.GetString("NVRAMfullmsgtle"));
				return;
			}

			try
			{
				if( fileDataSize_dword > available_non_partner_storage )
				{
					System.Windows.Forms.Cursor.Current = Cursors.Default;
					mFile.Close();
					MessageBox.Show(Program.m_ResourceManager.GetString("NVRAMwriteerrormsg"), Program.m_ResourceManager.GetString("NVRAMwriteerrormsgtle"));
					return;
				}

				uint Block_Size_dword = 0;

				// Storage Block Size must be a factor of 4096
				if( (fileDataSize_dword % 4096) == 0 )
				{
					Block_Size_dword = fileDataSize_dword;
				}
				else
				{
					uint sizeDevideResult = fileDataSize_dword / 4096;
					Block_Size_dword = (sizeDevideResult*4096) + 4096;
				}

				// Write the file data into new block 
				if( app == null ) // just in case that more than a single file will be downloaded
				{ 
					// Retrieve the enterprise entry ROOT
					enterprise = null;
					AmtEnterprise[] enterprises = computer.Storage.GetEnterpriseEntries();
					foreach (AmtEnterprise enter in enterprises)
					{
						if( ENTERPRISE_NAME == enter.Name )
						{
							enterprise = enter;
							break;
						}
					}
					if( enterprise == null )
						enterprise = computer.Storage.AddEnterpriseEntry( ENTERPRISE_NAME );

					// Add a class descriptor for specific vendor and application
					AmtStorageAlloc curAllocation = null;				
					AmtStorageAlloc[] allocs = computer.Storage.GetStorageAllocations();
					if(allocs!=null)
					{
						foreach (AmtStorageAlloc alloc in allocs)
						{
							if( APPLICATION_NAME == alloc.SnrpEntryApplicationName && VENDOR_NAME == alloc.SnrpEntryVendorName)
							{
								curAllocation = alloc;
								break;
							}
						}
					}
					if( curAllocation == null )
						curAllocation = computer.Storage.AddStorageFpaclEntry( VENDOR_NAME, APPLICATION_NAME, MAX_PARTNER_STORAGE_SIZE );
			
					computer.Storage.AllocateBlock( ENTERPRISE_NAME, VENDOR_NAME, APPLICATION_NAME, STORAGE_BLOCK_NAME, Block_Size_dword);
					// The application is looked up again after allocation, because the blocks
					// below are enumerated through it.
					app = computer.Storage.LocateApplication( ENTERPRISE_NAME, VENDOR_NAME, APPLICATION_NAME );
				}

				// Remove the existing blocks and realloc
				{
					AmtStorageBlock[] blocks = computer.Storage.GetStorageBlocks( app );

					foreach (AmtStorageBlock block in blocks)
					{
						block.Remove();
					}
				}
				
				AmtStorageBlock dataBlock = computer.Storage.AllocateBlock( app, STORAGE_BLOCK_NAME, Block_Size_dword );

				Byte[] data = new Byte[mFile.Length];
				// The buffer is sized exactly to the payload, not to the rounded block size.
				Byte[] dataBlockBuffer = new Byte[mFile.Length+FILE_SIZE_LEN+fileName.Length+FILE_NAME_STORAGE_SIZE];

				mFile.Read(data,0,(int)(mFile.Length));

				// construct the buffer 
				dataBlockBuffer[0] = (Byte)fileName.Length;				
				int index = 0;
				char[] tmpFileName = fileName.ToCharArray();
				for ( index=0; index < (Byte)fileName.Length; index++ )
				{
					// Each character is stored as one byte. Convert.ToByte throws for characters
					// above 255, and that throw lands in the catch below.
					dataBlockBuffer[index+1] = Convert.ToByte(tmpFileName[index]);
				}
				// The file length is stored in four bytes, low byte first, right after the name.
				dataBlockBuffer[fileName.Length+1] = (Byte)(  mFile.Length         & 0x00ff);
				dataBlockBuffer[fileName.Length+2] = (Byte)( (mFile.Length & 0xff00)>> 8 );
				dataBlockBuffer[fileName.Length+3] = (Byte)((mFile.Length & 0x00ff0000)>>16);
				dataBlockBuffer[fileName.Length+4] = (Byte)((mFile.Length & 0xff000000)>>24);

				// The file data is copied to offset name length + 5, after the length byte and the
				// four size bytes.
				for ( index = fileName.Length+5; index < fileDataSize_dword; index++ )
				{
					dataBlockBuffer[index] = data[index-(fileName.Length+5)];
				}

				// A failed write only shows a message. The block allocated above stays in place.
				if( !dataBlock.WriteBlock( dataBlockBuffer ) )
				{					
					MessageBox.Show(Program.m_ResourceManager.GetString("NVRAMwriteerrormsg2"), Program.m_ResourceManager.GetString("NVRAMwriteerrormsgtle"));
				}
				System.Windows.Forms.Cursor.Current = Cursors.Default;
				mFile.Close();	
			}
			catch
			{
				// The cursor is restored on every exit through the catch, which covers failures
				// from the storage calls and the write.
				System.Windows.Forms.Cursor.Current = Cursors.Default;
				if( mFile != null ) mFile.Close();
				MessageBox.Show(Program.m_ResourceManager.GetString("ErrorNVRAMmsg"), Program.m_ResourceManager.GetString("ErrorNVRAMmsgtle"));
			}
		}
		
		#endregion

		#region Local Fqdn

		/// <summary>
		/// Returns Amt the FQDN required for TLS DAsh negotiations
		/// </summary>
		private static string GetLocalFqdnCache = null;
		public static string GetLocalFqdn()
		{
			// The first non-empty DNS suffix found is cached for the process. Later network
			// changes are not picked up.
			if(GetLocalFqdnCache != null)
				return GetLocalFqdnCache;

			NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
			
			if(adapters.Length == 0)
				return null;

			foreach (NetworkInterface adapter in  adapters)
			{
				IPInterfaceProperties properties = adapter.GetIPProperties();
				string dns_suffix = properties.DnsSuffix;
				if(dns_suffix != null &&  dns_suffix.Length >0)
				{
					// The FQDN is the local host name plus the adapter's suffix, for example "pc1"
					// with "corp.local" gives "pc1.corp.local".
					GetLocalFqdnCache = Dns.GetHostName() + "." + dns_suffix;
					return GetLocalFqdnCache;
				}
			}

			// If no adapter has a DNS suffix, null is returned and nothing is cached, so the next
			// call searches again.
			return null;
		}
		#endregion

		#region networking

		// Sends an arp request for each computer to make sure it exists before AMT
		// access is made, to prevent the GUI freezing when a computer is missing.
		public static bool GetNetworkStatus(AmtSystem system)
		{
			byte [] macAdr = new byte[MAX_ADAPTER_ADDRESS_LENGTH];
			int len = macAdr.Length;
			int retval = 0;
			int Dest = 0;
			IPHostEntry dnsEntry = null;
			// The DNS name is resolved only until a name has been found. Later calls use the
			// cached DnsIPaddress instead.
			if(!system.boDNSNameFound)
			{
				dnsEntry = system.GetDnsEntry();
				// If DNS gives no answer, the PC is reported reachable rather than blocking
				// access.
				if(dnsEntry == null)	// Ignore errors for DNS when DNS service is down.
				{
					return true;
				}
				// The raw network-order bytes are reinterpreted as an int, which is the form
				// SendARP takes.
				Dest = BitConverter.ToInt32(IPAddress.Parse(dnsEntry.AddressList[0].ToString()).GetAddressBytes(), 0);
			}
			else
			{
				Dest = BitConverter.ToInt32(IPAddress.Parse(system.DnsIPaddress.ToString()).GetAddressBytes(), 0);
			}
			MIB_IPNETROW entry = get_MIB_IPNETROW(Dest);
			// The cached ARP entry is removed first, so SendARP has to get a fresh reply and
			// cannot succeed from the cache.
			DeleteIpNetEntry(ref entry);
			// This tries up to ARP_RETRY (3) times and stops at the first success, where a return
			// value of 0 means a reply was received.
			for( int i=0; i<ARP_RETRY; i++ )
			{
				retval = SendARP(Dest, 0, macAdr, ref len);
				if(retval == 0)
					break;	
			}
            if (retval != 0) 
			{
				MessageBox.Show( Program.m_ResourceManager.GetString("Networkerrormsg"), Program.m_ResourceManager.GetString("Networkerrormsgtle"));
				return false;
			}
			return true;
		}
		#endregion
		#region static functions

		/// <summary>
		/// This holds the text still to print. PrintAssets_PrintPage consumes it page by page, so
		/// only one print job may use it at a time.
		/// </summary>
		private static string strAssetsAndPoliciesToPrint = null;

		/// <summary>
		/// This function calls the print previwe dialog containing Assets 
		/// and Master policy names in printer friendly manner.
		/// </summary>
		/// <param name="printAssetsFlag"> If true, Assets will be printed.</param>
		/// <param name="printPolicyFlag"> If true, Policy Names with their filter 
		///   will be printed.</param>
		/// <param name="printHeader"> This string will be printed as header.</param>
		/// <param name="rootNode"> Pass the tree as TreeNode.</param>
		public static void PrintAssetsAndPolicy(
											    bool printAssetsFlag, 
												bool printPolicyFlag,
											    string printHeader,
												TreeNode rootNode)
		{
			#region Construct the string
			String Assets_MajorInfo = null;
			String Policy_MajorInfo = null;
			// String to construct full string

			strAssetsAndPoliciesToPrint = null;

			// Only checked nodes whose system is Enabled contribute. Every checked node's Tag must
			// be an AmtSystem.
			foreach(TreeNode n in rootNode.Nodes)
			{
				if(n.Checked == true)
				{
					AmtSystem computer = (AmtSystem)n.Tag;

					if( computer.state == AmtSystemObjState.Enabled )
					{
						strAssetsAndPoliciesToPrint = strAssetsAndPoliciesToPrint + HOST_NAME_HEADER + computer.HostName + "\n";
						if( printAssetsFlag )
						{
							Assets_MajorInfo = null;
							// Retrieve the cpu information from the system
							AmtHardwareProcessor[] prrocessors = computer.Assets.GetProcessors();
							Assets_MajorInfo += CPU_INFO_HEADER;
							foreach(AmtHardwareProcessor pr in prrocessors)
							{
								Assets_MajorInfo = Assets_MajorInfo +  pr.Version.ToString() + "\n";
							}

							// Retrieve mother board information from the system
							AmtHardwareBaseBoard bb = computer.Assets.GetBaseBoard();
							if( bb  != null )
							{
								Assets_MajorInfo = Assets_MajorInfo + MB_MANUFAC_HEADER + bb.Manufacturer.ToString() + "\n";
								Assets_MajorInfo = Assets_MajorInfo + MB_PRODUCT_HEADER + bb.Product.ToString() + "\n";
								Assets_MajorInfo = Assets_MajorInfo + MB_VERSION_HEADER + bb.Version.ToString() + "\n";
								Assets_MajorInfo = Assets_MajorInfo + MB_SERIALNUMBER_HEADER + bb.SerialNumber.ToString() + "\n";
							}

							// Retrieve RAM information from the system
							UInt64 mem_size;
							uint index = 1;
							AmtHardwareMemoryModule[]  memory = computer.Assets.GetMemoryModules();
							Assets_MajorInfo += RAM_INFO_HEADER;
							foreach(AmtHardwareMemoryModule mem_mod in memory)
							{
								mem_size = mem_mod.Size/1024;
								Assets_MajorInfo = Assets_MajorInfo + index.ToString() + "-" + mem_size.ToString() + " MB ";
								index++;
							}
							Assets_MajorInfo = Assets_MajorInfo + "\n";

							// Retrieve hard disk information from the system
							UInt64 media_size;
							index = 1;
							AmtHardwareMediaDevice[]  media = computer.Assets.GetMediaDevices();
							Assets_MajorInfo += HARD_DISK_INFO_HEADER +"\n";
							foreach(AmtHardwareMediaDevice media_drive in media)
							{
								// Notes: AMT gives the size in bytes. A single division by
								//  1048576 (1024*1024) gives it in MB.
								media_size = media_drive.MaxMediaSize/(1024*1024);
								Assets_MajorInfo = Assets_MajorInfo + index.ToString() + "-" + media_size.ToString() + " MB " + media_drive.ModelNumber.ToString() + "\n";
								index++;
							}
							strAssetsAndPoliciesToPrint = strAssetsAndPoliciesToPrint + Assets_MajorInfo + "\n\n";
						}
						if( printPolicyFlag )
						{
							Policy_MajorInfo = null;
							uint curPolicyIndex;
							uint curFilterIndex;
							String tempString = null;
							Policy_MajorInfo += POLICY_HEADER;
							CircuitBreakerPolicyInfoType[] policyInfo = computer.CircuitBreaker.GetCircuitBreakerPolicies();
							curPolicyIndex = 0;
							foreach(CircuitBreakerPolicyInfoType policy in policyInfo)
							{
								++curPolicyIndex;
								Policy_MajorInfo += policy.Policy.PolicyName.ToString();
								Policy_MajorInfo += "\n";

								Policy_MajorInfo += FILTER_HEADER;
								uint[] filters = policy.Policy.FilterCreationHandles;			// List of filters in the policy
								tempString = null;
								curFilterIndex = 0;
								if( filters == null )
									Policy_MajorInfo += FILTERS_LIST_EMPTY;
								else
								{
									foreach(uint filter in filters)
									{
										CircuitBreakerFilterInfoType filterInfo = computer.CircuitBreaker.GetCircuitBreakerFilter(filter);
										
										// The descriptions depend on the names given by the filter
										// builders above. Substring(9) strips the nine-character
										// "FltDrpTCP" or "FltDrpUDP" prefix to leave the port.
										if(filterInfo.Filter.FilterName.CompareTo("NoPing")==0)
										{
											++curFilterIndex;
											tempString = tempString + curFilterIndex.ToString() + "." + filterInfo.Filter.FilterName + " - Filter is used to block Ping commands";
										}
										else if(filterInfo.Filter.FilterName.StartsWith("FltDrpTCP"))
										{		
											++curFilterIndex;
											tempString = tempString + curFilterIndex.ToString() + "." + filterInfo.Filter.FilterName + " - Filter is used to block the TCP port number " + filterInfo.Filter.FilterName.Substring(9);
										}
										else if(filterInfo.Filter.FilterName.StartsWith("FltDrpUDP"))
										{
											++curFilterIndex;
											tempString = tempString + curFilterIndex.ToString() + "." + filterInfo.Filter.FilterName + " - Filter is used to block the UDP port number " + filterInfo.Filter.FilterName.Substring(9);
										}
										else if(filterInfo.Filter.FilterName.CompareTo("PassThruLocal")==0)
										{
											++curFilterIndex;
											tempString = tempString + curFilterIndex.ToString() + "." + filterInfo.Filter.FilterName + " - Filter is used to Pass thru local acess";
										}
										else
										{
											++curFilterIndex;
											tempString = tempString + curFilterIndex.ToString() + "." + filterInfo.Filter.FilterName;
										}
										tempString += "\n";
									}

									Policy_MajorInfo = Policy_MajorInfo + "\n" + tempString;
								}
							}								
							if( 0 == curPolicyIndex )
								Policy_MajorInfo += POLICY_LIST_EMPTY;
			
							strAssetsAndPoliciesToPrint = strAssetsAndPoliciesToPrint + Policy_MajorInfo + "\n\n";
						}
					}
				}
			}

			// The header is added only when at least one system produced text. Otherwise the user
			// is told there is nothing to print and no dialog opens.
			if( strAssetsAndPoliciesToPrint != null )
				strAssetsAndPoliciesToPrint = printHeader + strAssetsAndPoliciesToPrint;
			else
			{
				MessageBox.Show(Program.m_ResourceManager.GetString("Nodatamsg"), Program.m_ResourceManager.GetString("Nodatamsgtle"));
				return;
			}
		
			#endregion
			
			#region Print the string with options
            PrintDialog myPrintDialog = new PrintDialog();

            PrintDocument doc = new PrintDocument();
            
			doc.PrintPage += new PrintPageEventHandler(PrintAssets_PrintPage);
            // The document is printed only if the user confirms the print dialog.
            if (DialogResult.OK == myPrintDialog.ShowDialog())
            {
                doc.PrinterSettings = myPrintDialog.PrinterSettings;
                doc.Print();
            }			
			#endregion
		}
		
		// This routine is used to print Assets and Policy in receptive print-friendly manner.
		/// <summary>
		/// This is event handled used to set the parameter for printing Assets and Policy values
		/// </summary>
		
		// Create font
		private static Font TIMES_NEW_ROMAN_SIZE_12 = new Font("TIMES NEW ROMAN", 12);

		/// <summary>
		/// MeasureString reports how many characters fit inside the margins. Those characters are
		/// cut off after drawing, and pages continue until the string is empty.
		/// </summary>
		private static void PrintAssets_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{		
			int charsFitted = 0;
			int linesFitted = 0;
			
			// Find the size of the string.
			e.Graphics.MeasureString(strAssetsAndPoliciesToPrint, TIMES_NEW_ROMAN_SIZE_12, e.MarginBounds.Size,
				StringFormat.GenericTypographic, out charsFitted, out linesFitted);

			// Draw the page.
			e.Graphics.DrawString(strAssetsAndPoliciesToPrint, TIMES_NEW_ROMAN_SIZE_12, Brushes.Black, 
				e.MarginBounds, StringFormat.GenericTypographic);

			// Remove the portion of the string that has been printed.
			strAssetsAndPoliciesToPrint = strAssetsAndPoliciesToPrint.Substring(charsFitted);

			// Check to see if more pages are to be printed.
			e.HasMorePages = (strAssetsAndPoliciesToPrint.Length > 0);
		}

		public static void DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			Rectangle rect = e.Bounds;
			Brush yellowBrush = new SolidBrush(Color.FromArgb(254, 251, 196));
			Pen blackPen = new Pen(Color.Black);
			Graphics g = e.Graphics;

			g.FillRectangle( yellowBrush , rect );
			
			// The rectangle is grown by one pixel and shortened by two so that neighbouring
			// headers share border lines.
			rect.Inflate(1,1);
			rect.Height = rect.Height -2 ;
			g.DrawRectangle( blackPen , rect );

			yellowBrush.Dispose();
			blackPen.Dispose();
			
			using(StringFormat sf = new StringFormat())
			{
				sf.Alignment = StringAlignment.Center;
				using( Font f = new Font("Arial" , 9 , FontStyle.Bold ) )
				{
					g.DrawString(e.Header.Text,f,Brushes.Black, e.Bounds,sf);
					f.Dispose();
				}
				sf.Dispose();
			}
		}

		// This function is used to print the details of the ListView in the color 
		// which is required. 
		// 1) Even numbered lines are colored with special color 
		// 2) Events in the first column are shown with an icon for their severity
		public static void DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			// First part is used to set the color of particular cell depending on condition.
			using(StringFormat sf = new StringFormat())
			{
				// Set the alignment -- This is same as that in the listview.
				switch(e.Header.TextAlign)
				{
					case HorizontalAlignment.Center :
						sf.Alignment = StringAlignment.Center;
						break;
					case HorizontalAlignment.Right:
						sf.Alignment = StringAlignment.Far;
						break;
				}
				// Now color the cells
				Rectangle rect = e.Bounds;
				Brush greyBrush = new SolidBrush( Color.FromArgb(230, 230, 230));
				Graphics g = e.Graphics;
				// Even rows get the grey background, which gives alternating row shading.
				if( e.ItemIndex % 2 == 0)
					g.FillRectangle( greyBrush, rect );
				greyBrush.Dispose();

				int x,y;
				ListViewItem item = e.Item;
				
				if( item.GetType() == typeof( ListViewItem ) && e.ColumnIndex == 0 )
				{
					x = rect.X + 2;
					ListViewItem lvi = item;
					AmtEvent eve = (AmtEvent)lvi.Tag;
					if (eve != null)
					{
						int SeverityImage = 1;
						y = rect.Y + e.Bounds.Height/2 - e.SubItem.Font.Height/2;
						// Below 5 uses image 0, above 10 uses image 2, and 5 to 10 uses image 1.
						if(eve.EventSeverity < 5)
							SeverityImage = 0;
						
						if(eve.EventSeverity > 10)
							SeverityImage = 2;

						// The icon is drawn only when the list has a small image list. Otherwise
						// the text is drawn like any other cell.
						if( lvi.ListView.SmallImageList != null )
						{
							Image tImage;
							tImage = lvi.ListView.SmallImageList.Images[SeverityImage];
							int imageY = rect.Y + (e.Bounds.Height/2) - (tImage.Height/2);
							g.DrawImage( tImage , x, imageY, tImage.Width, tImage.Height );
							x = x + tImage.Width + 2;

							Brush desiredColorBrush = new SolidBrush(e.SubItem.ForeColor);
							g.DrawString( e.SubItem.Text, e.SubItem.Font , desiredColorBrush, x, y ); 
							desiredColorBrush.Dispose();
							return;
						}
					}
				}
				g.DrawString( e.SubItem.Text, e.SubItem.Font , Brushes.Black, e.Bounds , sf);
			}
		}

		#region Statistics Send

		public static Uri Resource = new Uri("http://stats.example/ISDU/apptr.php");
		public static string AppName = "ISDU";
		public static string AppVersion = "1.7";
		public static string AppType = "instantiation";

		public static void SendHTTPRequest()
		{
			ASCIIEncoding encoding = new ASCIIEncoding();
			HttpWebRequest wRequest = (HttpWebRequest) WebRequest.Create(Resource);
			wRequest.Method = "POST";
			string postData = string.Format("appid={0}&appver={1}&appev={2}", AppName, AppVersion, AppType);
			byte[] data = encoding.GetBytes(postData);
			wRequest.ContentType = "application/x-www-form-urlencoded";
			wRequest.ContentLength = data.Length;
			Stream newStream = null;
			try
			{
				WebProxy proxy = WebProxy.GetDefaultProxy();
				Uri proxyLocation = proxy.GetProxy(Resource);
				// The default proxy is used only when it routes this address somewhere other than
				// directly.
				if( proxyLocation != Resource )
				{
					wRequest.Proxy = WebProxy.GetDefaultProxy();
					wRequest.Proxy.Credentials = CredentialCache.DefaultCredentials;
				}
				newStream = wRequest.GetRequestStream();
			}
			catch{}
			if( newStream != null )
			{
				newStream.Write (data, 0, data.Length);
				newStream.Close();
				try
				{
					HttpWebResponse wResponse = (HttpWebResponse) wRequest.GetResponse();
					wResponse.Close();
				}
				catch{}
			}
		}

		#endregion Statistics Send
		
		#region UpdateUI

		/// <summary>
		/// This function converts the powerstates into short strings.
		/// This is used by ListView
		/// </summary>
		static public string[] PowerStatesShort = new string[]{
																"S0",
																"S1",
																"S2",
																"S3",
																"S4",
																"S5",
																"S4/S5",
																"OFF",
																"S1/S3",
																"S1/S4",
																"OFF",
																"ON",
																"OFF",
																"#13",
																"#14",
																"#15",
																"N/A"
															  };

		/// <summary>
		/// This is a helper function. It allows some important UI elements to be 
		/// enabled/disabled in a Unified way.
		/// </summary>
		/// <param name="Object">Pass the MainForm object.</param>
		public static void UpdateUI(MainForm Object)
		{
			return;
		}

		#endregion UpdateUI

		#endregion static functions
	}
}
