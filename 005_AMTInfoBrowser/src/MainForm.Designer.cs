using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using AMT_Info_Browser.Controls;
using AMT_Info_Browser.Properties;
using IAMTRemoteStack;
using System.IO;

namespace AMT_Info_Browser
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        private TreeView treeView1;
        private ListView discoveryListView;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem connectToolStripMenuItem;
        private ToolStripMenuItem disconnectToolStripMenuItem;
        private ContextMenuStrip treeviewContextMenuStrip;
        private ToolStripMenuItem exportDataToolStripMenuItem;
        private CustomGroupBox.CustomGroupBox CtrlcommandsGrp;
        private RadioButton Resetradio;
        private RadioButton Cyclepowerradio;
        private RadioButton Turnoffradio;
        private CheckBox Bootimagecheck;
        private RadioButton TLSradio;
        private RadioButton TCPradio;
        private RadioButton CDradio;
        private RadioButton Floppyradio;
        private RadioButton Biosradio;
        private CustomGroupBox.CustomGroupBox SettargetimageGrp;
        private CustomGroupBox.CustomGroupBox SetnetworkportGrp;
        private RadioButton Turnonradio;
        private CheckBox checkConsoleNeeded;
        private RadioButton Imageradio;
        private ToolStripMenuItem connectToolStripMenuItem1;
        private ToolStripMenuItem disconnectToolStripMenuItem1;
        private ToolStripMenuItem removeComputerToolStripMenuItem;
        public TreeNode rootNode;

        // These values should match what's selected in the Region drop down box
        int iCurLanguageSel = 1;

        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode selectedNode = treeView1.GetNodeAt(e.X, e.Y);

            bool bFound = false;

            int i;
            for (i = 0; i < treeviewContextMenuStrip.Items.Count; i++)
            {
                treeviewContextMenuStrip.Items[i].Visible = true;
            }
            foreach (TreeNode t in rootNode.Nodes)
            {
                AmtSystem obj = (AmtSystem)t.Tag;
                removeComputerToolStripMenuItem.Visible = true;
                if (obj != null && obj.state == AmtSystemObjState.Connected && t.Checked == true)
                {
                    bFound = true;
                    break;
                }
            }
            if (!bFound)
            {
                exportDataToolStripMenuItem.Visible = false;
            }
            else
            {
                exportDataToolStripMenuItem.Visible = true;
            }

            if (selectedNode == null)
            {
                for (i = 0; i < treeviewContextMenuStrip.Items.Count; i++)
                {
                    treeviewContextMenuStrip.Items[i].Visible = false;
                }
                return;
            }

            treeView1.SelectedNode = selectedNode;
            if (selectedNode == rootNode)
            {
                connectToolStripMenuItem1.Visible = false;
                disconnectToolStripMenuItem1.Visible = false;
                return;
            }

            AmtSystem computer = (AmtSystem)selectedNode.Tag;
            if (computer == null)
            {
                return;
            }

            removeComputerToolStripMenuItem.Visible = true;

            if (computer.state == AmtSystemObjState.Connected || computer.state == AmtSystemObjState.Listening)
            {
                disconnectToolStripMenuItem1.Visible = true;
                connectToolStripMenuItem1.Visible = false;
            }
            else
            {
                disconnectToolStripMenuItem1.Visible = false;
                connectToolStripMenuItem1.Visible = true;
            }
        }
        private void discoveryListView_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewItem selectedNode = discoveryListView.GetItemAt(e.X, e.Y);

            int i;

            if (selectedNode == null)
            {
                for (i = 0; i < contextMenuStrip1.Items.Count; i++)
                {
                    contextMenuStrip1.Items[i].Visible = false;
                }
                return;
            }


            if (discoveryListView.SelectedItems.Count > 1)
            {
                for (i = 0; i < contextMenuStrip1.Items.Count; i++)
                {
                    contextMenuStrip1.Items[i].Visible = false;
                }
                return;


            }

            for (i = 0; i < contextMenuStrip1.Items.Count; i++)
            {
                contextMenuStrip1.Items[i].Visible = true;
            }


            AmtSystem computer = (AmtSystem)selectedNode.Tag;
            if (computer != null)
            {
                if (computer.state == AmtSystemObjState.Connected)
                {
                    connectToolStripMenuItem.Visible = false;
                    return;
                }
                else if (computer.state == AmtSystemObjState.Listening)
                {
                    disconnectToolStripMenuItem.Visible = true;
                    return;
                }
                else
                {
                    disconnectToolStripMenuItem.Visible = false;
                }
            }

        }
        private void SetRemoteControlTabOptions(uint optionIndex)
        {
            AmtSystem computer = (AmtSystem)treeView1.SelectedNode.Tag;
            if (computer == null)
            {
                return;
            }

            switch (optionIndex)
            {
                case 1:
                    computer.IsBootImageChecked = Bootimagecheck.Checked;
                    break;
                case 2:
                    computer.IsBootImageEnabled = Bootimagecheck.Enabled;
                    break;
                case 3:
                    if (Floppyradio.Checked)
                    {
                        computer.ImageRebootOptionSelected = AmtImageRebootOptionSelected.FLOPPY_IMAGE_SELECTED;
                    }
                    break;
                case 4:
                    if (CDradio.Checked)
                    {
                        computer.ImageRebootOptionSelected = AmtImageRebootOptionSelected.CD_IMAGE_SELECTED;
                    }
                    break;
                case 5:
                    if (Imageradio.Checked)
                    {
                        computer.ImageRebootOptionSelected = AmtImageRebootOptionSelected.SSP_IMAGE_SELECTED;
                    }
                    break;
                case 6:
                    if (TCPradio.Checked)
                    {
                        computer.NetworkPortSelected = AmtNetworkPortSelected.AMT_NETWORK_LISTEN_TCP_PORT;
                    }
                    break;
                case 7:
                    if (TLSradio.Checked)
                    {
                        computer.NetworkPortSelected = AmtNetworkPortSelected.AMT_NETWORK_LISTEN_TLS_PORT;
                    }
                    break;
                case 8:
                    if (Turnonradio.Checked)
                    {
                        computer.RemoteControlOptionSelected = AmtRemoteControlOptionSelected.REMOTE_POWER_ON;
                    }
                    break;
                case 9:
                    if (Turnoffradio.Checked)
                    {
                        computer.RemoteControlOptionSelected = AmtRemoteControlOptionSelected.REMOTE_POWER_OFF;
                    }
                    break;
                case 10:
                    if (Biosradio.Checked)
                    {
                        computer.RemoteControlOptionSelected = AmtRemoteControlOptionSelected.BOOT_TO_BIOS;
                    }
                    break;
                case 11:
                    if (Cyclepowerradio.Checked)
                    {
                        computer.RemoteControlOptionSelected = AmtRemoteControlOptionSelected.REMOTE_CYCLE;
                    }
                    break;
                case 12:
                    if (Resetradio.Checked)
                    {
                        computer.RemoteControlOptionSelected = AmtRemoteControlOptionSelected.REMOTE_RESET;
                    }
                    break;
                case 15:
                    computer.IsTargetImageGrpBoxEnabled = SettargetimageGrp.Enabled;
                    break;
                case 16:
                    computer.IsNetworkPortGrpBoxEnabled = SetnetworkportGrp.Enabled;
                    break;
                case 17:
                    computer.IsRemoteCtrlCmdGrpBoxEnabled = CtrlcommandsGrp.Enabled;
                    break;
            }
        }
        private void RefreshRemoteControlTabOptions()
        {

            // get the structore and exit if empty
            AmtSystem computer = (AmtSystem)treeView1.SelectedNode.Tag;
            if (computer == null)
            {
                return;
            }

            SetnetworkportGrp.Enabled = computer.IsNetworkPortGrpBoxEnabled;
            SettargetimageGrp.Enabled = computer.IsTargetImageGrpBoxEnabled;
            CtrlcommandsGrp.Enabled = computer.IsRemoteCtrlCmdGrpBoxEnabled;
            Bootimagecheck.Checked = computer.IsBootImageChecked;
            Bootimagecheck.Enabled = computer.IsBootImageEnabled;
            Floppyradio.Checked = (computer.ImageRebootOptionSelected == AmtImageRebootOptionSelected.FLOPPY_IMAGE_SELECTED);
            CDradio.Checked = (computer.ImageRebootOptionSelected == AmtImageRebootOptionSelected.CD_IMAGE_SELECTED);
            Imageradio.Checked = (computer.ImageRebootOptionSelected == AmtImageRebootOptionSelected.SSP_IMAGE_SELECTED);
            TCPradio.Checked = (computer.NetworkPortSelected == AmtNetworkPortSelected.AMT_NETWORK_LISTEN_TCP_PORT);
            TLSradio.Checked = (computer.NetworkPortSelected == AmtNetworkPortSelected.AMT_NETWORK_LISTEN_TLS_PORT);
            Turnonradio.Checked = (computer.RemoteControlOptionSelected == AmtRemoteControlOptionSelected.REMOTE_POWER_ON);
            Turnoffradio.Checked = (computer.RemoteControlOptionSelected == AmtRemoteControlOptionSelected.REMOTE_POWER_OFF);
            Biosradio.Checked = (computer.RemoteControlOptionSelected == AmtRemoteControlOptionSelected.BOOT_TO_BIOS);
            Cyclepowerradio.Checked = (computer.RemoteControlOptionSelected == AmtRemoteControlOptionSelected.REMOTE_CYCLE);
            Resetradio.Checked = (computer.RemoteControlOptionSelected == AmtRemoteControlOptionSelected.REMOTE_RESET);
            checkConsoleNeeded.Checked = computer.IsShowConsoleChecked;

            if (AmtSystemObjState.Connected != computer.state)
            {
                SettargetimageGrp.Enabled = false;
                SetnetworkportGrp.Enabled = false;
                CtrlcommandsGrp.Enabled = false;
                Bootimagecheck.Enabled = false;
                Bootimagecheck.Checked = false;
            }
        }

        private void InitialiseRemoteControlTabOptions(AmtSystem computer)
        {
            if (computer == null)
            {
                return;
            }

            computer.IsBootImageChecked = true;
            computer.IsBootImageEnabled = true;
            computer.IsTargetImageGrpBoxEnabled = true;
            computer.IsNetworkPortGrpBoxEnabled = true;
            computer.IsRemoteCtrlCmdGrpBoxEnabled = false;
            computer.ImageRebootOptionSelected = AmtImageRebootOptionSelected.FLOPPY_IMAGE_SELECTED;
            computer.NetworkPortSelected = AmtNetworkPortSelected.AMT_NETWORK_LISTEN_TCP_PORT;
            computer.RemoteControlOptionSelected = AmtRemoteControlOptionSelected.REMOTE_POWER_ON;
            computer.IsShowConsoleChecked = false;
        }

        private void RadioFloppy_CheckedChanged(object sender, System.EventArgs e)
        {
            SetRemoteControlTabOptions(3);
        }

        private void RadioCD_CheckedChanged(object sender, System.EventArgs e)
        {
            SetRemoteControlTabOptions(4);
        }

        private void checkBootImage_EnabledChanged(object sender, System.EventArgs e)
        {
            SetRemoteControlTabOptions(2);
        }

        private void radTCPPort_CheckedChanged(object sender, System.EventArgs e)
        {
            SetRemoteControlTabOptions(6);
        }

        private void radTLSPort_CheckedChanged(object sender, System.EventArgs e)
        {
            SetRemoteControlTabOptions(7);
        }

        // Method to Draw Column Header 
        private void DiskListView_DrawColumnHeader(Object sender, DrawListViewColumnHeaderEventArgs e)
        {
            ISDUUtils.DrawColumnHeader(sender, e);
        }

        // Method to Draw the Sub Items in the Column 
        private void DiskListView_DrawSubItem(Object sender, DrawListViewSubItemEventArgs e)
        {
            ISDUUtils.DrawSubItem(sender, e);
        }

        void CheckForExternalDrives()
        {
            bool FloppyDrivePresent = false;
            bool CdDrivePresent = false;

            for (char ch = 'A'; ch <= 'Z'; ch++)
            {
                DriveInfo di = new DriveInfo(ch.ToString());
                if (di.DriveType == DriveType.Removable)
                {
                    if (ch == 'A' || ch == 'B')
                    {
                        FloppyDrivePresent = true;
                    }
                }
                if (di.DriveType == DriveType.CDRom)
                {
                    CdDrivePresent = true;
                }
            }

            if (FloppyDrivePresent == false)
            {
                Floppyradio.Checked = false;
                Floppyradio.Enabled = false;
            }
            else
            {
                Floppyradio.Enabled = true;
            }

            if (CdDrivePresent == false)
            {
                CDradio.Checked = false;
                CDradio.Enabled = false;
            }
            else
            {
                CDradio.Enabled = true;
            }
        }

        public void SaveSettings()
        {
            if (rootNode == null)
            {
                return;
            }
            ArrayList serObjs = new ArrayList();
            foreach (TreeNode computerNode in rootNode.Nodes)
            {
                // Need to serialise AMTSystem objects only
                if (computerNode.Tag.GetType() == typeof(IAMTRemoteStack.AmtSystem))
                {
                    IAMTRemoteStack.AmtSystem sys = (IAMTRemoteStack.AmtSystem)computerNode.Tag;
                    serObjs.Add(new IAMTRemoteStack.AmtSerialSystemSettings(sys));
                }
            }
            byte[] bytes = Utils.SerializeBinary(serObjs);
            Application.UserAppDataRegistry.SetValue("SystemDefenceSystems", bytes);
        }

        private void removeComputerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            bool bFound = false;
            TreeNode selectedNode = treeView1.SelectedNode;
            if (selectedNode != null && selectedNode != rootNode)
            {
                ListViewItem item = null;
                IAMTRemoteStack.AmtSystem computer = (IAMTRemoteStack.AmtSystem)selectedNode.Tag;
                for (int i = 0; i < discoveryListView.Items.Count; i++)
                {
                    item = discoveryListView.Items[i];
                    IAMTRemoteStack.AmtSystem computerListItem = (IAMTRemoteStack.AmtSystem)item.Tag;
                    if (computer.HostName == computerListItem.HostName)
                    {
                        bFound = true;
                        break;
                    }
                }

                if (item != null)
                {
                    if (bFound)
                    {
                        discoveryListView.Items.Remove(item);
                    }
                }

                //-- free memory
                computer.OnStateChanged -= new AmtSystem.ObjectStateHandler(SystemStateChangedHandler);
                computer.Disconnect();
                RemoveDetails();
                rootNode.Nodes.Remove(selectedNode);
            }
        }

        private void englishToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Setting iCurLanguageSel is just for displaying the language between different languages
            iCurLanguageSel = 1;
            System.Threading.Thread.CurrentThread.CurrentUICulture = Program.m_EnglishCulture;
            UpdateUI();
        }

        private void franceToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            iCurLanguageSel = 2;
            System.Threading.Thread.CurrentThread.CurrentUICulture = Program.m_FrenchCulture;
            UpdateUI();
        }

        private void germanToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            iCurLanguageSel = 3;
            System.Threading.Thread.CurrentThread.CurrentUICulture = Program.m_GermanCulture;
            UpdateUI();
        }

        private void spanishToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            iCurLanguageSel = 4;
            System.Threading.Thread.CurrentThread.CurrentUICulture = Program.m_SpanishCulture;
            UpdateUI();

        }

        private void italianToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            iCurLanguageSel = 5;
            System.Threading.Thread.CurrentThread.CurrentUICulture = Program.m_ItalianCulture;
            UpdateUI();
        }

        private void russianToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            iCurLanguageSel = 6;
            System.Threading.Thread.CurrentThread.CurrentUICulture = Program.m_RussianCulture;
            UpdateUI();
        }

        private void japaneseToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            iCurLanguageSel = 7;
            System.Threading.Thread.CurrentThread.CurrentUICulture = Program.m_JapaneseCulture;
            UpdateUI();

        }

        private void chineseToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            iCurLanguageSel = 8;
            System.Threading.Thread.CurrentThread.CurrentUICulture = Program.m_ChineseCulture;
            UpdateUI();
        }

        private void brazilianPortugueseToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            iCurLanguageSel = 9;
            System.Threading.Thread.CurrentThread.CurrentUICulture = Program.m_BrazilianPortugueseCulture;
            UpdateUI();

        }
    }



}
