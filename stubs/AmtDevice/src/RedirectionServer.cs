// Stand-in for the managed device: the redirection port (serial-over-LAN console and IDE-R
// sessions), the PC's console as it starts, and the agent answering the device manager's blocks.
// A session frame is a type byte, the payload length (Int32, little endian) and the payload.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace AmtDevice
{
    partial class Program
    {
        partial void StartRedirection(DeviceModel model, IPAddress address, int port)
        {
            new RedirectionServer(model).Start(address, port);
        }
    }

    public partial class SoapServer
    {
        partial void RegisterRedirectionService()
        {
            Register("RedirectionService", "GetRedirectionListenerState", (r, m) => new[] { Status(r, 0), Out(r, "Enabled", RedirectionServer.Listening) });
        }
    }

    public partial class RedirectionServer
    {
        const byte FrameOpen = (byte)'O', FrameAccepted = (byte)'A', FrameRefused = (byte)'X', FrameConsole = (byte)'D',
            FrameBlock = (byte)'B', FrameRead = (byte)'R', FrameSectors = (byte)'S';

        class IderSession
        {
            public Stream Stream;
            public int Media;
            public BlockingCollection<byte[]> Replies = new BlockingCollection<byte[]>();
        }

        public static bool Listening { get; private set; }

        readonly DeviceModel model;
        readonly List<Stream> consoles = new List<Stream>();
        // What the PC's console shows since it last started, sent to each SOL session that opens.
        readonly StringBuilder screen = new StringBuilder();
        IderSession ider;

        public RedirectionServer(DeviceModel model)
        {
            this.model = model;
            model.PowerCommandApplied += PowerCommandApplied;
        }

        public void Start(IPAddress address, int port)
        {
            TcpListener listener = new TcpListener(address, port);
            listener.Start();
            Listening = true;
            new Thread(delegate()
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(delegate() { Serve(client); }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                Stream stream = client.GetStream();
                byte type;
                byte[] payload = ReadFrame(stream, out type);
                string[] open = (payload == null) ? new string[0] : Encoding.UTF8.GetString(payload).Split('\0');
                // The session kind, user name and password arrive together in this one opening
                // frame, and the only reply is an accepted or refused frame. The device's own
                // redirection protocol instead starts a session and authenticates it in separate
                // request and reply messages.
                if (type != FrameOpen || open.Length != 4 || (open[0] != "SOL" && open[0] != "IDER")
                    || (bool?)model.Identity.Attribute(open[0] + "Enabled") == false || !model.CheckCredentials(open[1], open[2]))
                {
                    WriteFrame(stream, FrameRefused, null);
                    return;
                }
                try
                {
                    if (open[0] == "SOL")
                        ServeConsole(stream);
                    else
                        ServeIder(stream, int.Parse(open[3]));
                }
                catch (IOException) { }
            }
        }

        void ServeConsole(Stream stream)
        {
            lock (consoles)
            {
                WriteFrame(stream, FrameAccepted, null);
                WriteFrame(stream, FrameConsole, Encoding.Default.GetBytes(screen.ToString()));
                consoles.Add(stream);
            }
            try
            {
                byte type;
                byte[] payload;
                while ((payload = ReadFrame(stream, out type)) != null)
                {
                    if (type == FrameConsole)
                        Write(Encoding.Default.GetString(payload).Replace("\r", "\r\n"));
                    else if (type == FrameBlock)
                        WriteFrame(stream, FrameBlock, Encoding.Default.GetBytes(Agent(Encoding.ASCII.GetString(payload, 0, 4), Encoding.Default.GetString(payload, 4, payload.Length - 4))));
                }
            }
            finally
            {
                lock (consoles) consoles.Remove(stream);
            }
        }

        void ServeIder(Stream stream, int media)
        {
            IderSession session = new IderSession { Stream = stream, Media = media };
            ider = session;
            WriteFrame(stream, FrameAccepted, null);
            try
            {
                byte type;
                byte[] payload;
                while ((payload = ReadFrame(stream, out type)) != null)
                    if (type == FrameSectors)
                        session.Replies.Add(payload);
            }
            finally
            {
                Interlocked.CompareExchange(ref ider, null, session);
            }
        }

        /// <summary>Shows text on the PC's console and sends it to every SOL session.</summary>
        void Write(string text)
        {
            byte[] data = Encoding.Default.GetBytes(text);
            lock (consoles)
            {
                screen.Append(text);
                foreach (Stream stream in consoles)
                    try { WriteFrame(stream, FrameConsole, data); }
                    catch (IOException) { }
            }
        }

        /// <summary>The sectors read from the redirected floppy (medium 0) or CD (1), or null.</summary>
        byte[] ReadSectors(int medium, uint first, ushort count)
        {
            IderSession session = ider;
            if (session == null || (session.Media & (1 << medium)) == 0) return null;
            byte[] request = new byte[7];
            request[0] = (byte)medium;
            BitConverter.GetBytes(first).CopyTo(request, 1);
            BitConverter.GetBytes(count).CopyTo(request, 5);
            byte[] data;
            try { WriteFrame(session.Stream, FrameRead, request); }
            catch (IOException) { return null; }
            return session.Replies.TryTake(out data, 5000) ? data : null;
        }

        static void WriteFrame(Stream stream, byte type, byte[] payload)
        {
            byte[] frame = new byte[5 + (payload == null ? 0 : payload.Length)];
            frame[0] = type;
            BitConverter.GetBytes(frame.Length - 5).CopyTo(frame, 1);
            if (payload != null) payload.CopyTo(frame, 5);
            lock (stream) stream.Write(frame, 0, frame.Length);
        }

        static byte[] ReadFrame(Stream stream, out byte type)
        {
            byte[] head = ReadFully(stream, 5);
            type = (head == null) ? (byte)0 : head[0];
            return (head == null) ? null : ReadFully(stream, BitConverter.ToInt32(head, 1));
        }

        static byte[] ReadFully(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) <= 0) return null;
            return buffer;
        }
    }
}
