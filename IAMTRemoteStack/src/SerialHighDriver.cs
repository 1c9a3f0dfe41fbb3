using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace IAMTRemoteStack
{
    /// <summary>
    /// The serial-over-LAN session of a system: console bytes both ways, and named data blocks
    /// exchanged with the agent on the PC. Blocks travel in frames of their own inside the
    /// session, so the console text is not disturbed.
    /// </summary>
    public class SerialHighDriver
    {
        public delegate void ProcessDataBlockHandler(SerialHighDriver sender, string name, byte[] data);
        public delegate void ConsoleDataHandler(SerialHighDriver sender, byte[] data);

        public event ProcessDataBlockHandler ProcessDataBlockEvent;
        public event ConsoleDataHandler ConsoleDataEvent;

        private TcpClient client;

        public SerialHighDriver(AmtSystem system)
        {
            client = system.Redirection.OpenSession("SOL", 0);
        }

        /// <summary>
        /// Starts delivering what the system sends, once the handlers are attached.
        /// </summary>
        public void Start()
        {
            Thread reader = new Thread(Read);
            reader.IsBackground = true;
            reader.Start();
        }

        public void WriteConsole(byte[] data)
        {
            AmtRedirection.WriteFrame(client.GetStream(), AmtRedirection.FrameConsole, data);
        }

        public void WriteDataBlock(string name, byte[] data)
        {
            byte[] block = new byte[4 + (data == null ? 0 : data.Length)];
            Encoding.ASCII.GetBytes(name, 0, 4, block, 0);
            if (data != null)
                data.CopyTo(block, 4);
            AmtRedirection.WriteFrame(client.GetStream(), AmtRedirection.FrameBlock, block);
        }

        public void Close()
        {
            client.Close();
        }

        private void Read()
        {
            Stream stream = client.GetStream();
            byte type;
            byte[] payload;
            try
            {
                while ((payload = AmtRedirection.ReadFrame(stream, out type)) != null)
                {
                    if (type == AmtRedirection.FrameConsole && ConsoleDataEvent != null)
                        ConsoleDataEvent(this, payload);
                    else if (type == AmtRedirection.FrameBlock && ProcessDataBlockEvent != null)
                    {
                        byte[] data = new byte[payload.Length - 4];
                        Array.Copy(payload, 4, data, 0, data.Length);
                        ProcessDataBlockEvent(this, Encoding.ASCII.GetString(payload, 0, 4), data);
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }
    }
}
