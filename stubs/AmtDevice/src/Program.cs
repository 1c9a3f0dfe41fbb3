// Stand-in for the managed device (its management firmware): a console program answering the
// SOAP services on A:P and the redirection port on A:P+2 from a device description file.
using System;
using System.Net;
using System.Threading;

namespace AmtDevice
{
    partial class Program
    {
        /// <summary>Implemented by the redirection part: listens on the redirection port.</summary>
        partial void StartRedirection(DeviceModel model, IPAddress address, int port);

        static int Main(string[] args)
        {
            string address = "127.0.0.1", user = "admin", password = null, config = null;
            int port = 16992;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--address": address = args[i + 1]; break;
                    case "--user": user = args[i + 1]; break;
                    case "--password": password = args[i + 1]; break;
                    case "--config": config = args[i + 1]; break;
                    case "--port": port = int.Parse(args[i + 1]); break;
                    default: password = null; i = args.Length; break;
                }
            }
            if (password == null || config == null)
            {
                Console.Error.WriteLine("usage: AmtDevice --address A --user U --password P --config FILE [--port P]");
                return 2;
            }
            DeviceModel model = DeviceModel.Load(config, user, password);
            IPAddress ip = IPAddress.Parse(address);
            new SoapServer(model, address, port).Start();
            new Program().StartRedirection(model, ip, port + 2);
            Console.WriteLine("AmtDevice listening on " + address + ":" + port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
