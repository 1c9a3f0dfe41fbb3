/* Stand-in for the Windows IP helper library (iphlpapi.dll), built into libiphlpapi.so and mapped
 * for Mono by a dllmap in the program's config. SendARP answers whether an address is on the local
 * link, with its hardware address; DeleteIpNetEntry removes a neighbour (ARP) entry. */
#include <ifaddrs.h>
#include <net/if.h>
#include <net/if_arp.h>
#include <netinet/in.h>
#include <netpacket/packet.h>
#include <arpa/inet.h>
#include <stdio.h>
#include <string.h>
#include <sys/ioctl.h>
#include <sys/socket.h>
#include <unistd.h>
#include <errno.h>
#include <stdint.h>

#define ERROR_ACCESS_DENIED 5u
#define ERROR_GEN_FAILURE 31u
#define ERROR_BAD_NET_NAME 67u
#define ERROR_INVALID_PARAMETER 87u
#define ERROR_BUFFER_OVERFLOW 111u
#define ERROR_NOT_FOUND 1168u

typedef struct {            /* MIB_IPNETROW of iphlpapi.h */
	uint32_t dwIndex;
	uint32_t dwPhysAddrLen;
	uint8_t bPhysAddr[8];
	uint32_t dwAddr;        /* IPv4 address in network byte order */
	uint32_t dwType;
} MIB_IPNETROW;

/* Hardware address of the interface of this machine that holds addr, or of the loopback interface
 * whose network holds it (Linux answers every address of 127.0.0.0/8 on lo); its length or -1. */
static int local_hwaddr(uint32_t addr, uint8_t *mac)
{
	struct ifaddrs *list, *a, *p;
	int len = -1;
	if (getifaddrs(&list) != 0)
		return -1;
	for (a = list; a && len < 0; a = a->ifa_next)
		if (a->ifa_addr && a->ifa_addr->sa_family == AF_INET &&
		    (((struct sockaddr_in *)a->ifa_addr)->sin_addr.s_addr == addr ||
		     ((a->ifa_flags & IFF_LOOPBACK) && a->ifa_netmask &&
		      ((((struct sockaddr_in *)a->ifa_addr)->sin_addr.s_addr ^ addr) & ((struct sockaddr_in *)a->ifa_netmask)->sin_addr.s_addr) == 0)))
			for (p = list; p; p = p->ifa_next)
				if (p->ifa_addr && p->ifa_addr->sa_family == AF_PACKET && strcmp(p->ifa_name, a->ifa_name) == 0) {
					struct sockaddr_ll *ll = (struct sockaddr_ll *)p->ifa_addr;
					len = ll->sll_halen;
					memcpy(mac, ll->sll_addr, len);
					break;
				}
	freeifaddrs(list);
	return len;
}

/* Hardware address of a complete neighbour entry for addr in /proc/net/arp; its length or -1. */
static int neighbour_hwaddr(uint32_t addr, uint8_t *mac)
{
	char line[256], ip[64], hw[64];
	unsigned type, flags;
	int len = -1;
	FILE *f = fopen("/proc/net/arp", "r");
	if (!f)
		return -1;
	while (len < 0 && fgets(line, sizeof line, f))
		if (sscanf(line, "%63s 0x%x 0x%x %63s", ip, &type, &flags, hw) == 4 && inet_addr(ip) == addr &&
		    (flags & ATF_COM) && sscanf(hw, "%hhx:%hhx:%hhx:%hhx:%hhx:%hhx", mac, mac + 1, mac + 2, mac + 3, mac + 4, mac + 5) == 6)
			len = 6;
	fclose(f);
	return len;
}

int SendARP(uint32_t DestIP, uint32_t SrcIP, uint8_t *pMacAddr, uint32_t *PhyAddrLen)
{
	uint8_t mac[8];
	int len = local_hwaddr(DestIP, mac), i;
	if (!pMacAddr || !PhyAddrLen || *PhyAddrLen == 0)
		return ERROR_INVALID_PARAMETER;
	if (len < 0 && (len = neighbour_hwaddr(DestIP, mac)) < 0) {
		/* Not known yet: a datagram to the discard port makes the kernel resolve the neighbour. */
		struct sockaddr_in to = { .sin_family = AF_INET, .sin_port = htons(9), .sin_addr.s_addr = DestIP };
		int s = socket(AF_INET, SOCK_DGRAM, 0);
		if (s >= 0) {
			sendto(s, "", 0, MSG_DONTWAIT, (struct sockaddr *)&to, sizeof to);
			close(s);
		}
		for (i = 0; i < 10 && (len = neighbour_hwaddr(DestIP, mac)) < 0; i++)
			usleep(100000);
		if (len < 0)
			return ERROR_BAD_NET_NAME;
	}
	if (*PhyAddrLen < (uint32_t)len)
		return ERROR_BUFFER_OVERFLOW;
	memcpy(pMacAddr, mac, len);
	*PhyAddrLen = len;
	return 0;
}

uint32_t DeleteIpNetEntry(MIB_IPNETROW *pArpEntry)
{
	struct arpreq req;
	int s, r;
	if (!pArpEntry)
		return ERROR_INVALID_PARAMETER;
	memset(&req, 0, sizeof req);
	((struct sockaddr_in *)&req.arp_pa)->sin_family = AF_INET;
	((struct sockaddr_in *)&req.arp_pa)->sin_addr.s_addr = pArpEntry->dwAddr;
	if ((s = socket(AF_INET, SOCK_DGRAM, 0)) < 0)
		return ERROR_GEN_FAILURE;
	r = ioctl(s, SIOCDARP, &req);   /* no device named: the kernel takes the one of the route */
	close(s);
	if (r == 0)
		return 0;
	return errno == ENXIO ? ERROR_NOT_FOUND : errno == EPERM ? ERROR_ACCESS_DENIED : ERROR_GEN_FAILURE;
}
