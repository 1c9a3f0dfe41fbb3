/*
 * Dialog that collects a host name, user name and password for a system to add, then resolves the
 * host by DNS before it closes. Defaults for host and user, and optionally a password encrypted
 * with the Windows data-protection API for the current user, are read from and written to the
 * per-user application registry key. Pressing OK saves those defaults, checks the fields, locks
 * the controls and starts a worker thread. The thread resolves the name and uses Invoke to return
 * to the UI thread, where it either puts the chosen address into the host box and closes with OK,
 * or shows the error and closes with Cancel.
 */
namespace AMT_Info_Browser
{
	using System;
	using System.Windows.Forms;
	using System.Net;
	using System.Net.Sockets;
	using System.Security.Cryptography;
	using System.Security.Cryptography.X509Certificates;
	using System.Threading;
	using System.Text;
    using System.ComponentModel;
    using System.Drawing;
	using System.Globalization;
	using System.Resources;

	public class AddSystemForm : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }
        private System.Windows.Forms.Label Clientpclabel;
        private System.Windows.Forms.TextBox hostnameTextBox;
        private System.Windows.Forms.Label Addpcusernamelabel;
        private System.Windows.Forms.TextBox usernameTextBox;
        private System.Windows.Forms.Label Addpcpasswordlabel;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.CheckBox Remembercheck;
        private System.Windows.Forms.GroupBox AuthenticationGrp2;
        private System.Windows.Forms.Label Addnotelabel;
        #region Windows Form Designer generated code
		// This function is required for the .NET Designer to work.
		// Do not modify it.
		private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddSystemForm));
            this.Clientpclabel = new System.Windows.Forms.Label();
            this.hostnameTextBox = new System.Windows.Forms.TextBox();
            this.Addpcusernamelabel = new System.Windows.Forms.Label();
            this.usernameTextBox = new System.Windows.Forms.TextBox();
            this.Addpcpasswordlabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.Remembercheck = new System.Windows.Forms.CheckBox();
            this.AuthenticationGrp2 = new System.Windows.Forms.GroupBox();
            this.Addnotelabel = new System.Windows.Forms.Label();
            this.AuthenticationGrp2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Clientpclabel
            // 
            resources.ApplyResources(this.Clientpclabel, "Clientpclabel");
            this.Clientpclabel.Name = "Clientpclabel";
            this.Clientpclabel.Click += new System.EventHandler(this.Clientpclabel_Click);
            // 
            // hostnameTextBox
            // 
            resources.ApplyResources(this.hostnameTextBox, "hostnameTextBox");
            this.hostnameTextBox.Name = "hostnameTextBox";
            this.hostnameTextBox.TextChanged += new System.EventHandler(this.hostnameTextBox_TextChanged);
            // 
            // Addpcusernamelabel
            // 
            resources.ApplyResources(this.Addpcusernamelabel, "Addpcusernamelabel");
            this.Addpcusernamelabel.Name = "Addpcusernamelabel";
            // 
            // usernameTextBox
            // 
            resources.ApplyResources(this.usernameTextBox, "usernameTextBox");
            this.usernameTextBox.Name = "usernameTextBox";
            // 
            // Addpcpasswordlabel
            // 
            resources.ApplyResources(this.Addpcpasswordlabel, "Addpcpasswordlabel");
            this.Addpcpasswordlabel.Name = "Addpcpasswordlabel";
            // 
            // passwordTextBox
            // 
            resources.ApplyResources(this.passwordTextBox, "passwordTextBox");
            this.passwordTextBox.Name = "passwordTextBox";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // Remembercheck
            // 
            resources.ApplyResources(this.Remembercheck, "Remembercheck");
            this.Remembercheck.Name = "Remembercheck";
            this.Remembercheck.UseVisualStyleBackColor = true;
            // 
            // AuthenticationGrp2
            // 
            resources.ApplyResources(this.AuthenticationGrp2, "AuthenticationGrp2");
            this.AuthenticationGrp2.Controls.Add(this.Addpcusernamelabel);
            this.AuthenticationGrp2.Controls.Add(this.Remembercheck);
            this.AuthenticationGrp2.Controls.Add(this.usernameTextBox);
            this.AuthenticationGrp2.Controls.Add(this.Addpcpasswordlabel);
            this.AuthenticationGrp2.Controls.Add(this.passwordTextBox);
            this.AuthenticationGrp2.Name = "AuthenticationGrp2";
            this.AuthenticationGrp2.TabStop = false;
            // 
            // Addnotelabel
            // 
            resources.ApplyResources(this.Addnotelabel, "Addnotelabel");
            this.Addnotelabel.Name = "Addnotelabel";
            // 
            // AddSystemForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Addnotelabel);
            this.Controls.Add(this.AuthenticationGrp2);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.hostnameTextBox);
            this.Controls.Add(this.Clientpclabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "AddSystemForm";
            this.Load += new System.EventHandler(this.AddSystemForm_Load);
            this.AuthenticationGrp2.ResumeLayout(false);
            this.AuthenticationGrp2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public AddSystemForm()
		{
            // Required for Windows Form Designer support
            InitializeComponent();

			// Defaults come from the last OK press; on a first run the literal fallbacks are
			// shown.
			hostnameTextBox.Text = (string)Application.UserAppDataRegistry.GetValue( "AddSystemDefaultHost", "192.168.1.1" );
			usernameTextBox.Text = (string)Application.UserAppDataRegistry.GetValue( "AddSystemDefaultUser", "admin" );
			passwordTextBox.Text = RememberedPassword();
            
            // Texts are then replaced from the program's shared resource manager, overriding what
            // ApplyResources set in InitializeComponent.
            this.Text = Program.m_ResourceManager.GetString("AddSystemForm");
            Clientpclabel.Text = Program.m_ResourceManager.GetString("Clientpclabel");
            Addpcusernamelabel.Text = Program.m_ResourceManager.GetString("Addpcusernamelabel");
            AuthenticationGrp2.Text = Program.m_ResourceManager.GetString("AuthenticationGrp2");
            Addpcpasswordlabel.Text = Program.m_ResourceManager.GetString("Addpcpasswordlabel");
            Remembercheck.Text = Program.m_ResourceManager.GetString("Remembercheck");
            Addnotelabel.Text = Program.m_ResourceManager.GetString("Addnotelabel");
            okButton.Text = Program.m_ResourceManager.GetString("okButton");
            cancelButton.Text = Program.m_ResourceManager.GetString("cancelButton");
		}

        /// <summary>
        /// Hides the host name row and the note, so only credentials are asked for; it loads no
        /// saved defaults and keeps the texts set by ApplyResources.
        /// </summary>
        public AddSystemForm(bool bFlag)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            Clientpclabel.Visible = false;
            hostnameTextBox.Visible = false;
            Addnotelabel.Visible = false;

        }

		/// <summary>
		/// Starts with the given host instead of the saved one; user and password still come from
		/// the saved defaults, and texts are not replaced from the resource manager.
		/// </summary>
		public AddSystemForm(string hostname)
		{
            // Required for Windows Form Designer support
            InitializeComponent();

			hostnameTextBox.Text = hostname;
			usernameTextBox.Text = (string)Application.UserAppDataRegistry.GetValue( "AddSystemDefaultUser", "admin" );
			passwordTextBox.Text = RememberedPassword();
		}

		// name of the system to add
		public string Hostname
		{
			get
			{
				return hostnameTextBox.Text;
			}
			set
			{
				hostnameTextBox.Text = value;
			}
		}

		public string Username
		{
			get
			{
				return usernameTextBox.Text;
			}
			set
			{
				usernameTextBox.Text = value;
			}
		}

		public string Password
		{
			get
			{
				return passwordTextBox.Text;
			}
			set
			{
				passwordTextBox.Text = value;
			}
		}

		public bool RememberPassword
		{
			get
			{
				return Remembercheck.Checked;
			}
			set
			{
				Remembercheck.Checked = value;
			}
		}

		// The remembered password is kept encrypted for the current user; a value that does not
		// decrypt, such as one stored in plain text, is not offered.
		private static string RememberedPassword()
		{
			try
			{
				// A missing value casts to null, and Unprotect then throws, so a first run also
				// ends in the empty string below.
				return Encoding.UTF8.GetString( ProtectedData.Unprotect( (byte[])Application.UserAppDataRegistry.GetValue( "AddSystemDefaultPass" ), null, DataProtectionScope.CurrentUser ) );
			}
			catch( Exception )
			{
				return "";
			}
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Defaults are written before the checks below, so even input that is then rejected is
			// what the next dialog shows.
			Application.UserAppDataRegistry.SetValue( "AddSystemDefaultHost", hostnameTextBox.Text );
			Application.UserAppDataRegistry.SetValue( "AddSystemDefaultUser", usernameTextBox.Text );
			if( Remembercheck.Checked )
			{
				Application.UserAppDataRegistry.SetValue( "AddSystemDefaultPass", ProtectedData.Protect( Encoding.UTF8.GetBytes( passwordTextBox.Text ), null, DataProtectionScope.CurrentUser ) );
			}
			else
			{
				// Clearing the check removes any stored password; false means no error is raised
				// when none is stored.
				Application.UserAppDataRegistry.DeleteValue( "AddSystemDefaultPass", false );
			}

			// Each check returns with the dialog still open and editable, so the user can correct
			// the field and press OK again.
			if( usernameTextBox.Text.Length == 0 )
			{
                MessageBox.Show( Program.m_ResourceManager.GetString("Enterusernamemsg") );
                return;
			}

			if( hostnameTextBox.Text.Length == 0 )
			{
                MessageBox.Show( Program.m_ResourceManager.GetString("Enterhostnamemsg") );
                return;
			}

			if( passwordTextBox.Text.Length == 0 )
			{
                MessageBox.Show( Program.m_ResourceManager.GetString("Enterpasswordmsg") );
                return;
			}

            // Every input and both buttons are disabled while the lookup runs, so neither a second
            // OK nor Cancel can act until the worker sets the result.
            okButton.Text = Program.m_ResourceManager.GetString("Lookupbutton");
			okButton.Enabled = false;
			cancelButton.Enabled = false;
			hostnameTextBox.Enabled = false;
			usernameTextBox.Enabled = false;
			passwordTextBox.Enabled = false;
			Remembercheck.Enabled = false;

			// The name is copied into a field because the worker thread must not read the text box
			// itself.
			resolveName = hostnameTextBox.Text;
			resolveThread = new Thread( new ThreadStart( ResolveThreadStart ) );
			resolveThread.Start();
		}

		// resolve the client name to an IP we are connecting to
		private Thread resolveThread;
		private string resolveName;

		/// <summary>
		/// When this is not null at OK, the first lookup is skipped and this entry is used instead.
		/// </summary>
		public IPHostEntry DnsHostEntry;

		private void ResolveThreadStart()
		{
			IPHostEntry dnsHostEntry = DnsHostEntry;
			try
			{
				if( dnsHostEntry == null )
				{
					dnsHostEntry = Dns.GetHostEntry( resolveName );
				}
			}
			catch( Exception e )
			{
				// We couldn't lookup the hostname.  Give up, saying why, on the dialog's thread.
				this.Invoke( new ResolveThreadStartExHandler(ResolveFailed), new object[] { e.Message } );
				return;
			}

			if( dnsHostEntry != null )
			{
				DnsHostEntry = dnsHostEntry;

				// The host name is the fallback, kept when no address qualifies.
				object[] args = {dnsHostEntry.HostName};
				IPHostEntry ipHostEntry = dnsHostEntry;
				try
				{
					// A second lookup uses the canonical name that the first lookup returned.
					ipHostEntry = Dns.GetHostEntry( dnsHostEntry.HostName );
				}
				catch( Exception )
				{
					// The name does not resolve again: the addresses of the first lookup are used.
				}
				IPAddress[] addresses = ipHostEntry.AddressList;
				foreach (IPAddress address in addresses)
				{
					if ( address.IsIPv6LinkLocal == false ) {
						args[0] = address.ToString();
					}
				}

				// Invoke blocks until the UI thread has set the text and the result, so the worker
				// ends only after the dialog has its answer.
				this.Invoke( new ResolveThreadStartExHandler(ResolveThreadStartEx), args );
				return;
			}

			DialogResult = DialogResult.OK;
		}

		private delegate void ResolveThreadStartExHandler( string name );
		/// <summary>
		/// Runs on the UI thread; setting DialogResult closes a dialog shown modally, and the host
		/// box now carries the resolved address for the Hostname property.
		/// </summary>
		private void ResolveThreadStartEx( string name )
		{
			// Changing the text fires hostnameTextBox_TextChanged, which resets DnsHostEntry to
			// null whenever the new text differs from the old.
			hostnameTextBox.Text = name;

			DialogResult = DialogResult.OK;
		}

		private void ResolveFailed( string message )
		{
			// Runs on the UI thread with the exception message from the failed lookup, then closes
			// the dialog with Cancel.
			MessageBox.Show( message );
			DialogResult = DialogResult.Cancel;
		}


        private void AddSystemForm_Load(object sender, EventArgs e)
        {
            X509Store myCertStore = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            myCertStore.Open(OpenFlags.ReadOnly);
            myCertStore.Close();
        }

        private void hostnameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Any edit makes a preset or earlier entry stale, so the next OK looks the new name
            // up.
            DnsHostEntry = null;
        }

        public void UpdateUI(CultureInfo culture)
        {
           
            // Only the current thread's UI culture changes; texts already set on this form are not
            // reloaded here.
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
        }

		private void Clientpclabel_Click(object sender, EventArgs e)
		{

		}
	}
}
