using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace IAMTRemoteStack
{
    /// <summary>
    /// Redirection of a system: the listener state, and the SOL and IDE-R sessions on the
    /// redirection port (SOAP port + 2). Every message of a session is a frame: a type byte, the
    /// payload length (Int32, little endian) and the payload.
    /// </summary>
    public class AmtRedirection
    {
        internal const byte FrameOpen = (byte)'O', FrameAccepted = (byte)'A', FrameConsole = (byte)'D',
            FrameBlock = (byte)'B', FrameSectors = (byte)'S';

        // Parameters of the special command 193 that boot the PC from the redirected floppy or CD.
        public const ushort IderBootFloppy = 1, IderBootCdrom = 0x101;

        private AmtSystem system;
        private RedirectionService service;
        private TcpClient iderClient;
        private Stream[] iderMedia = new Stream[2];

        public AmtRedirection(AmtSystem system)
        {
            this.system = system;
            service = new RedirectionService();
            system.InitService(service);
        }

        public bool GetRedirectionListenerState()
        {
            bool enabled;
            return service.GetRedirectionListenerState(out enabled) == 0 && enabled;
        }

        /// <summary>
        /// Opens a "SOL" or "IDER" session with the system's credentials, for IDER with the media
        /// offered (bit 0 floppy, bit 1 CD); a refused session throws.
        /// </summary>
        internal TcpClient OpenSession(string kind, int media)
        {
            TcpClient client = new TcpClient(system.HostName, system.Port + 2);
            byte type;
            WriteFrame(client.GetStream(), FrameOpen, Encoding.UTF8.GetBytes(kind + "\0" + system.Username + "\0" + system.Password + "\0" + media));
            if (ReadFrame(client.GetStream(), out type) == null || type != FrameAccepted)
            {
                client.Close();
                throw new UnauthorizedAccessException(kind + " session refused by " + system.HostName);
            }
            return client;
        }

        internal static void WriteFrame(Stream stream, byte type, byte[] payload)
        {
            byte[] frame = new byte[5 + (payload == null ? 0 : payload.Length)];
            frame[0] = type;
            BitConverter.GetBytes(frame.Length - 5).CopyTo(frame, 1);
            if (payload != null)
                payload.CopyTo(frame, 5);
            lock (stream)
                stream.Write(frame, 0, frame.Length);
        }

        /// <summary>
        /// Reads the next frame; null when the session has ended.
        /// </summary>
        internal static byte[] ReadFrame(Stream stream, out byte type)
        {
            byte[] head = ReadFully(stream, 5);
            type = head == null ? (byte)0 : head[0];
            return head == null ? null : ReadFully(stream, BitConverter.ToInt32(head, 1));
        }

        private static byte[] ReadFully(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) <= 0)
                    return null;
            return buffer;
        }

        /// <summary>
        /// Offers the floppy and CD images (files or drives; null for none) to the system over an
        /// IDE-R session, and serves the sectors it reads until StopIder.
        /// </summary>
        public void StartIder(string floppyImage, string cdImage)
        {
            StopIder();
            string[] images = { floppyImage, cdImage };
            int media = 0;
            for (int kind = 0; kind < 2; kind++)
                if (!string.IsNullOrEmpty(images[kind]))
                {
                    iderMedia[kind] = File.OpenRead(images[kind]);
                    media |= 1 << kind;
                }
            iderClient = OpenSession("IDER", media);
            Thread thread = new Thread(ServeSectors);
            thread.IsBackground = true;
            thread.Start(iderClient.GetStream());
        }

        public void StopIder()
        {
            if (iderClient != null)
                iderClient.Close();
            iderClient = null;
            for (int kind = 0; kind < 2; kind++)
            {
                if (iderMedia[kind] != null)
                    iderMedia[kind].Close();
                iderMedia[kind] = null;
            }
        }

        // A read request holds the medium (0 floppy, 1 CD), the first sector (UInt32) and the
        // sector count (UInt16); the answer holds the sectors read (512 or 2048 bytes each).
        private void ServeSectors(object session)
        {
            Stream stream = (Stream)session;
            byte type;
            byte[] request;
            try
            {
                while ((request = ReadFrame(stream, out type)) != null)
                {
                    Stream medium = iderMedia[request[0]];
                    int sectorSize = request[0] == 0 ? 512 : 2048;
                    byte[] data = new byte[BitConverter.ToUInt16(request, 5) * sectorSize];
                    int read = 0;
                    if (medium != null)
                    {
                        medium.Position = (long)BitConverter.ToUInt32(request, 1) * sectorSize;
                        read = medium.Read(data, 0, data.Length);
                    }
                    Array.Resize(ref data, read);
                    WriteFrame(stream, FrameSectors, data);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }
    }
}
