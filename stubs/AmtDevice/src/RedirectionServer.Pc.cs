// Stand-in for the managed device: what the PC writes on its serial console when it starts (BIOS
// setup screen, boot from a redirected image) and the agent of its operating system that answers
// the device manager's data blocks from the <Devices> section of the description.
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace AmtDevice
{
    public partial class RedirectionServer
    {
        const uint DN_STARTED = 0x8, DN_HAS_PROBLEM = 0x400, CM_PROB_DISABLED = 0x16;

        void PowerCommandApplied(byte command)
        {
            lock (consoles) screen.Length = 0;
            if (command == 0x12) return;
            ushort special = model.BootSpecialCommand, parameter = model.BootSpecialParameter;
            new Thread(delegate() { Boot(special, parameter); }) { IsBackground = true }.Start();
        }

        // Special command 193 boots into BIOS setup (parameter bit 3) or from the redirected floppy
        // (parameter 1) or CD (0x101).
        void Boot(ushort special, ushort parameter)
        {
            XElement assets = model.Description.Element("Assets");
            XElement bios = assets.Element("Bios");
            // The start is acted out as fixed text built from the description's Assets section: a
            // banner, then a setup summary, a volume label read through the IDE-R session, or a
            // hard disk message. No firmware code runs, and nothing typed over the console changes
            // the outcome, because console input is only appended to the screen text.
            Write(string.Format("{0}\r\nBIOS {1}, {2}\r\n\r\n", (string)bios.Attribute("Vendor"), (string)bios.Attribute("Version"), (string)bios.Attribute("ReleaseDate")));
            if (special == 193 && (parameter & 8) != 0)
            {
                XElement cpu = assets.Element("Processor");
                int memory = assets.Elements("MemoryModule").Sum(m => (int)m.Attribute("ReportedSize"));
                Write("                         BIOS SETUP UTILITY\r\n" + new string('-', 72) + "\r\n"
                    + string.Format("  BIOS Vendor     {0}\r\n  BIOS Version    {1}\r\n  BIOS Date       {2}\r\n", (string)bios.Attribute("Vendor"), (string)bios.Attribute("Version"), (string)bios.Attribute("ReleaseDate"))
                    + string.Format("  Processor       {0} {1} {2} MHz (x{3})\r\n", (string)cpu.Attribute("Manufacturer"), (string)cpu.Attribute("Version"), (string)cpu.Attribute("CurrentSpeed"), assets.Elements("Processor").Count())
                    + string.Format("  System Memory   {0} MB\r\n", memory) + new string('-', 72) + "\r\n  F10: Save and Exit    ESC: Exit\r\n");
            }
            else if (special == 193 && (parameter == 1 || parameter == 0x101))
            {
                bool cd = parameter == 0x101;
                Write("Booting from redirected " + (cd ? "CD-ROM" : "floppy") + "...\r\n");
                byte[] sector = ReadSectors(cd ? 1 : 0, cd ? 16u : 0u, 1);
                if (cd && sector != null && sector.Length == 2048 && Encoding.ASCII.GetString(sector, 1, 5) == "CD001")
                    Write("Volume label: " + Encoding.ASCII.GetString(sector, 40, 32).Trim() + "\r\n");
                else if (!cd && sector != null && sector.Length == 512 && sector[38] == 0x29)
                    Write("Volume label: " + Encoding.ASCII.GetString(sector, 43, 11).Trim() + "\r\n");
                else
                    Write("No bootable medium found.\r\n");
            }
            else
                Write("Booting from hard disk...\r\n");
        }

        /// <summary>
        /// Answers a block: DEVC with the device list (computer name, then per class
        /// count|name|GUID|icon and tag|flags|problem|name per device, lines split by CR);
        /// ENAB, DSAB, RMVD ("GUID|tag") and HWRS change the list and answer UPDT.
        /// </summary>
        string Agent(string name, string data)
        {
            XElement devices = model.Description.Element("Devices");
            lock (model.Sync)
            {
                if (name == "DEVC")
                {
                    StringBuilder list = new StringBuilder("DEVC" + (string)devices.Attribute("Computer"));
                    foreach (XElement c in devices.Elements("Class"))
                    {
                        XElement[] present = c.Elements("Device").Where(d => d.Attribute("Removed") == null).ToArray();
                        list.Append("\r" + present.Length + "|" + (string)c.Attribute("Name") + "|" + (string)c.Attribute("GUID") + "|" + (string)c.Attribute("Icon"));
                        foreach (XElement d in present)
                        {
                            uint problem = (uint?)d.Attribute("Problem") ?? 0;
                            list.Append("|" + (string)d.Attribute("Tag") + "|" + (problem != 0 ? DN_HAS_PROBLEM : DN_STARTED) + "|" + problem + "|" + (string)d.Attribute("Name"));
                        }
                    }
                    return list.ToString();
                }
                if (name == "HWRS")
                {
                    devices.Descendants("Device").Attributes("Removed").Remove();
                    return "UPDT";
                }
                string[] ids = data.Split('|');
                XElement device = devices.Elements("Class").Where(c => (string)c.Attribute("GUID") == ids[0]).Elements("Device")
                    .FirstOrDefault(d => ids.Length == 2 && (string)d.Attribute("Tag") == ids[1] && d.Attribute("Removed") == null);
                if (device == null || (name != "ENAB" && name != "DSAB" && name != "RMVD"))
                    return "DENY";
                if (name == "RMVD")
                    device.SetAttributeValue("Removed", "true");
                else
                    device.SetAttributeValue("Problem", name == "DSAB" ? (object)CM_PROB_DISABLED : null);
                return "UPDT";
            }
        }
    }
}
