/*
 * Starts the device program under mono as a child process, passes address, port, credentials and
 * config path as command-line options, and blocks the constructor until a line of the child's
 * standard output contains "listening". The child is only stopped in Dispose, so each instance
 * must be disposed after use.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace AMT_Info_Browser.Tests
{
    /// <summary>
    /// Runs the device stand-in (stubs/AmtDevice, copied beside the tests) with mono on 127.0.0.1
    /// (or another address of this machine) and a free port pair P, P+2; Dispose stops it.
    /// </summary>
    public sealed class AmtDeviceProcess : IDisposable
    {
        public static readonly string SamplePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-device.xml");
        public static readonly string SecondPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "second-device.xml");

        readonly Process process;
        public string Host { get; private set; }
        public int Port { get; private set; }
        public string User { get; private set; }
        public string Password { get; private set; }
        public string ConfigPath { get; private set; }

        public AmtDeviceProcess(string config = null, string user = "admin", string password = "Admin!123", int port = 0, string address = "127.0.0.1")
        {
            Host = address;
            ConfigPath = config ?? SamplePath;
            User = user;
            Password = password;
            // A port of 0 means none was chosen, so a free pair is looked up; a given port is used
            // as it is, without checking P+2.
            Port = port != 0 ? port : FreePortPair();
            // Index 5 puts the address ahead of the port; user, password and config path are
            // quoted so that a value with spaces stays one argument.
            ProcessStartInfo info = new ProcessStartInfo("mono", string.Format("\"{0}\" --address {5} --port {1} --user \"{2}\" --password \"{3}\" --config \"{4}\"",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AmtDevice.exe"), Port, user, password, ConfigPath, address));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            process = Process.Start(info);
            ManualResetEvent listening = new ManualResetEvent(false);
            // Standard error is read and dropped so that its pipe cannot fill and stall the child.
            process.ErrorDataReceived += delegate { };
            process.BeginErrorReadLine();
            // The handler is attached before reading begins, so the first line cannot be missed; a
            // null Data marks the end of the stream.
            process.OutputDataReceived += delegate(object sender, DataReceivedEventArgs e) { if (e.Data != null && e.Data.Contains("listening")) listening.Set(); };
            process.BeginOutputReadLine();
            // When the constructor throws, the caller never gets an object to dispose, so the
            // child is killed here.
            if (!listening.WaitOne(30000))
            {
                Dispose();
                throw new InvalidOperationException("AmtDevice did not start");
            }
        }

        static int FreePortPair()
        {
            // Only failures of the second bind are counted: the SocketException from attempt 21,
            // the 22nd try, is passed on.
            for (int attempt = 0; ; attempt++)
            {
                TcpListener first = new TcpListener(IPAddress.Loopback, 0);
                first.Start();
                int port = ((IPEndPoint)first.LocalEndpoint).Port;
                try
                {
                    // Both ports are tried on loopback only and freed again before the device
                    // binds them, so they are known free only at the time of the check.
                    TcpListener second = new TcpListener(IPAddress.Loopback, port + 2);
                    second.Start();
                    second.Stop();
                    return port;
                }
                catch (SocketException) { if (attempt > 20) throw; }
                finally { first.Stop(); }
            }
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException if the process exits between the check and the
            // call, and that case is ignored; otherwise WaitForExit waits at most five seconds.
            try { if (!process.HasExited) process.Kill(); process.WaitForExit(5000); }
            catch (InvalidOperationException) { }
            process.Dispose();
        }
    }
}
