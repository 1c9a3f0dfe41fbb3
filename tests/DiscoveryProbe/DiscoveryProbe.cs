using System;
using System.Diagnostics;
using System.Net;
using IAMTRemoteStack;

// Usage: DiscoveryProbe PORT [stop]. Prints the host count and every event; with "stop" the scan is
// stopped at its first completed iteration.
static class DiscoveryProbe
{
    static void Main(string[] args)
    {
        AmtDiscovery discovery = new AmtDiscovery();
        Stopwatch sinceStop = new Stopwatch();
        Console.WriteLine("count " + discovery.CalcNoOfMachines());
        discovery.OnDiscoveryEvent += delegate(AmtDiscovery d, IPEndPoint ep, AmtDiscovery.AmtDiscoveryEvent e, AmtDiscovery.AmtDiscoveredComputer c)
        {
            Console.WriteLine(e + " " + ep + (c == null ? "" : " " + c.IpAddress + " " + c.Hostname + " " + c.Info));
            if (args.Length > 1 && e == AmtDiscovery.AmtDiscoveryEvent.scanIterationCompleted && !sinceStop.IsRunning)
            {
                sinceStop.Start();
                d.Stop();
            }
        };
        discovery.Start(int.Parse(args[0]));
        Console.WriteLine("running " + discovery.IsRunning + " " + sinceStop.ElapsedMilliseconds);
    }
}
