using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace AMT_Info_Browser.Tests
{
    /// <summary>
    /// AmtDiscovery scans every address of the machine's subnets, so it runs only inside a network
    /// namespace made here (as root): a veth pair whose two ends lie in 10.213.7.0/29, the device
    /// stand-in on one end, and DiscoveryProbe (the scan, printing its events) run in the namespace.
    /// </summary>
    public class DiscoveryTests
    {
        const string Device = "10.213.7.2";

        static string Run(string file, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, file + " " + args + " failed");
                return output;
            }
        }

        static string[] Scan(string ns, string args)
        {
            string probe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DiscoveryProbe.exe");
            return Run("ip", "netns exec " + ns + " mono " + probe + " " + args).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void ScanFindsOnlyTheDeviceInItsSubnetAndStopEndsIt()
        {
            string ns = "amtdisc" + Process.GetCurrentProcess().Id;
            Run("ip", "netns add " + ns);
            Process device = null;
            try
            {
                foreach (string cmd in new[] { "link add dva type veth peer name dvb", "addr add 10.213.7.1/29 dev dva",
                    "addr add " + Device + "/29 dev dvb", "link set dva up", "link set dvb up", "link set lo up" })
                    Run("ip", "netns exec " + ns + " ip " + cmd);
                device = Process.Start(new ProcessStartInfo("ip", "netns exec " + ns + " mono " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AmtDevice.exe") +
                    " --address " + Device + " --user admin --password Admin!123 --config " + AmtDeviceProcess.SamplePath) { UseShellExecute = false, RedirectStandardOutput = true });
                while (!device.StandardOutput.ReadLine().Contains("listening")) { }

                // Both ends are in one /29: its 6 host addresses are counted (and probed) once.
                string[] scan = Scan(ns, "16992");
                Assert.Equal("count 6", scan[0]);
                Assert.Equal("scanStarted ", scan[1]);
                Assert.Equal(6, scan.Count(l => l.StartsWith("scanIterationCompleted ")));
                Assert.Equal(new[] { "systemFound " + Device + ":16992 " + Device + " " + Device + " AMT-Firmware/" },
                    scan.Where(l => l.StartsWith("systemFound ")).Select(l => l.Substring(0, l.IndexOf('/') + 1)));
                Assert.Equal(new[] { "scanCompleted ", "running False 0" }, scan.Skip(scan.Length - 2));

                // Stopped at its first result, the scan ends at once: the probes of the
                // unanswering addresses (1.5 s each) are aborted and report nothing.
                string[] stopped = Scan(ns, "16992 stop");
                Assert.InRange(stopped.Count(l => l.StartsWith("scanIterationCompleted ")), 1, 2);
                Assert.Equal("scanCompleted ", stopped[stopped.Length - 2]);
                Assert.StartsWith("running False ", stopped[stopped.Length - 1]);
                Assert.InRange(int.Parse(stopped[stopped.Length - 1].Split(' ')[2]), 0, 1000);
            }
            finally
            {
                if (device != null && !device.HasExited)
                {
                    device.Kill();
                    device.WaitForExit();
                }
                Run("ip", "netns del " + ns);
            }
        }
    }
}
