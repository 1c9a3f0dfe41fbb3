/*
 * Runs a modal dialog that edits a list of AMT user ACL entries and hands the edited list back to
 * its caller. The constructor stores the caller's array and a read-only flag; Load turns each ACL
 * into a list row whose Tag holds the AmtUserAcl object, and UpdateListView writes each row's
 * summary column from that Tag. Selecting a row copies its fields into the edit controls, Add
 * replaces or creates a row from them, and the permissions button swaps a row's Tag for a copy
 * with new realms. On OK the Tags are collected back into aclArray for the caller to read.
 * UpdateInfo refreshes button state after nearly every change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using IAMTRemoteStack.AmtSecurityAdmin;

namespace AMT_Info_Browser
{
    public class AccessControlSetupForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label AccesscontrolGrp;
        private System.Windows.Forms.GroupBox UseraccountsGrp;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.ListView accountsListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.TextBox accountUsernameTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox hideCheckBox;
        private System.Windows.Forms.MaskedTextBox accountPasswordMaskedTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox accessPermissionComboBox;
        private System.Windows.Forms.Button setPermissionsButton;

        /// <summary>
        /// Holds the caller's ACLs until OK, then is replaced by a new array built from the list
        /// rows.
        /// </summary>
        public AmtUserAcl[] aclArray;
        public bool ReadOnly;
        /// <summary>
        /// Null unless the caller assigns it; UpdateInfo skips the null case.
        /// </summary>
        public string AdminName;

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and loads their text, layout and the three combo entries from the
        /// form's resource file. The list's DoubleClick is wired to the same handler as the
        /// permissions button. The list also sorts its rows ascending by name.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccessControlSetupForm));
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.AccesscontrolGrp = new System.Windows.Forms.Label();
            this.UseraccountsGrp = new System.Windows.Forms.GroupBox();
            this.setPermissionsButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.accountsListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.accessPermissionComboBox = new System.Windows.Forms.ComboBox();
            this.hideCheckBox = new System.Windows.Forms.CheckBox();
            this.accountPasswordMaskedTextBox = new System.Windows.Forms.MaskedTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.accountUsernameTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.addButton = new System.Windows.Forms.Button();
            this.UseraccountsGrp.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // AccesscontrolGrp
            // 
            resources.ApplyResources(this.AccesscontrolGrp, "AccesscontrolGrp");
            this.AccesscontrolGrp.Name = "AccesscontrolGrp";
            // 
            // UseraccountsGrp
            // 
            resources.ApplyResources(this.UseraccountsGrp, "UseraccountsGrp");
            this.UseraccountsGrp.Controls.Add(this.setPermissionsButton);
            this.UseraccountsGrp.Controls.Add(this.removeButton);
            this.UseraccountsGrp.Controls.Add(this.accountsListView);
            this.UseraccountsGrp.Name = "UseraccountsGrp";
            this.UseraccountsGrp.TabStop = false;
            // 
            // setPermissionsButton
            // 
            resources.ApplyResources(this.setPermissionsButton, "setPermissionsButton");
            this.setPermissionsButton.Name = "setPermissionsButton";
            this.setPermissionsButton.UseVisualStyleBackColor = true;
            this.setPermissionsButton.Click += new System.EventHandler(this.setPermissionsButton_Click);
            // 
            // removeButton
            // 
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.Name = "removeButton";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // accountsListView
            // 
            resources.ApplyResources(this.accountsListView, "accountsListView");
            this.accountsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.accountsListView.FullRowSelect = true;
            this.accountsListView.GridLines = true;
            this.accountsListView.Name = "accountsListView";
            this.accountsListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.accountsListView.UseCompatibleStateImageBehavior = false;
            this.accountsListView.View = System.Windows.Forms.View.Details;
            this.accountsListView.DoubleClick += new System.EventHandler(this.setPermissionsButton_Click);
            this.accountsListView.SelectedIndexChanged += new System.EventHandler(this.accountsListView_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.accessPermissionComboBox);
            this.groupBox3.Controls.Add(this.hideCheckBox);
            this.groupBox3.Controls.Add(this.accountPasswordMaskedTextBox);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.accountUsernameTextBox);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.addButton);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // accessPermissionComboBox
            // 
            resources.ApplyResources(this.accessPermissionComboBox, "accessPermissionComboBox");
            this.accessPermissionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.accessPermissionComboBox.FormattingEnabled = true;
            this.accessPermissionComboBox.Items.AddRange(new object[] {
            resources.GetString("accessPermissionComboBox.Items"),
            resources.GetString("accessPermissionComboBox.Items1"),
            resources.GetString("accessPermissionComboBox.Items2")});
            this.accessPermissionComboBox.Name = "accessPermissionComboBox";
            // 
            // hideCheckBox
            // 
            resources.ApplyResources(this.hideCheckBox, "hideCheckBox");
            this.hideCheckBox.Checked = true;
            this.hideCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.hideCheckBox.Name = "hideCheckBox";
            this.hideCheckBox.UseVisualStyleBackColor = true;
            this.hideCheckBox.CheckedChanged += new System.EventHandler(this.hideCheckBox2_CheckedChanged);
            // 
            // accountPasswordMaskedTextBox
            // 
            resources.ApplyResources(this.accountPasswordMaskedTextBox, "accountPasswordMaskedTextBox");
            this.accountPasswordMaskedTextBox.Name = "accountPasswordMaskedTextBox";
            this.accountPasswordMaskedTextBox.PasswordChar = '\u25CF';
            this.accountPasswordMaskedTextBox.TextChanged += new System.EventHandler(this.accountPasswordMaskedTextBox_TextChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // accountUsernameTextBox
            // 
            resources.ApplyResources(this.accountUsernameTextBox, "accountUsernameTextBox");
            this.accountUsernameTextBox.Name = "accountUsernameTextBox";
            this.accountUsernameTextBox.TextChanged += new System.EventHandler(this.accountUsernameTextBox_TextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.Name = "addButton";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // AccessControlSetupForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.UseraccountsGrp);
            this.Controls.Add(this.AccesscontrolGrp);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "AccessControlSetupForm";
            this.Load += new System.EventHandler(this.AccessControlSetupForm_Load);
            this.UseraccountsGrp.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// aclArray is stored before InitializeComponent; it is only read later, in the Load
        /// handler.
        /// </summary>
        public AccessControlSetupForm(AmtUserAcl[] aclArray, bool readOnly)
        {
            ReadOnly = readOnly;
            this.aclArray = aclArray;
            InitializeComponent();
        }

        #endregion

        #region User Accounts - Button events

        private void removeButton_Click(object sender, EventArgs e)
        {
            if (accountsListView.SelectedItems.Count == 0)
                return;

            // Removes only the first selected row, and only from the list; aclArray itself changes
            // only when OK is pressed.
            accountsListView.Items.Remove(accountsListView.SelectedItems[0]);
            UpdateInfo();
        }

        /// <summary>
        /// Same body as hideCheckBox2_CheckedChanged, which is the handler InitializeComponent
        /// attaches.
        /// </summary>
        private void hideCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Checked masks the password with a bullet; a PasswordChar of (char)0 shows the text
            // in plain form.
            if (hideCheckBox.Checked)
                accountPasswordMaskedTextBox.PasswordChar = '\u25CF';
            else
                accountPasswordMaskedTextBox.PasswordChar = (char)0;

            UpdateInfo();
        }

        #endregion

        #region Uncategorized Methods

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog, so the caller's ShowDialog returns
            // Cancel.
            DialogResult = DialogResult.Cancel;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            //Get user acls
            ArrayList aclTempArray = new ArrayList();
            // Walks the rows in display order, which is ascending by name, so the returned array
            // follows that order rather than the input order.
            foreach (ListViewItem item in accountsListView.Items)
            {
                aclTempArray.Add(item.Tag);
            }

            // Every Tag is an AmtUserAcl, set either by Load, Add or the permissions handler, so
            // the typed ToArray cast holds.
            aclArray = (AmtUserAcl[])aclTempArray.ToArray(typeof(AmtUserAcl));

            DialogResult = DialogResult.OK;
        }

        private void UpdateInfo()
        {
            // Remove and the permissions button only act on a selected row, so they are enabled
            // only when one exists.
            removeButton.Enabled = setPermissionsButton.Enabled = (accountsListView.SelectedItems.Count > 0);

            //Disable account controls?
            bool adminEnabled = true;

            // Blocks adding or updating an account whose lowercased name is "admin", e.g. "Admin"
            // or "ADMIN".
            if (accountUsernameTextBox.Text.ToLower().Equals("admin"))
                adminEnabled = false;

            // Disable for DMA Admin account 
            if ((AdminName != null) && accountUsernameTextBox.Text.ToLower().Equals(AdminName))
                adminEnabled = false;

            addButton.Enabled = adminEnabled;

            //Update add/update button
            bool found = false;
            foreach (ListViewItem item in accountsListView.Items)
            {
                // String.CompareTo is a culture-sensitive comparison, and it is the same test
                // addButton_Click uses to find the row it replaces.
                if (item.Text.CompareTo(accountUsernameTextBox.Text) == 0)
                {
                    found = true;
                    break;
                }
            }

            // The button caption tells whether Add will overwrite an existing row or create a new
            // one.
            if (found)
                addButton.Text = Properties.Resources.Permission_Update;
            else
                addButton.Text = Properties.Resources.Permission_Add;
        }

        #endregion

        private void AccessControlSetupForm_Load(object sender, EventArgs e)
        {
            // In read-only mode the edit group is hidden and the form shrinks by its height, so no
            // empty space remains.
            if (ReadOnly)
            {
                //hide add and remove buttons
                groupBox3.Visible = false;
                this.Height -= groupBox3.Height;
                //hide modify button
                removeButton.Visible = false;
                //hide apply button, change cancel to close
                setPermissionsButton.Text = Program.m_ResourceManager.GetString("ViewPermissionbutton");
                okButton.Visible = false;
                cancelButton.Text = Program.m_ResourceManager.GetString("Closebutton");
                // With OK hidden, Enter closes the form through the renamed Cancel button, and
                // Escape is left without a target.
                this.AcceptButton = cancelButton;
                this.CancelButton = null;
            }


            // Index 0 stands for AnyNetworkAndLocal, matching the mapping in addButton_Click and
            // the selection handler.
            accessPermissionComboBox.SelectedIndex = 0;

            //Populate list of accounts
            if (aclArray != null)
            {
                foreach (AmtUserAcl accl in aclArray)
                {
                    // The second column starts empty and is filled by UpdateListView once all rows
                    // exist.
                    ListViewItem lvItem = new ListViewItem(new string[] { accl.Username, "" });
                    lvItem.Tag = accl;
                    accountsListView.Items.Add(lvItem);
                }

                UpdateListView();
            }

            UpdateInfo();
        }

        private void accountsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns when nothing is selected or when more than one row is, so the edit fields
            // never mix values from several accounts.
            if (accountsListView.SelectedItems.Count != 1)
            {
                return;
            }

            AmtUserAcl accl = (AmtUserAcl)accountsListView.SelectedItems[0].Tag;

            accountUsernameTextBox.Text = accl.Username;
            accountPasswordMaskedTextBox.Text = accl.Password;
            // Index 0, 1 and 2 map to AnyNetworkAndLocal, LocalOnly and NetworkOnly; any other
            // value leaves the combo unchanged.
            if(accl.AccessPermission == AccessPermissionType.AnyNetworkAndLocal)
                accessPermissionComboBox.SelectedIndex = 0;
            else if (accl.AccessPermission == AccessPermissionType.LocalOnly)
                accessPermissionComboBox.SelectedIndex = 1;
            else if (accl.AccessPermission == AccessPermissionType.NetworkOnly)
                accessPermissionComboBox.SelectedIndex = 2;

            UpdateInfo();
        }

        /// <summary>
        /// This is the handler attached to the hide checkbox; it toggles masking and refreshes the
        /// button state.
        /// </summary>
        private void hideCheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (hideCheckBox.Checked)
                accountPasswordMaskedTextBox.PasswordChar = '\u25CF';
            else
                accountPasswordMaskedTextBox.PasswordChar = (char)0;

            UpdateInfo();
        }

        private void passwordMaskedTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateInfo();
        }

        private void accountPasswordMaskedTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateInfo();
        }

        private void accountUsernameTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateInfo();
        }

        private void adminUsernameTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateInfo();
        }

        /// <summary>
        /// Saves the edit fields as a row. If a row with the same name exists it is replaced and
        /// its realms are kept; otherwise a new row gets default realms.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            //Find matching user account
            ListViewItem itemToRemove = null;
            AmtUserAcl aclToModify = null;
            // The loop does not break, so if several rows match, the last one is the one replaced
            // and its realms are used.
            foreach (ListViewItem item in accountsListView.Items)
            {
                if (item.Text.CompareTo(accountUsernameTextBox.Text) == 0)
                {
                    aclToModify = (AmtUserAcl)item.Tag;
                    itemToRemove = item;
                }
            }
            // Removing the matched row first keeps one row per name after the new row is added.
            accountsListView.Items.Remove(itemToRemove);

                AccessPermissionType aclType = AccessPermissionType.AnyNetworkAndLocal;
                if (accessPermissionComboBox.SelectedIndex == 1)
                    aclType = AccessPermissionType.LocalOnly;
                if (accessPermissionComboBox.SelectedIndex == 2)
                    aclType = AccessPermissionType.NetworkOnly;

                // A new account gets the Local_PET_Alerts and Admin realms; an existing one keeps
                // the realms it already had.
                AmtUserAclRealm[] aclRealmsArray = new AmtUserAclRealm[2] { AmtUserAclRealm.Local_PET_Alerts, AmtUserAclRealm.Admin};

                if (aclToModify != null)
                    aclRealmsArray = aclToModify.Realms;
            
                // The password comes straight from the masked box, so it is the text as entered
                // whether or not it is masked.
                AmtUserAcl acl = new AmtUserAcl(
                    accountUsernameTextBox.Text,
                    accountPasswordMaskedTextBox.Text,
                     aclType,
                    aclRealmsArray);
                    
                //Add user ACL item
                ListViewItem lvItem = new ListViewItem(new string[] { acl.Username, "" });
                lvItem.Tag = acl;
                accountsListView.Items.Add(lvItem);
                // Recomputes every row's summary, including the new one whose second column is
                // still empty.
                UpdateListView();
                UpdateInfo();
            
        }

        /// <summary>
        /// Also reached by double-clicking a row. In read-only mode the flag is passed on so the
        /// permissions dialog can show the realms without changes.
        /// </summary>
        private void setPermissionsButton_Click(object sender, EventArgs e)
        {
            if (accountsListView.SelectedItems.Count == 0)
                return;
            AmtUserAcl aclModify = (AmtUserAcl)accountsListView.SelectedItems[0].Tag;

            // Only the realms are edited here; name, password and access type are carried over
            // unchanged into the replacement object.
            UserPermissionsForm permDlg = new UserPermissionsForm(aclModify.Realms, ReadOnly);
            if (permDlg.ShowDialog(this) == DialogResult.OK)
            {
                // The item's Tag gets a copy with the new realms, so the caller's ACL object stays
                // unchanged; the result is only returned to the caller on OK.
                accountsListView.SelectedItems[0].Tag = new AmtUserAcl(aclModify.Username, aclModify.Password, aclModify.AccessPermission, permDlg.Realms);
                UpdateListView();
                UpdateInfo();
            }
        }

        #region Update UI

        /// <summary>
        /// Rebuilds the second column of every row from its Tag as an access-type prefix followed
        /// by a realm count summary.
        /// </summary>
        private void UpdateListView()
        {
            //Update permission summaries for each account
            foreach (ListViewItem item in accountsListView.Items)
            {
                AmtUserAcl accl = (AmtUserAcl)item.Tag;

                string permSummary = "";

                // A count of 0, 1 or 16 gets its own text; any other count is shown as the number
                // plus a suffix, e.g. 3 realms gives "3" followed by ACL_Realm_Multiple.
                switch (accl.Realms.Length)
                {
                    case 0:
                        permSummary = Properties.Resources.ACL_Realm_None;
                        break;
                    case 1:
                        permSummary = Properties.Resources.ACL_Realm_One;
                        break;
                    case 16:
                        permSummary = Properties.Resources.ACL_Realm_All;
                        break;
                    default:
                        permSummary = accl.Realms.Length.ToString() + Properties.Resources.ACL_Realm_Multiple;
                        break;
                }

                // Rows whose access type matches none of the three values keep their previous
                // second-column text.
                if (accl.AccessPermission == AccessPermissionType.AnyNetworkAndLocal)
                {
                    item.SubItems[1].Text = Properties.Resources.ACL_Access_Any + permSummary;
                }
                if (accl.AccessPermission == AccessPermissionType.LocalOnly)
                {
                    item.SubItems[1].Text = Properties.Resources.ACL_Access_Local + permSummary;
                }
                if (accl.AccessPermission == AccessPermissionType.NetworkOnly)
                {
                    item.SubItems[1].Text = Properties.Resources.ACL_Access_Network + permSummary;
                }

            }
        }

        /// <summary>
        /// GetString uses the thread's CurrentUICulture, so the culture must be set first for the
        /// lookups below to pick the new language. Only the title, the top label, the column
        /// headers and the accounts group are relabelled.
        /// </summary>
        public void UpdateUI(System.Globalization.CultureInfo culture)
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            this.Text = Program.m_ResourceManager.GetString("AccessControlSetupForm");
            AccesscontrolGrp.Text = Program.m_ResourceManager.GetString("AccesscontrolGrp");
            columnHeader1.Text = Program.m_ResourceManager.GetString("columnHeader1");
            columnHeader2.Text = Program.m_ResourceManager.GetString("columnHeader2");
            UseraccountsGrp.Text = Program.m_ResourceManager.GetString("UseraccountsGrp");
        }

        #endregion
    }
}
