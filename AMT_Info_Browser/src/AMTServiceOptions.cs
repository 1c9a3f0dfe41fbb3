/*
 * A Windows Forms dialog that edits a firewall drop-filter list. It shows a check box for each of
 * several well-known services and a text box for any other ports and ranges, then hands the edited
 * list back to the main form. The constructor reads the filter ports and the main form's
 * ObjDropRange ranges, checks the box for each recognised port, and puts every other port and
 * range into the text box. BlockPorts_KeyPress restricts that text to digits, commas and single
 * hyphens, with values up to 65535. Submit_Click merges the checked boxes and the text into one
 * comma-separated string in strDropPorts, calls the main form's block or allow method according to
 * the mode flag, and closes with OK; Close leaves without doing either.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace AMT_Info_Browser
{
    using IAMTRemoteStack;
    /// <summary>
    /// Dialog that edits the firewall drop-filter service list in one of two modes chosen by the
    /// BlockPorts argument: "Block" wording with DHCP and DNS hidden, or "Allow" wording with DHCP
    /// and DNS checked and locked. On OK the result is left in strDropPorts.
    /// </summary>
    public class AMTServiceOptions : System.Windows.Forms.Form
    {
        /// <summary>
        /// InitializeComponent as shown never assigns this container, so it stays null and Dispose
        /// only reaches the base call.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Creates the controls and wires their events. The captions set here are replaced by the
        /// constructor with resource strings, and the button images and icon come from this form's
        /// resource file. The KeyPress hook on BlockPorts is what enforces the port syntax.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMTServiceOptions));
            this.customGroupBox1 = new CustomGroupBox.CustomGroupBox();
            this.Selectserviceslabel = new System.Windows.Forms.Label();
            this.CheckFTP = new System.Windows.Forms.CheckBox();
            this.CheckSMTP = new System.Windows.Forms.CheckBox();
            this.CheckTelnet = new System.Windows.Forms.CheckBox();
            this.BlockPorts = new System.Windows.Forms.TextBox();
            this.CheckSSL = new System.Windows.Forms.CheckBox();
            this.PortText = new System.Windows.Forms.Label();
            this.CheckRemoteDesktop = new System.Windows.Forms.CheckBox();
            this.CheckDNS = new System.Windows.Forms.CheckBox();
            this.CheckDHCP = new System.Windows.Forms.CheckBox();
            this.CheckHTTP = new System.Windows.Forms.CheckBox();
            this.Submit = new GradientButton.GradientButton();
            this.gradientButton1 = new GradientButton.GradientButton();
            this.customGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // customGroupBox1
            // 
            this.customGroupBox1.BorderColor = System.Drawing.Color.Silver;
            this.customGroupBox1.Controls.Add(this.Selectserviceslabel);
            this.customGroupBox1.Controls.Add(this.CheckFTP);
            this.customGroupBox1.Controls.Add(this.CheckSMTP);
            this.customGroupBox1.Controls.Add(this.CheckTelnet);
            this.customGroupBox1.Controls.Add(this.BlockPorts);
            this.customGroupBox1.Controls.Add(this.CheckSSL);
            this.customGroupBox1.Controls.Add(this.PortText);
            this.customGroupBox1.Controls.Add(this.CheckRemoteDesktop);
            this.customGroupBox1.Controls.Add(this.CheckDNS);
            this.customGroupBox1.Controls.Add(this.CheckDHCP);
            this.customGroupBox1.Controls.Add(this.CheckHTTP);
            this.customGroupBox1.Location = new System.Drawing.Point(5, 5);
            this.customGroupBox1.Name = "customGroupBox1";
            this.customGroupBox1.Size = new System.Drawing.Size(324, 267);
            this.customGroupBox1.TabIndex = 0;
            this.customGroupBox1.TabStop = false;
            this.customGroupBox1.Text = "Service Options";
            // 
            // Selectserviceslabel
            // 
            this.Selectserviceslabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.Selectserviceslabel.BackColor = System.Drawing.Color.Transparent;
            this.Selectserviceslabel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Selectserviceslabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Selectserviceslabel.Location = new System.Drawing.Point(69, 224);
            this.Selectserviceslabel.Name = "Selectserviceslabel";
            this.Selectserviceslabel.Size = new System.Drawing.Size(249, 40);
            this.Selectserviceslabel.TabIndex = 56;
            this.Selectserviceslabel.Text = "Enter Port Numbers Seperated by Comma\'s Port Range by \'-\'. For example: 100-150,23" +
                ",45,";
            this.Selectserviceslabel.Click += new System.EventHandler(this.Selectserviceslabel_Click);
            // 
            // CheckFTP
            // 
            this.CheckFTP.AutoSize = true;
            this.CheckFTP.Location = new System.Drawing.Point(6, 131);
            this.CheckFTP.Name = "CheckFTP";
            this.CheckFTP.Size = new System.Drawing.Size(113, 17);
            this.CheckFTP.TabIndex = 64;
            this.CheckFTP.Text = "Allow FTP passive";
            this.CheckFTP.UseVisualStyleBackColor = true;
            // 
            // CheckSMTP
            // 
            this.CheckSMTP.AutoSize = true;
            this.CheckSMTP.Location = new System.Drawing.Point(7, 108);
            this.CheckSMTP.Name = "CheckSMTP";
            this.CheckSMTP.Size = new System.Drawing.Size(154, 17);
            this.CheckSMTP.TabIndex = 8;
            this.CheckSMTP.Text = "Allow SMTP (Mail Transfer)";
            this.CheckSMTP.UseVisualStyleBackColor = true;
            // 
            // CheckTelnet
            // 
            this.CheckTelnet.AutoSize = true;
            this.CheckTelnet.Location = new System.Drawing.Point(6, 85);
            this.CheckTelnet.Name = "CheckTelnet";
            this.CheckTelnet.Size = new System.Drawing.Size(84, 17);
            this.CheckTelnet.TabIndex = 6;
            this.CheckTelnet.Text = "Allow Telnet";
            this.CheckTelnet.UseVisualStyleBackColor = true;
            // 
            // BlockPorts
            // 
            this.BlockPorts.Location = new System.Drawing.Point(108, 197);
            this.BlockPorts.Name = "BlockPorts";
            this.BlockPorts.Size = new System.Drawing.Size(210, 20);
            this.BlockPorts.TabIndex = 62;
            this.BlockPorts.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BlockPorts_KeyPress);
            // 
            // CheckSSL
            // 
            this.CheckSSL.AutoSize = true;
            this.CheckSSL.Location = new System.Drawing.Point(6, 62);
            this.CheckSSL.Name = "CheckSSL";
            this.CheckSSL.Size = new System.Drawing.Size(188, 17);
            this.CheckSSL.TabIndex = 5;
            this.CheckSSL.Text = "Allow SSL (Secured Web Service)";
            this.CheckSSL.UseVisualStyleBackColor = true;
            // 
            // PortText
            // 
            this.PortText.AutoSize = true;
            this.PortText.Location = new System.Drawing.Point(3, 204);
            this.PortText.Name = "PortText";
            this.PortText.Size = new System.Drawing.Size(88, 13);
            this.PortText.TabIndex = 61;
            this.PortText.Text = "Block Ports         ";
            // 
            // CheckRemoteDesktop
            // 
            this.CheckRemoteDesktop.AutoSize = true;
            this.CheckRemoteDesktop.Location = new System.Drawing.Point(6, 39);
            this.CheckRemoteDesktop.Name = "CheckRemoteDesktop";
            this.CheckRemoteDesktop.Size = new System.Drawing.Size(166, 17);
            this.CheckRemoteDesktop.TabIndex = 3;
            this.CheckRemoteDesktop.Text = "Allow Remote Desktop Acess";
            this.CheckRemoteDesktop.UseVisualStyleBackColor = true;
            // 
            // CheckDNS
            // 
            this.CheckDNS.AutoSize = true;
            this.CheckDNS.Location = new System.Drawing.Point(7, 177);
            this.CheckDNS.Name = "CheckDNS";
            this.CheckDNS.Size = new System.Drawing.Size(77, 17);
            this.CheckDNS.TabIndex = 2;
            this.CheckDNS.Text = "Allow DNS";
            this.CheckDNS.UseVisualStyleBackColor = true;
            // 
            // CheckDHCP
            // 
            this.CheckDHCP.AutoSize = true;
            this.CheckDHCP.Location = new System.Drawing.Point(7, 154);
            this.CheckDHCP.Name = "CheckDHCP";
            this.CheckDHCP.Size = new System.Drawing.Size(84, 17);
            this.CheckDHCP.TabIndex = 1;
            this.CheckDHCP.Text = "Allow DHCP";
            this.CheckDHCP.UseVisualStyleBackColor = true;
            // 
            // CheckHTTP
            // 
            this.CheckHTTP.AutoSize = true;
            this.CheckHTTP.Location = new System.Drawing.Point(7, 17);
            this.CheckHTTP.Name = "CheckHTTP";
            this.CheckHTTP.Size = new System.Drawing.Size(83, 17);
            this.CheckHTTP.TabIndex = 0;
            this.CheckHTTP.Text = "Allow HTTP";
            this.CheckHTTP.UseVisualStyleBackColor = true;
            // 
            // Submit
            // 
            this.Submit.BackgroundFont = new System.Drawing.Font("Tahoma", 9F);
            this.Submit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Submit.BackgroundImage")));
            this.Submit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Submit.DisabledImage = ((System.Drawing.Image)(resources.GetObject("Submit.DisabledImage")));
            this.Submit.FocusHoverImage = ((System.Drawing.Image)(resources.GetObject("Submit.FocusHoverImage")));
            this.Submit.FocusImage = ((System.Drawing.Image)(resources.GetObject("Submit.FocusImage")));
            this.Submit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Submit.Location = new System.Drawing.Point(11, 278);
            this.Submit.MouseOverFont = new System.Drawing.Font("Tahoma", 9F);
            this.Submit.MouseOverImage = ((System.Drawing.Image)(resources.GetObject("Submit.MouseOverImage")));
            this.Submit.Name = "Submit";
            this.Submit.PressedImage = ((System.Drawing.Image)(resources.GetObject("Submit.PressedImage")));
            this.Submit.Size = new System.Drawing.Size(166, 23);
            this.Submit.TabIndex = 55;
            this.Submit.Text = "Apply Settings";
            this.Submit.Click += new System.EventHandler(this.Submit_Click);
            // 
            // gradientButton1
            // 
            this.gradientButton1.BackgroundFont = new System.Drawing.Font("Tahoma", 9F);
            this.gradientButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gradientButton1.BackgroundImage")));
            this.gradientButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gradientButton1.DisabledImage = ((System.Drawing.Image)(resources.GetObject("gradientButton1.DisabledImage")));
            this.gradientButton1.FocusHoverImage = ((System.Drawing.Image)(resources.GetObject("gradientButton1.FocusHoverImage")));
            this.gradientButton1.FocusImage = ((System.Drawing.Image)(resources.GetObject("gradientButton1.FocusImage")));
            this.gradientButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.gradientButton1.Location = new System.Drawing.Point(207, 278);
            this.gradientButton1.MouseOverFont = new System.Drawing.Font("Tahoma", 9F);
            this.gradientButton1.MouseOverImage = ((System.Drawing.Image)(resources.GetObject("gradientButton1.MouseOverImage")));
            this.gradientButton1.Name = "gradientButton1";
            this.gradientButton1.PressedImage = ((System.Drawing.Image)(resources.GetObject("gradientButton1.PressedImage")));
            this.gradientButton1.Size = new System.Drawing.Size(100, 23);
            this.gradientButton1.TabIndex = 56;
            this.gradientButton1.Text = "Close";
            this.gradientButton1.Click += new System.EventHandler(this.gradientButton1_Click);
            // 
            // AMTServiceOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(341, 313);
            this.Controls.Add(this.gradientButton1);
            this.Controls.Add(this.Submit);
            this.Controls.Add(this.customGroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "AMTServiceOptions";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select the Services to be Allowed";
            this.Load += new System.EventHandler(this.AMTServiceOptions_Load);
            this.customGroupBox1.ResumeLayout(false);
            this.customGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private CustomGroupBox.CustomGroupBox customGroupBox1;
        private GradientButton.GradientButton Submit;
        private System.Windows.Forms.CheckBox CheckHTTP;
        private System.Windows.Forms.CheckBox CheckRemoteDesktop;
        private System.Windows.Forms.CheckBox CheckDNS;
        private System.Windows.Forms.CheckBox CheckDHCP;
        private System.Windows.Forms.CheckBox CheckSSL;
        private System.Windows.Forms.CheckBox CheckTelnet;
        private System.Windows.Forms.CheckBox CheckSMTP;
        /// <summary>
        /// Inside the constructor this name is hidden by the bool argument of the same name, so the
        /// constructor must write this.BlockPorts to reach the text box.
        /// </summary>
        private System.Windows.Forms.TextBox BlockPorts;
        private System.Windows.Forms.Label PortText;
        private System.Windows.Forms.CheckBox CheckFTP;
        private System.Windows.Forms.Label Selectserviceslabel;
        private GradientButton.GradientButton gradientButton1;

        public global::CircuitBreakerFilterType[] DropFilters = null;
        public AmtSystem computer;
        /// <summary>
        /// First holds the joined filter ports for vUpdateCheckBoxes, then the constructor
        /// overwrites it with the six ports the boxes stand for.
        /// </summary>
        string strAllowedPorts;
        /// <summary>
        /// The comma-split copy of strAllowedPorts, made by vUpdateCheckBoxes.
        /// </summary>
        string[] strPorts;
        /// <summary>
        /// Filter ports not covered by any box, each followed by a comma. It stays null when there
        /// are none, and the constructor tests for that.
        /// </summary>
        string strBlockPorts;
        /// <summary>
        /// Output of Submit_Click: comma-separated ports and ranges, or null when no box is checked
        /// and the port text is empty.
        /// </summary>
        public string strDropPorts;
        /// <summary>
        /// Copied from the constructor's BlockPorts argument. Submit_Click uses it to choose
        /// between boSetBlockLimitedServices and SetAllowServices.
        /// </summary>
        public bool boBlockPorts;
        public MainForm ObjAMTForm;
        /// <summary>
        /// Built by += on a field that starts as null, so it stays null when DropFilterRange is 0,
        /// and the constructor tests for that.
        /// </summary>
        public string portRange;
        /// <summary>
        /// DropFilt must hold at least DropFilterCount entries and ObjForm.ObjDropRange at least
        /// DropFilterRange entries, since both are read by index.
        /// </summary>
        public AMTServiceOptions(MainForm ObjForm, AmtSystem system,int[] DropFilt,int DropFilterCount,int DropFilterRange, Boolean BlockPorts)
        {
            computer = system;
            ObjAMTForm = ObjForm;
            boBlockPorts = BlockPorts;
            // Must run before the text assignments below, because the controls are created here.
            InitializeComponent();
            // if this AMT Server Options window was not called for setting Drop Filter, supply DHCP, DNS as unchangeable statuses and show "Allow"; else show "Block"
            int i;
            if (BlockPorts)
            {
                // Every caption is looked up in Program.m_ResourceManager, replacing the designer
                // text. The Block keys word the boxes as services to block.
                this.CheckHTTP.Text = Program.m_ResourceManager.GetString("BlockHTTPcheck");
                this.CheckDHCP.Text = Program.m_ResourceManager.GetString("BlockDHCPcheck");
                this.CheckDNS.Text = Program.m_ResourceManager.GetString("BlockDNScheck");
                this.CheckRemoteDesktop.Text = Program.m_ResourceManager.GetString("BlockRDAcheck");
                this.CheckSSL.Text = Program.m_ResourceManager.GetString("BlockSSLcheck");
                this.CheckTelnet.Text = Program.m_ResourceManager.GetString("BlockTelnetcheck");
                this.CheckSMTP.Text = Program.m_ResourceManager.GetString("BlockSMTPcheck");
                this.CheckFTP.Text = Program.m_ResourceManager.GetString("BlockFTPcheck");
                this.PortText.Text = Program.m_ResourceManager.GetString("Blockports");
                gradientButton1.Text = Program.m_ResourceManager.GetString("gradientButton1");
                Submit.Text = Program.m_ResourceManager.GetString("Submit");
                customGroupBox1.Text = Program.m_ResourceManager.GetString("customGroupBox1");
                Selectserviceslabel.Text = Program.m_ResourceManager.GetString("Selectserviceslabel");
                this.Text = Program.m_ResourceManager.GetString("AMTServiceOptions2");
                // Each range is written as min-max, e.g. min 100 and max 150 give "100-150"; ranges
                // are separated by commas.
                for (i = 0; i < DropFilterRange; i++)
                {
                    portRange += (i > 0 ? "," : "") + ObjForm.ObjDropRange[i].min + "-" + ObjForm.ObjDropRange[i].max;
                }
                // Hidden rather than removed, so UpdateCheckCheckBox can still check them.
                // Submit_Click reads neither box in either mode.
                CheckDHCP.Visible = false;
                CheckDNS.Visible = false;
            }
            else
            {
                this.CheckHTTP.Text = Program.m_ResourceManager.GetString("AllowHTTPcheck");
                this.CheckDHCP.Text = Program.m_ResourceManager.GetString("AllowDHCPcheck");
                this.CheckDNS.Text = Program.m_ResourceManager.GetString("AllowDNScheck");
                this.CheckRemoteDesktop.Text = Program.m_ResourceManager.GetString("AllowRDAcheck");
                this.CheckSSL.Text = Program.m_ResourceManager.GetString("AllowSSLcheck");
                this.CheckTelnet.Text = Program.m_ResourceManager.GetString("AllowTelnetcheck");
                this.CheckSMTP.Text = Program.m_ResourceManager.GetString("AllowSMTPcheck");
                this.CheckFTP.Text = Program.m_ResourceManager.GetString("AllowFTPcheck");
                this.PortText.Text = Program.m_ResourceManager.GetString("AllowPorts");
                gradientButton1.Text = Program.m_ResourceManager.GetString("gradientButton1");
                Submit.Text = Program.m_ResourceManager.GetString("Submit");
                customGroupBox1.Text = Program.m_ResourceManager.GetString("customGroupBox1");
                Selectserviceslabel.Text = Program.m_ResourceManager.GetString("Selectserviceslabel");
                this.Text = Program.m_ResourceManager.GetString("AMTServiceOptions");
                // In allow mode DHCP and DNS always stay on and cannot be cleared; Submit_Click
                // never reads these two boxes.
                CheckDHCP.Enabled = false;
                CheckDNS.Enabled = false;
                CheckDHCP.Checked = true;
                CheckDNS.Checked = true;
                // Same loop as in the block branch, so portRange never depends on the mode.
                for (i = 0; i < DropFilterRange; i++)
                {
                    portRange += (i > 0 ? "," : "") + ObjForm.ObjDropRange[i].min + "-" + ObjForm.ObjDropRange[i].max;
                }
            }

            // Joins the filter ports with commas, e.g. {80, 443, 25} gives "80,443,25", so the
            // boxes start out matching the current filter.
            if (DropFilterCount != 0)
            {
                //create the list of selected services
                for (i = 0; i < DropFilterCount; i++)
                {
                    string tempDP = DropFilt[i].ToString();

                    // Only the last port goes without a trailing comma, so a single comma can join
                    // portRange after it.
                    if (i != (DropFilterCount - 1))
                    {
                        strAllowedPorts = strAllowedPorts + tempDP + ",";
                    }
                    else
                    {
                        strAllowedPorts += tempDP;
                    }
                }

                // Range items such as "100-150" are added too, but they never equal a box's port,
                // so only single ports check boxes.
                if (portRange != null)
                {
                    strAllowedPorts += "," + portRange;
                }

                //check boxes
                vUpdateCheckBoxes();
            }

            // From here strAllowedPorts holds the six ports the check boxes stand for, so the text
            // box below lists only ports not covered by a box.
            strAllowedPorts = "80,3389,443,23,25,21";
            //create block ports textbox string

            //create array of allowed services
            string[] portArray = strAllowedPorts.Split(',');

            // Round trip: DropFilt {25, 110, 8080} checks SMTP and leaves "8080," in the text.
            // Submitting with SMTP still checked then gives "25,110,8080,".
            for (i = 0; i < DropFilterCount; i++)
            {
                Boolean portAllowed = false;

                foreach (string substr in portArray)
                {
                    // 110 is also kept out of the text box because Submit_Click writes it together
                    // with 25 when SMTP is checked.
                    if ((substr.CompareTo(DropFilt[i].ToString()) == 0) || (DropFilt[i] == 110))
                    {
                        portAllowed = true;
                        break;
                    }
                }

                // Reached only for ports outside the six box ports and other than 110. Ports
                // repeated in DropFilt are listed once per occurrence.
                if (portAllowed == false)
                {
                    string tempDP = DropFilt[i].ToString();
                    // Each leftover port keeps a trailing comma, e.g. DropFilt {80, 8080, 9000}
                    // gives "8080,9000,", ready for a range to follow.
                    strBlockPorts = strBlockPorts + tempDP + ",";
                }
                
            }

            // Combines leftover ports and ranges. For example, "8080," and "100-150" give
            // "8080,100-150". With no ranges the trailing comma stays, as in "8080,", and with
            // neither the text box stays empty.
            if (portRange != null)
            {
                if (strBlockPorts != null)
                {
                    this.BlockPorts.Text = strBlockPorts + portRange;
                }
                else
                {
                    this.BlockPorts.Text = portRange;
                }
            }
            else
            {
                if (strBlockPorts != null)
                {
                    this.BlockPorts.Text = strBlockPorts;
                }
            }
            // With no filters and no ranges at all, every service starts checked.
            if (DropFilterRange == 0 && DropFilterCount == 0)
            {
                // Runs last, so it overrides nothing set above, since no box was touched when both
                // counts are 0.
                UpdateCheckCheckBox(); 
            }
        }
        /// <summary>
        /// Checks all eight boxes, including DHCP and DNS even when they are hidden in block mode.
        /// </summary>
        public void UpdateCheckCheckBox()
        {
                    CheckHTTP.Checked = true;
                    this.CheckRemoteDesktop.Checked = true;
                    this.CheckSSL.Checked = true;
                    this.CheckTelnet.Checked = true;
                    this.CheckSMTP.Checked = true;
                    this.CheckFTP.Checked = true;
                    CheckDHCP.Checked = true;
                    CheckDNS.Checked = true;
        }
        /// <summary>
        /// Checks each box whose port appears in strAllowedPorts as an exact token, so "080" does
        /// not match 80. strAllowedPorts must not be null here.
        /// </summary>
        public void vUpdateCheckBoxes()
        {
            // Split on commas with no trimming, so " 80" would not match. Items come from
            // int.ToString in the constructor and carry no spaces.
            strPorts = strAllowedPorts.Split(',');

            // Clears five boxes before matching. FTP is not cleared here, so it is only ever
            // turned on by a "21" item.
            this.CheckHTTP.Checked = false;
            this.CheckRemoteDesktop.Checked = false;
            this.CheckSSL.Checked = false;
            this.CheckTelnet.Checked = false;
            this.CheckSMTP.Checked = false;

            foreach (string substr in strPorts)
            {
                if (substr == "80")
                {
                    CheckHTTP.Checked = true;
                }

                if (substr == "3389")
                {
                    this.CheckRemoteDesktop.Checked = true;
                }

                if (substr == "443")
                {
                    this.CheckSSL.Checked = true;
                }

                if (substr == "23")
                {
                    this.CheckTelnet.Checked = true;
                }

                if (substr == "25")
                {
                    this.CheckSMTP.Checked = true;
                }
                if (substr == "21")
                {
                    this.CheckFTP.Checked = true;
                }
            }
        }

        /// <summary>
        /// Rebuilds strDropPorts from the boxes in a fixed order (80, 3389, 443, 23, 25 with 110,
        /// 21), appends the port text, then hands the dialog to ObjAMTForm.
        /// </summary>
        private void Submit_Click(object sender, EventArgs e)
        {
            // "00" marks that no box has been seen checked yet; the first checked box replaces it
            // and later ones append.
            string allowServicePorts = "00";

            // HTTP is tested first, so it can assign directly without checking the "00" marker.
            if (this.CheckHTTP.Checked)
            {
                allowServicePorts = "80,";
            }

            if (this.CheckRemoteDesktop.Checked)
            {
                if (allowServicePorts == "00")
                {
                    allowServicePorts = "3389,";
                }
                else
                {
                    allowServicePorts += "3389,";
                }
            }

            if (this.CheckSSL.Checked)
            {
                if (allowServicePorts == "00")
                {
                    allowServicePorts = "443,";
                }
                else
                {
                    allowServicePorts += "443,";
                }
            }
            if (CheckTelnet.Checked)
            {
                if (allowServicePorts == "00")
                {
                    allowServicePorts = "23,";
                }
                else
                {
                    allowServicePorts += "23,";
                }
            }
            if (CheckSMTP.Checked)
            {
                if (allowServicePorts == "00")
                {
                    // SMTP brings 110 along with 25, which is why the constructor keeps 110 out of
                    // the text box.
                    allowServicePorts = "25,110,";
                }
                else
                {
                    allowServicePorts += "25,110,";
                }
            }
            if (CheckFTP.Checked)
            {
                if (allowServicePorts == "00")
                {
                    allowServicePorts = "21,";
                }
                else
                {
                    allowServicePorts += "21,";
                }
            }

            if (allowServicePorts != "00")
            {
                // Every branch above leaves a trailing comma, so the text goes straight after it:
                // HTTP and SSL with "100-150,23" give "80,443,100-150,23". With empty text the
                // trailing comma stays.
                if (allowServicePorts.EndsWith(","))
                {
                    if (BlockPorts.Text.Length != 0)
                    {
                        allowServicePorts += BlockPorts.Text;
                    }
                }
                else
                {
                    if (BlockPorts.Text.Length != 0)
                    {
                        allowServicePorts = BlockPorts.Text;
                    }
                    else
                    {
                        allowServicePorts = null;
                    }
                }
                // At this point the string always ends with a comma, so it holds the checked ports
                // followed by the text, if any.
                strDropPorts = allowServicePorts;
            }
            else
              if (BlockPorts.Text.Length == 0)
            {
                strDropPorts = null;
            }
            else
            {
                strDropPorts = BlockPorts.Text;
            }

            // The mode flag set in the constructor decides which main-form method receives the
            // dialog. strDropPorts is already assigned above, so it is current when that call gets
            // the dialog.
            if (boBlockPorts)
            {

                // A false result shows the DHCP warning, and only a Yes answer repeats the call
                // with true.
                if (!this.ObjAMTForm.boSetBlockLimitedServices(this, false))
                {
                    if (MessageBox.Show(Program.m_ResourceManager.GetString("DHCPwarningmsg"), Program.m_ResourceManager.GetString("DHCPwarningmsgtle"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                        this.ObjAMTForm.boSetBlockLimitedServices(this, true);
                }
            }
            else
            {
                // Allow mode has no warning step; the dialog is passed once and closes with OK
                // afterwards.
                this.ObjAMTForm.SetAllowServices(this);
            }
            // Set whatever the calls above returned; assigning it closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        private void AMTServiceOptions_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Filters keystrokes so the text stays a list of ports and ranges such as "100-150,23,45".
        /// </summary>
        private void BlockPorts_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 22 is what Ctrl+V produces; swallowing it stops keyboard pasting, so each
            // character goes through the checks below.
            char tempchr = e.KeyChar;

            // Disable paste
            if (22 == tempchr)
            {
                // Setting Handled keeps the character out of the text box. Every rejection below
                // does the same and then returns.
                e.Handled = true;
                return;
            }

            // Check entered value
            int len = BlockPorts.Text.Length;

            // Digit
            if ((tempchr >= '0' && tempchr <= '9') || ',' == tempchr || '-' == tempchr || 8 == tempchr)
            {
                // First char can not be , or -.
                if (0 == len)
                {
                    // On an empty box, digits and backspace (8) are accepted and only a leading
                    // comma or hyphen is refused. Backspace also passes every later rule, since
                    // each one rejects only separators or digits.
                    if (',' == tempchr || '-' == tempchr)
                    {
                        e.Handled = true;
                        return;
                    }
                }
                else // Not first char
                {
                    // The rules below compare against the last character of the current text.
                    char tail = BlockPorts.Text[len - 1];

                    // 1. '-' or ',' can not follow '-' or ','.
                    if ('-' == tail)
                    {
                        // For example, "100-" followed by ',' and "23," followed by '-' are both
                        // refused.
                        if ('-' == tempchr || ',' == tempchr)
                        {
                            e.Handled = true;
                            return;
                        }
                    }
                    if (',' == tail)
                    {
                        if ('-' == tempchr || ',' == tempchr)
                        {
                            e.Handled = true;
                            return;
                        }
                    }

                    // Only one '-' for a range of port
                    if ('-' == tempchr)
                    {
                        // Walks back to the previous comma; a hyphen found first means this item
                        // is already a range.
                        for (int i = len; i > 0; i--)
                        {
                            // Trace: with "100-150,2", typing '-' reads '2' and then hits ',', so
                            // it is allowed and gives "100-150,2-". With "100-1" the scan meets
                            // '-' first and the key is refused.
                            char chr = BlockPorts.Text[i - 1];
                            // We found a previous ','.
                            if (',' == chr)
                            {
                                break;
                            }

                            // We found previous '-'
                            if ('-' == chr)
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                    }

                    // 2. Too many digit for a port, 65535 can't be exceeded
                    // 3. Invalid value for port.
                    if (tempchr >= '0' && tempchr <= '9')
                    {
                        // Builds the value of the current item as if the digit were appended: with
                        // "6553" typed, '6' gives 6, 36, 536, 5536, 65536, which exceeds 65535 and
                        // is rejected. The count limit also caps leading zeros, so "000001" is the
                        // longest item.
                        long num = tempchr - 48;
                        int tempi = len;
                        int count = 0;
                        int placeValue = 1;
                        // The scan stops at the current item's start, so each end of a range is
                        // limited on its own. In "100-6553", typing '6' evaluates only 65536 and
                        // is refused, while "100" plays no part.
                        for (; tempi > 0; tempi--)
                        {
                            char chr = BlockPorts.Text[tempi - 1];
                            if (',' == chr)
                            {
                                break;
                            }
                            if ('-' == chr)
                            {
                                break;
                            }
                            count++;
                            placeValue *= 10;
                            num += (chr - 48) * placeValue;
                            // The count check also stops leading zeros from building up: with
                            // "00000", any further digit makes count reach 6 and is refused, even
                            // though the value stays small.
                            if (count > 5 || (num > 65535))
                            {

                                e.Handled = true;
                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                // Any character other than a digit, comma, hyphen or backspace (8) is rejected.
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Cancel closes without touching strDropPorts or calling ObjAMTForm.
        /// </summary>
        private void gradientButton1_Click(object sender, EventArgs e)
        {
            // Closing with Cancel lets the caller tell this path apart from Submit_Click, which
            // always ends with OK.
            DialogResult = DialogResult.Cancel;
        }

        private void Selectserviceslabel_Click(object sender, EventArgs e)
        {

        }


    }
}
