/*
 * Keeps a capped, timestamped log of text events and web service calls in static lists that every
 * thread and every window share, and shows them in a single debug window. LogEvent and LogWebCall
 * add to those lists under one lock, keep the 200 newest entries, raise the running totals and
 * then raise static events. An open window handles those events by passing each new row to its UI
 * thread through Invoke. When the window loads, RefreshData rebuilds both views from the stored
 * lists, newest first. Closing the window unsubscribes it and clears the single-window reference.
 * LogExceptionMsg separately appends a message and an optional hex dump to a text file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using IAMTRemoteStack.Properties;

namespace IAMTRemoteStack
{
    public class AmtDebugForm : Form
    {
        private IContainer components;
        private ListView eventListView;
        private ColumnHeader columnHeader1;
        private TabControl mainTabControl;
        private TabPage eventsTabPage;
        private TabPage webTabPage;
        private ListView webCallListView;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private StatusStrip mainStatusStrip;
        private ToolStripStatusLabel mainToolStripStatusLabel;
        private ToolStripMenuItem clearWebServicesCallsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem clearEventsToolStripMenuItem;

        /// <summary>
        /// Because this nested delegate is named EventHandler, it hides System.EventHandler inside
        /// the class, so the designer code has to spell out System.EventHandler for menu clicks.
        /// </summary>
        private delegate void EventHandler(String target, String call);
        /// <summary>
        /// Static, so one event reaches whichever window has subscribed, and logging works with no
        /// window open.
        /// </summary>
        static private event EventHandler WebCallEvent;
        static private event EventHandler InfoLogEvent;

        /// <summary>
        /// Shared by every form instance and all logging threads; the lock on webcalls also guards
        /// this list.
        /// </summary>
        static private ArrayList events = new ArrayList();
        /// <summary>
        /// Holds webEvent entries, oldest first, capped at 200 by LogWebCall.
        /// </summary>
        static private ArrayList webcalls = new ArrayList();
        /// <summary>
        /// Totals since startup that neither the 200 cap nor the Clear menu items reduce, so the
        /// status bar can show more than the list holds.
        /// </summary>
        static private uint webcallsCount = 0;
        static private uint infoLogEventCount = 0;

        /// <summary>
        /// Pairs the target URL, whose host fills the first column, with the formatted call line.
        /// </summary>
        private class webEvent
        {
            public String target;
            public String call;
            public webEvent(String target, String call) { this.target = target; this.call = call; }
        }

        static public void LogEvent(Object obj, String e)
        {
            // This one lock covers both lists, and RefreshData takes it to read events as well as
            // web calls.
            lock (webcalls)
            {
                e = System.DateTime.Now.ToShortTimeString() + " - " + e;

                events.Add(e);
                // Keeps only the 200 newest entries by dropping the oldest from the front.
                while (events.Count > 200) { events.RemoveAt(0); }

                infoLogEventCount++;
            }
            // Raised after the lock is released. The sinks block in Invoke until the UI thread
            // runs them, and the UI thread takes this same lock in RefreshData, so raising it
            // inside the lock could deadlock.
            EventHandler infoLog = InfoLogEvent; if (infoLog != null) infoLog(null, e);
        }

        /// <summary>
        /// callparams and returnparams are enumerated and measured without null checks, so both
        /// must be non-null arrays, even if empty.
        /// </summary>
        static public void LogWebCall(String url, String call, object[] callparams, object[] returnparams)
        {
            // Build the call string
            String callstr = "";
            // Each value gets a ", " prefix and nulls are written as "null"; for (5, null) this
            // builds ", 5, null".
            foreach (object x in callparams) { if (x == null) { callstr += ", null"; } else { callstr += ", " + x.ToString(); } }
            // Strips the leading ", " so the example becomes "5, null". An empty parameter list
            // leaves an empty string.
            if (callstr.Length > 2) { callstr = callstr.Substring(2); }

            // Build the return string
            String rets = "";
            // Only a UInt32 in the first slot is read as a call status and shown by its
            // AmtCallStatus name.
            if ((returnparams.Length > 0) && (returnparams[0] != null) && (returnparams[0].GetType() == typeof(UInt32)))
            {
                // Enum.ToString gives the name when the value is defined in AmtCallStatus and the
                // plain number when it is not.
                rets = ((AmtCallStatus)(uint)returnparams[0]).ToString();
            }

            // Build the return result string
            String res = "";
            int i = 0;
            // When the first value was shown as the status, it is left out of the result list. For
            // returns {0u, "x"}, rets is the status name and res is "x".
            foreach (object x in returnparams) { if ((i > 0) || (rets.Length == 0)) { if (x == null) { res += ", null"; } else { res += ", " + x.ToString(); } } i++; }
            if (res.Length > 2) { res = res.Substring(2); }

            // Build the final line to log
            call = System.DateTime.Now.ToShortTimeString() + " - " + rets + ": " + call + "(" + callstr + ") - (" + res + ") ";

            // The stored entry and the raised event carry the same finished line, for example
            // "<time> - S: Get(5) - (x) " for call "Get", parameter 5, and returns {0u, "x"} where
            // 0 is named S.
            lock (webcalls)
            {
                webcalls.Add(new webEvent(url, call));
                while (webcalls.Count > 200) { webcalls.RemoveAt(0); }
                webcallsCount++;
            }
            // The sinks parse url with System.Uri, so it must be an absolute URI or the sink
            // throws.
            EventHandler webCall = WebCallEvent; if (webCall != null) webCall(url, call);
        }

        /// <summary>
        /// Single open window. FormClosing sets this back to null so ShowForm creates a new one.
        /// </summary>
        static AmtDebugForm amtDebugForm = null;

        /// <summary>
        /// When a window is already open, it is brought to the front instead of a second one being
        /// created.
        /// </summary>
        static public void ShowForm()
        {
            if (amtDebugForm != null) { amtDebugForm.Activate(); return; }
            amtDebugForm = new AmtDebugForm();
            amtDebugForm.Show();
        }

        public AmtDebugForm()
        {
            // The controls must exist before the sinks can run, because the sinks write to the
            // list views and the status label.
            InitializeComponent();
            // These subscriptions to static events outlive the form until FormClosing removes
            // them.
            WebCallEvent += new EventHandler(WebCallEventSink);
            InfoLogEvent += new EventHandler(InfoLogEventSink);
        }

        void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds both views from the stored lists. BeginUpdate and EndUpdate hold back
        /// repainting during the bulk insert. Each list is read under its own acquisition of the
        /// shared lock.
        /// </summary>
        public void RefreshData()
        {
            webCallListView.BeginUpdate();
            webCallListView.Items.Clear();

            lock (webcalls)
            {
                foreach (webEvent c in webcalls)
                {
                    // Only the host part of the target appears in the Target column.
                    System.Uri u = new System.Uri(c.target);
                    ListViewItem l = new ListViewItem(new String[] { u.Host, c.call });
                    // Inserting at index 0 shows the newest entry at the top.
                    webCallListView.Items.Insert(0, l);
                }
            }

            webCallListView.EndUpdate();

            eventListView.BeginUpdate();
            eventListView.Items.Clear();

            lock (webcalls)
            {
                foreach (string e in events)
                {
                    ListViewItem l = new ListViewItem(new String[] { e });
                    eventListView.Items.Insert(0, l);
                }
            }

            eventListView.EndUpdate();

            // The totals are read outside the lock, so they may already include an entry that a
            // concurrent logger has just added.
            mainToolStripStatusLabel.Text = (webcallsCount) + " Web Services Calls, " + infoLogEventCount + " Events";
        }

        /// <summary>
        /// Runs on the logging thread. Invoke blocks until the UI thread has run WebCallEventSinkEx
        /// with the same arguments.
        /// </summary>
        public void WebCallEventSink(String target, String s)
        {
            Object[] parms = { target, s };
            // Calls that arrive after the form has been disposed are dropped.
            try { this.Invoke(new EventHandler(WebCallEventSinkEx), parms); } catch (System.ObjectDisposedException) { }
        }

        /// <summary>
        /// Runs on the UI thread and adds just the one new row, so there is no full rebuild on each
        /// call.
        /// </summary>
        public void WebCallEventSinkEx(String target, String s)
        {
            System.Uri u = new System.Uri(target);
            ListViewItem l = new ListViewItem(new String[] { u.Host, s});
            webCallListView.Items.Insert(0, l);
            // Trims from the bottom, which holds the oldest rows, to match the 200 cap on the
            // stored list.
            while (webCallListView.Items.Count > 200) { webCallListView.Items.RemoveAt(200); }
            mainToolStripStatusLabel.Text = (webcallsCount) + " Web Services Calls, " + infoLogEventCount + " Events";
        }

        /// <summary>
        /// Same pattern as WebCallEventSink: it blocks the logging thread until the UI thread has
        /// added the row.
        /// </summary>
        public void InfoLogEventSink(String target, String s)
        {
            Object[] parms = { target, s };
            // Events that arrive after the form has been disposed are dropped.
            try { this.Invoke(new EventHandler(InfoLogEventSinkEx), parms); } catch (System.ObjectDisposedException) { }
        }

        /// <summary>
        /// The text it shows already carries the timestamp that LogEvent put in front.
        /// </summary>
        public void InfoLogEventSinkEx(String target, String s)
        {
            ListViewItem l = new ListViewItem(new String[] { s });
            eventListView.Items.Insert(0, l);
            // Removing at index 200 drops the bottom, oldest row until 200 rows remain.
            while (eventListView.Items.Count > 200) { eventListView.Items.RemoveAt(200); }
            mainToolStripStatusLabel.Text = (webcallsCount) + " Web Services Calls, " + infoLogEventCount + " Events";
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AmtDebugForm));
            this.eventListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.eventsTabPage = new System.Windows.Forms.TabPage();
            this.webTabPage = new System.Windows.Forms.TabPage();
            this.webCallListView = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearWebServicesCallsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.mainToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mainTabControl.SuspendLayout();
            this.webTabPage.SuspendLayout();
            this.eventsTabPage.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.mainStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // eventListView
            // 
            this.eventListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.eventListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eventListView.FullRowSelect = true;
            this.eventListView.GridLines = true;
            this.eventListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.eventListView.Location = new System.Drawing.Point(3, 3);
            this.eventListView.MultiSelect = false;
            this.eventListView.Name = "eventListView";
            this.eventListView.Size = new System.Drawing.Size(471, 365);
            this.eventListView.TabIndex = 1;
            this.eventListView.UseCompatibleStateImageBehavior = false;
            this.eventListView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Event";
            this.columnHeader1.Width = 448;
            // 
            // mainTabControl
            // 
            this.mainTabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.mainTabControl.Controls.Add(this.webTabPage);
            this.mainTabControl.Controls.Add(this.eventsTabPage);
            this.mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabControl.Location = new System.Drawing.Point(0, 24);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(485, 400);
            this.mainTabControl.TabIndex = 2;
            // 
            // eventsTabPage
            // 
            this.eventsTabPage.Controls.Add(this.eventListView);
            this.eventsTabPage.Location = new System.Drawing.Point(4, 25);
            this.eventsTabPage.Name = "eventsTabPage";
            this.eventsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.eventsTabPage.Size = new System.Drawing.Size(477, 371);
            this.eventsTabPage.TabIndex = 0;
            this.eventsTabPage.Text = "Events";
            this.eventsTabPage.UseVisualStyleBackColor = true;
            // 
            // webTabPage
            // 
            this.webTabPage.Controls.Add(this.webCallListView);
            this.webTabPage.Location = new System.Drawing.Point(4, 25);
            this.webTabPage.Name = "webTabPage";
            this.webTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.webTabPage.Size = new System.Drawing.Size(477, 371);
            this.webTabPage.TabIndex = 1;
            this.webTabPage.Text = "Web Services";
            this.webTabPage.UseVisualStyleBackColor = true;
            // 
            // webCallListView
            // 
            this.webCallListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.webCallListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3});
            this.webCallListView.FullRowSelect = true;
            this.webCallListView.GridLines = true;
            this.webCallListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.webCallListView.Location = new System.Drawing.Point(3, 3);
            this.webCallListView.MultiSelect = false;
            this.webCallListView.Name = "webCallListView";
            this.webCallListView.Size = new System.Drawing.Size(471, 365);
            this.webCallListView.TabIndex = 2;
            this.webCallListView.UseCompatibleStateImageBehavior = false;
            this.webCallListView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Target";
            this.columnHeader2.Width = 85;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Call";
            this.columnHeader3.Width = 364;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(485, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearWebServicesCallsToolStripMenuItem,
            this.clearEventsToolStripMenuItem,
            this.toolStripMenuItem2,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // clearWebServicesCallsToolStripMenuItem
            // 
            this.clearWebServicesCallsToolStripMenuItem.Name = "clearWebServicesCallsToolStripMenuItem";
            this.clearWebServicesCallsToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.clearWebServicesCallsToolStripMenuItem.Text = "Clear Web Services Calls";
            this.clearWebServicesCallsToolStripMenuItem.Click += new System.EventHandler(this.clearWebServicesCallsToolStripMenuItem_Click);
            // 
            // clearEventsToolStripMenuItem
            // 
            this.clearEventsToolStripMenuItem.Name = "clearEventsToolStripMenuItem";
            this.clearEventsToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.clearEventsToolStripMenuItem.Text = "Clear Events";
            this.clearEventsToolStripMenuItem.Click += new System.EventHandler(this.clearEventsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(198, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // mainStatusStrip
            // 
            this.mainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainToolStripStatusLabel});
            this.mainStatusStrip.Location = new System.Drawing.Point(0, 424);
            this.mainStatusStrip.Name = "mainStatusStrip";
            this.mainStatusStrip.Size = new System.Drawing.Size(485, 22);
            this.mainStatusStrip.TabIndex = 4;
            this.mainStatusStrip.Text = "statusStrip1";
            // 
            // mainToolStripStatusLabel
            // 
            this.mainToolStripStatusLabel.Name = "mainToolStripStatusLabel";
            this.mainToolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // AmtDebugForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(485, 446);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.mainStatusStrip);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "AmtDebugForm";
            this.Text = "Intel AMT Stack";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AmtDebugForm_FormClosing);
            this.Load += new System.EventHandler(this.AmtDebugForm_Load);
            this.mainTabControl.ResumeLayout(false);
            this.webTabPage.ResumeLayout(false);
            this.eventsTabPage.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.mainStatusStrip.ResumeLayout(false);
            this.mainStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Runs before the window is disposed, so from here on no new events reach this instance.
        /// </summary>
        private void AmtDebugForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removing with a new delegate works because delegate equality compares target and
            // method.
            WebCallEvent -= new EventHandler(WebCallEventSink);
            InfoLogEvent -= new EventHandler(InfoLogEventSink);
            // Cleared so that the next ShowForm call builds a new window and does not activate
            // this closed one.
            amtDebugForm = null;
        }

        /// <summary>
        /// Fills the views with entries logged before the window opened, because the sinks only see
        /// later ones.
        /// </summary>
        private void AmtDebugForm_Load(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void clearWebServicesCallsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            webCallListView.Items.Clear();
            // The running totals shown in the status bar are not reset.
            lock (webcalls) { webcalls.Clear(); }
        }

        private void clearEventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventListView.Items.Clear();
            // The events list is cleared under the webcalls lock, because that lock guards both
            // lists.
            lock (webcalls) { events.Clear(); }
        }

        /// <summary>
        /// Opens the file again for each call and appends the timestamp, the message, a blank line
        /// and, when buf is not null, its length followed by its hex bytes.
        /// </summary>
        static public void LogExceptionMsg(String msg, byte[] buf)
        {
            FileStream outfile = null;
            try {
                // Append creates the file if it is missing. The relative path resolves against the
                // current working directory.
                outfile = new FileStream("Exceptions.txt", FileMode.Append);
                String str = "";
                // DateTime.ToString follows the current culture, so the timestamp format varies
                // from machine to machine.
                str += DateTime.Now.ToString() + "\r\n";
                str += msg;
                str += "\r\n\r\n";
                if (buf != null)
                {
                    str += "Binary Dump (" + buf.Length + " bytes): ";
                    // Each byte is written as two uppercase hex digits, so 3 bytes become 6
                    // characters.
                    foreach (byte x in buf) str += x.ToString("X2");
                    str += "\r\n\r\n";
                }
                // Encoding.Default is the system ANSI code page.
                byte[] data = System.Text.Encoding.Default.GetBytes(str);
                outfile.Write(data, 0, data.Length);
                outfile.Close();
            }
            catch (Exception e)
            {
                // Closes the file if it was opened before the failure, for example when Write
                // throws, so the handle is not left open.
                if (outfile != null) outfile.Close();
                // A failure to write the log is shown to the user instead of being thrown.
                MessageBox.Show(e.ToString(), "Exception File Opening Error");
            }
        }
    }
}
