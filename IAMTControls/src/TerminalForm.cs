/*
 * One serial console window per AmtSystem, kept in system.ControlForm so later calls reuse it.
 * ShowRemotingForm creates or raises the form, starts its SerialHighDriver once, and starts an
 * image boot when the system has image options set. Data from the driver is queued onto the UI
 * thread and appended to the text box, and typed keys go back through the driver. StopSerial
 * closes the driver and stops IDER, and runs on both disposal and window close.
 */
using System;
using System.Text;
using System.Windows.Forms;
using IAMTRemoteStack;

namespace IAMTControls
{
    /// <summary>
    /// The serial console of a system: shows what the PC writes, sends the keys typed, boots the
    /// PC from a redirected image when one is chosen, and opens the device manager on its session.
    /// </summary>
    public partial class TerminalForm : Form
    {
        AmtSystem system;
        SerialHighDriver serial;

        public TerminalForm(AmtSystem system)
        {
            this.system = system;
            InitializeComponent();
            this.Text = system.HostName + " - " + this.Text;
        }

        public static void ShowRemotingForm(AmtSystem system, Form owner, bool bootConsole, int language)
        {
            // A disposed form stored on the system is replaced by a new one.
            TerminalForm form = system.ControlForm as TerminalForm;
            if (form == null || form.IsDisposed)
            {
                form = new TerminalForm(system);
                system.ControlForm = form;
            }
            if (!form.Visible)
                form.Show(owner);
            form.Activate();
            // The driver and its handler are set up only once per form, so repeated calls add no
            // second subscription.
            if (form.serial == null)
            {
                form.serial = new SerialHighDriver(system);
                form.serial.ConsoleDataEvent += new SerialHighDriver.ConsoleDataHandler(form.ConsoleDataHandler);
                form.serial.Start();
            }
            if (system.ImageOptions != AmtImageReboot.none)
                form.BootFromImage();
        }

        public static void DisposeRemotingForm(AmtSystem system)
        {
            TerminalForm form = system.ControlForm as TerminalForm;
            if (form != null)
            {
                form.StopSerial();
                form.DisposeTerminal();
            }
            system.ControlForm = null;
        }

        public void StopSerial()
        {
            if (serial != null)
                serial.Close();
            serial = null;
            // IDER is stopped even when no driver was running.
            system.Redirection.StopIder();
        }

        public void DisposeTerminal()
        {
            Close();
            Dispose();
        }

        // Floppy and CD boot from the machine's drive, the other options from the image file
        // that the program stored.
        void BootFromImage()
        {
            AmtImageReboot option = system.ImageOptions;
            bool cd = option == AmtImageReboot.cdrom || option == AmtImageReboot.iderCdrom;
            // Floppy and cdrom use fixed device paths; iderCdrom reads CdromRedirect from the
            // registry, and every other option reads FloppyRedirect.
            string image = option == AmtImageReboot.floppy ? "/dev/fd0" : option == AmtImageReboot.cdrom ? "/dev/cdrom"
                : (string)Application.UserAppDataRegistry.GetValue(cd ? "CdromRedirect" : "FloppyRedirect");
            try
            {
                // The path goes into the floppy slot or the CD slot, and the other slot gets null.
                system.Redirection.StartIder(cd ? null : image, cd ? image : null);
            }
            catch (Exception e)
            {
                // On failure the error is shown in the console and no reboot command is sent.
                AppendConsole("\r\n" + e.Message + "\r\n");
                return;
            }
            AmtSystem.AmtPowerStates power = system.GetSystemPowerState();
            // One command byte is used when the system is on or asleep, and another otherwise.
            byte command = (byte)((power == AmtSystem.AmtPowerStates.system_On || power == AmtSystem.AmtPowerStates.system_Sleep) ? 16 : 17);
            system.SendRemoteControl(command, 0x157, 193, cd ? AmtRedirection.IderBootCdrom : AmtRedirection.IderBootFloppy, 0, 1);
        }

        void ConsoleDataHandler(SerialHighDriver sender, byte[] data)
        {
            // BeginInvoke queues the append on the form's thread; nothing is queued once the form
            // is disposed.
            if (!IsDisposed)
                BeginInvoke(new Action<string>(AppendConsole), Encoding.Default.GetString(data));
        }

        void AppendConsole(string text)
        {
            // Line endings are normalised: "a\rb\n" becomes "a\rb\n", then "ab\n", then "ab\r\n".
            consoleTextBox.AppendText(text.Replace("\r\n", "\n").Replace("\r", "").Replace("\n", "\r\n"));
        }

        private void consoleTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (serial != null)
                serial.WriteConsole(Encoding.Default.GetBytes(new char[] { e.KeyChar }));
            // The key is marked handled, so nothing is echoed locally and the text box shows only
            // data from the device.
            e.Handled = true;
        }

        private void deviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serial != null)
                new DeviceManagerForm(serial).Show(this);
        }

        private void TerminalForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            StopSerial();
            // ControlForm is cleared only if it still points here, so a newer form is left
            // registered.
            if (system.ControlForm == this)
                system.ControlForm = null;
        }
    }
}
