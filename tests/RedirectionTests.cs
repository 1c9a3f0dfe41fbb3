/*
 * Runs redirection features against a separate AmtDeviceProcess: a serial terminal after a remote
 * BIOS command, a CD-ROM boot from an ISO image, password refusal, and the device manager over
 * SerialHighDriver. The forms update asynchronously, so WaitForText keeps the WinForms message
 * loop running while it polls a text for expected parts. Each device process is disposed by its
 * using block, and each form is disposed before its asserts run.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using IAMTControls;
using IAMTRemoteStack;
using Xunit;

namespace AMT_Info_Browser.Tests
{
    public class RedirectionTests
    {
        /// <summary>
        /// An explicit password overrides the device's own, which lets a test log on with a wrong
        /// one.
        /// </summary>
        static AmtSystem NewSystem(AmtDeviceProcess device, string password = null)
        {
            return new AmtSystem(device.Host, device.Port, device.User, password ?? device.Password, false, false);
        }

        /// <summary>Pumps the form's messages until the control's text contains every expected part.</summary>
        static string WaitForText(Func<string> text, params string[] expected)
        {
            // Polls every 20 ms for up to 15 seconds and returns the text even on timeout, so a
            // failing assert shows what actually arrived.
            for (DateTime end = DateTime.Now.AddSeconds(15); !expected.All(text().Contains) && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            return text();
        }

        static string ConsoleText(AmtSystem system)
        {
            // The control form holds exactly one TextBox, which serves as the console.
            return ((Form)system.ControlForm).Controls.OfType<TextBox>().Single().Text;
        }

        [Fact]
        public void BiosCommandThenTerminalShowsSetupScreen()
        {
            using (AmtDeviceProcess device = new AmtDeviceProcess())
            {
                AmtSystem system = NewSystem(device);
                Assert.True(system.Redirection.GetRedirectionListenerState());
                // The remote-control call must succeed before the terminal opens, or the setup
                // screen never appears.
                Assert.Equal(AmtCallStatus.Success, system.SendRemoteControl(17, 0x157, 193, 8, 0, 1));
                TerminalForm.ShowRemotingForm(system, null, true, 1);
                string text = WaitForText(() => ConsoleText(system), "BIOS SETUP UTILITY", "MB");
                // The form is disposed before the asserts, so a failed assert cannot leave it
                // open, and disposal clears ControlForm.
                TerminalForm.DisposeRemotingForm(system);
                Assert.Contains("Northwind BIOS Works", text);
                Assert.Contains("NW.2.29.0315", text);
                Assert.Contains("03/15/2008", text);
                Assert.Contains("TS-2400 Dual Core 2400 MHz (x2)", text);
                Assert.Contains("3072 MB", text);
                Assert.Null(system.ControlForm);
            }
        }

        [Fact]
        public void IsoImageBootsOverIderAndConsoleNamesItsLabel()
        {
            string iso = Path.Combine(Path.GetTempPath(), "redirection-test-" + Guid.NewGuid().ToString("N") + ".iso");
            // Seventeen 2048-byte sectors, with an ISO 9660 primary volume descriptor in sector 16
            // and its 32-byte volume label at offset 40.
            byte[] image = new byte[17 * 2048];
            byte[] descriptor = Encoding.ASCII.GetBytes("\u0001CD001\u0001");
            descriptor.CopyTo(image, 16 * 2048);
            Encoding.ASCII.GetBytes("RESCUE_DISC_42".PadRight(32)).CopyTo(image, 16 * 2048 + 40);
            File.WriteAllBytes(iso, image);
            try
            {
                using (AmtDeviceProcess device = new AmtDeviceProcess())
                {
                    AmtSystem system = NewSystem(device);
                    // The image path is read from the CdromRedirect registry value, which finally
                    // removes without throwing if it is already gone.
                    Application.UserAppDataRegistry.SetValue("CdromRedirect", iso);
                    system.ImageOptions = AmtImageReboot.iderCdrom;
                    TerminalForm.ShowRemotingForm(system, null, true, 1);
                    string text = WaitForText(() => ConsoleText(system), "Volume label");
                    TerminalForm.DisposeRemotingForm(system);
                    Assert.Contains("Booting from redirected CD-ROM", text);
                    Assert.Contains("Volume label: RESCUE_DISC_42\r\n", text);
                }
            }
            finally
            {
                Application.UserAppDataRegistry.DeleteValue("CdromRedirect", false);
                File.Delete(iso);
            }
        }

        [Fact]
        public void WrongPasswordRefusesTheSession()
        {
            using (AmtDeviceProcess device = new AmtDeviceProcess())
                Assert.Throws<UnauthorizedAccessException>(() => new SerialHighDriver(NewSystem(device, "wrong")));
        }

        [Fact]
        public void DeviceManagerListsDevicesAndDisableComesBackDisabled()
        {
            using (AmtDeviceProcess device = new AmtDeviceProcess())
            {
                SerialHighDriver serial = new SerialHighDriver(NewSystem(device));
                serial.Start();
                using (DeviceManagerForm form = new DeviceManagerForm(serial))
                {
                    form.Show();
                    TreeView tree = form.Controls.OfType<TreeView>().Single();
                    // Each class node is flattened to "class:device,device" with one class per
                    // line, and an empty tree gives "".
                    Func<string> texts = () => tree.Nodes.Count == 0 ? "" : string.Join("\n", tree.Nodes[0].Nodes.Cast<TreeNode>()
                        .Select(c => c.Text + ":" + string.Join(",", c.Nodes.Cast<TreeNode>().Select(d => d.Text))));
                    WaitForText(texts, "USB Root Hub");
                    Assert.Equal("OFFICE-PC-17", tree.Nodes[0].Text);
                    // Class nodes appear in the same order as the Class elements in the device's
                    // configuration file.
                    Assert.Equal(XDocument.Load(device.ConfigPath).Root.Element("Devices").Elements("Class").Select(c => (string)c.Attribute("Name")),
                        tree.Nodes[0].Nodes.Cast<TreeNode>().Select(c => c.Text));
                    Assert.Contains("Network adapters:Northwind Gigabit Network Connection\n", texts());
                    Assert.Contains("Serial over LAN Port (COM3) - PROBLEM", texts());
                    // The healthy port listed after the faulty one keeps its class icon.
                    TreeNode ports = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(c => c.Text == "Ports (COM & LPT)");
                    Assert.Equal(ports.ImageIndex, ports.Nodes.Cast<TreeNode>().Single(d => d.Text == "Communications Port (COM1)").ImageIndex);

                    TreeNode disk = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(c => c.Text == "Disk drives").Nodes[0];
                    tree.SelectedNode = disk;
                    // Disabling works on the selected node through its context menu, and the list
                    // then reloads with a DISABLED suffix.
                    disk.ContextMenuStrip.Items["disableMenuItem"].PerformClick();
                    string listed = WaitForText(texts, "DISABLED");
                    Assert.Contains("Disk drives:FABRIKAM FK160GB-2.5 - DISABLED", listed);

                    // Refresh shows the list once more in place of the one shown.
                    ToolStripItem status = form.Controls.OfType<StatusStrip>().Single().Items[0];
                    ((ToolStripMenuItem)form.MainMenuStrip.Items[0]).DropDownItems["refreshToolStripMenuItem"].PerformClick();
                    // An empty status text means the reload has finished.
                    WaitForText(() => status.Text == "" ? "loaded" : "", "loaded");
                    Assert.Single(tree.Nodes);
                    Assert.Equal(listed, texts());
                    form.Close();
                }
                // The serial session is closed only after the form that used it is disposed.
                serial.Close();
            }
        }
    }
}
