/*
 * A dialog that shows every value of AmtUserAclRealm as a check box, pre-checks those found in the
 * array it is given, and returns the checked ones through Realms. In read-only mode the ItemCheck
 * handler undoes each click, the OK button is hidden, and Cancel becomes the default Close button.
 * All captions come from Program.m_ResourceManager.
 */
namespace AMT_Info_Browser
{
	using System;
	using System.Windows.Forms;
	using IAMTRemoteStack.AmtSecurityAdmin;

	public class UserPermissionsForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		private System.Windows.Forms.Label Realmslabel;
		private System.Windows.Forms.CheckedListBox realmsCheckedListBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.Realmslabel = new System.Windows.Forms.Label();
			this.realmsCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Realmslabel
			// 
			this.Realmslabel.AutoSize = true;
			this.Realmslabel.Location = new System.Drawing.Point(12, 9);
			this.Realmslabel.Name = "Realmslabel";
			this.Realmslabel.Size = new System.Drawing.Size(140, 13);
			this.Realmslabel.TabIndex = 0;
			// 
			// realmsCheckedListBox
			// 
			this.realmsCheckedListBox.CheckOnClick = true;
			this.realmsCheckedListBox.FormattingEnabled = true;
			this.realmsCheckedListBox.IntegralHeight = false;
			this.realmsCheckedListBox.Location = new System.Drawing.Point(12, 28);
			this.realmsCheckedListBox.Name = "realmsCheckedListBox";
			this.realmsCheckedListBox.Size = new System.Drawing.Size(240, 260);
			this.realmsCheckedListBox.TabIndex = 1;
			this.realmsCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.realmsCheckedListBox_ItemCheck);
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(96, 298);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(177, 298);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// UserPermissionsForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(264, 333);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.realmsCheckedListBox);
			this.Controls.Add(this.Realmslabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserPermissionsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private bool readOnly;

		public UserPermissionsForm(AmtUserAclRealm[] realms, bool readOnly)
		{
			InitializeComponent();

			// List order follows Enum.GetValues, and each value appears once however often it
			// occurs in realms; a null realms array makes Array.IndexOf throw.
			foreach (AmtUserAclRealm realm in Enum.GetValues(typeof(AmtUserAclRealm)))
			{
				realmsCheckedListBox.Items.Add(realm, Array.IndexOf(realms, realm) >= 0);
			}
			// set after the list is filled, so the ItemCheck handler lets the initial checks through
			this.readOnly = readOnly;

			this.Text = Program.m_ResourceManager.GetString("UserPermissionsForm");
			Realmslabel.Text = Program.m_ResourceManager.GetString("Realmslabel");
			okButton.Text = Program.m_ResourceManager.GetString("okButton");
			cancelButton.Text = Program.m_ResourceManager.GetString("cancelButton");
			// With OK hidden, Cancel becomes the accept button, so Enter closes the dialog as
			// Cancel.
			if (readOnly)
			{
				okButton.Visible = false;
				cancelButton.Text = Program.m_ResourceManager.GetString("Closebutton");
				this.AcceptButton = cancelButton;
			}
		}

		// the realms checked in the list
		public AmtUserAclRealm[] Realms
		{
			get
			{
				// CheckedItems holds the enum values added in the constructor, in list order, so
				// they copy straight into a typed array.
				AmtUserAclRealm[] realms = new AmtUserAclRealm[realmsCheckedListBox.CheckedItems.Count];
				realmsCheckedListBox.CheckedItems.CopyTo(realms, 0);
				return realms;
			}
		}

		private void realmsCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// Setting NewValue back to CurrentValue cancels the change.
			if (readOnly)
				e.NewValue = e.CurrentValue;
		}
	}
}
