/*
 * Scans the local IPv4 subnets for devices whose HTTP Server header starts with the firmware
 * prefix. Start collects the host addresses, then up to 32 background threads take addresses from
 * a shared counter and probe each one. Start blocks until those threads finish, so events fire on
 * worker threads while it waits. Stop clears the scan token and aborts the requests still in
 * flight.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

namespace IAMTRemoteStack
{
    /// <summary>
    /// Scans the IPv4 subnets of the machine's up, non-loopback interfaces for managed devices: each
    /// host address is probed with an unauthenticated HTTP request on the given port, and a device is
    /// one whose answer names its firmware in the Server header.
    /// </summary>
    public class AmtDiscovery
    {
        /// <summary>
        /// scanStarted and scanCompleted are raised once per Start with a null endpoint. For each
        /// probed address, systemFound (if any) comes before scanIterationCompleted.
        /// </summary>
        public enum AmtDiscoveryEvent
        {
            scanStarted = 0,
            scanIterationCompleted = 1,
            systemFound = 2,
            scanCompleted = 3
        }

        public class AmtDiscoveredComputer
        {
            private IPAddress ipAddress;
            private string hostname;
            private string info;

            public AmtDiscoveredComputer(IPAddress ipAddress, string hostname, string info)
            {
                this.ipAddress = ipAddress;
                this.hostname = hostname;
                this.info = info;
            }

            public IPAddress IpAddress { get { return ipAddress; } }
            public string Hostname { get { return hostname; } }
            public string Info { get { return info; } }
        }

        public delegate void AmtDiscoveryEventHandler(AmtDiscovery sender, IPEndPoint ep, AmtDiscoveryEvent e, AmtDiscoveredComputer computer);

        public event AmtDiscoveryEventHandler OnDiscoveryEvent;

        private const string FirmwarePrefix = "AMT-Firmware/";
        /// <summary>
        /// Milliseconds, applied to both the whole request and each read or write.
        /// </summary>
        private const int ProbeTimeout = 1500;
        private const int MaxThreads = 32;

        // Token of the running scan (null when idle): Stop clears it, so the workers of that scan quit.
        private object scan;
        /// <summary>
        /// Requests in flight, guarded by locking the list itself, so Stop can abort them from
        /// another thread.
        /// </summary>
        private readonly List<WebRequest> probes = new List<WebRequest>();

        public bool IsRunning { get { return scan != null; } }

        /// <summary>
        /// Number of distinct host addresses (network and broadcast address left out for prefixes
        /// up to /30) over all subnets of the up, non-loopback interfaces; -1 when there is none.
        /// </summary>
        public int CalcNoOfMachines()
        {
            int count = GetHosts().Count;
            // An empty scan returns -1 rather than 0.
            return count == 0 ? -1 : count;
        }

        private static List<IPAddress> GetHosts()
        {
            // The sorted set drops addresses shared by overlapping subnets on several interfaces.
            SortedSet<uint> set = new SortedSet<uint>();
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.OperationalStatus != OperationalStatus.Up || nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                foreach (UnicastIPAddressInformation ua in nic.GetIPProperties().UnicastAddresses)
                {
                    if (ua.Address.AddressFamily != AddressFamily.InterNetwork)
                        continue;
                    uint mask = ToUInt(ua.IPv4Mask);
                    long first = ToUInt(ua.Address) & mask, last = first | ~mask;
                    if (last - first > 1)
                    {
                        first++;
                        last--;
                    }
                    // A long counter cannot wrap when last is 255.255.255.255.
                    for (long a = first; a <= last; a++)
                        set.Add((uint)a);
                }
            }
            List<IPAddress> hosts = new List<IPAddress>();
            foreach (uint a in set)
                hosts.Add(new IPAddress(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)a))));
            return hosts;
        }

        private static uint ToUInt(IPAddress address)
        {
            return (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(address.GetAddressBytes(), 0));
        }

        /// <summary>
        /// Scans all host addresses on the given port and returns when the scan is completed or stopped.
        /// </summary>
        public void Start(int port)
        {
            // Workers compare against this token by reference, so Stop or a later Start makes them
            // stop.
            object token = new object();
            scan = token;
            List<IPAddress> hosts = GetHosts();
            Raise(null, AmtDiscoveryEvent.scanStarted, null);
            // Starting at -1 lets the first Interlocked.Increment yield index 0, and each index
            // goes to exactly one worker.
            int next = -1;
            // No idle threads are created; with zero hosts no thread runs and scanCompleted
            // follows at once.
            Thread[] workers = new Thread[Math.Min(MaxThreads, hosts.Count)];
            for (int i = 0; i < workers.Length; i++)
            {
                workers[i] = new Thread(delegate()
                {
                    int n;
                    while (scan == token && (n = Interlocked.Increment(ref next)) < hosts.Count)
                        Probe(token, new IPEndPoint(hosts[n], port));
                });
                workers[i].IsBackground = true;
                workers[i].Start();
            }
            foreach (Thread worker in workers)
                worker.Join();
            // Clears the field only if no newer scan has replaced the token. scanCompleted is
            // raised even after Stop.
            Interlocked.CompareExchange(ref scan, null, token);
            Raise(null, AmtDiscoveryEvent.scanCompleted, null);
        }

        /// <summary>
        /// Ends the running scan: no address is probed any more and the probes under way are aborted.
        /// </summary>
        public void Stop()
        {
            // The token is cleared before aborting, so probes woken by the abort see a changed
            // token and raise no events.
            scan = null;
            lock (probes)
            {
                foreach (WebRequest probe in probes)
                    probe.Abort();
            }
        }

        private void Probe(object token, IPEndPoint ep)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + ep + "/");
            // Connects directly, and closes the connection after the single probe.
            request.Proxy = null;
            request.KeepAlive = false;
            request.Timeout = ProbeTimeout;
            request.ReadWriteTimeout = ProbeTimeout;
            // Registered before sending so Stop can abort a request that is still blocking.
            lock (probes)
                probes.Add(request);
            string server = null;
            try
            {
                using (WebResponse response = request.GetResponse())
                    server = response.Headers["Server"];
            }
            catch (WebException ex)
            {
                // An error status such as an authentication challenge still carries the Server
                // header. Timeouts and aborts carry no response.
                if (ex.Response != null)
                    using (ex.Response)
                        server = ex.Response.Headers["Server"];
            }
            finally
            {
                lock (probes)
                    probes.Remove(request);
            }
            if (scan != token)
                return;
            if (server != null && server.StartsWith(FirmwarePrefix))
            {
                string hostname;
                try
                {
                    // Reverse DNS lookup; if it fails, the address text is used as the name.
                    hostname = Dns.GetHostEntry(ep.Address).HostName;
                }
                catch (SocketException)
                {
                    hostname = ep.Address.ToString();
                }
                // Info holds the whole Server header value.
                Raise(ep, AmtDiscoveryEvent.systemFound, new AmtDiscoveredComputer(ep.Address, hostname, server));
            }
            Raise(ep, AmtDiscoveryEvent.scanIterationCompleted, null);
        }

        private void Raise(IPEndPoint ep, AmtDiscoveryEvent e, AmtDiscoveredComputer computer)
        {
            // The local copy keeps a concurrent unsubscribe from nulling the handler between the
            // check and the call.
            AmtDiscoveryEventHandler handler = OnDiscoveryEvent;
            if (handler != null)
                handler(this, ep, e, computer);
        }
    }
}
