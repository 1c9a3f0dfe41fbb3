/*
 * Applies localized strings from the shared Program.m_ResourceManager to the main form's labels,
 * groups, tabs, columns, menu items and tooltips, and exports motherboard data of checked,
 * connected systems to an Excel file. UpdateUI also reads the state of the AmtSystem on the
 * selected tree node to choose the connect button's text and to reload or clear the detail tabs.
 * It also relabels the status column of each discovered computer. The export handler picks .xlsx
 * or .xls by probing a registry key and asks for a target file. It deletes any existing file,
 * resets the ISDUUtils row counter and hands each eligible system to
 * ISDUUtils.ExportMBCofigToExcel in tree order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Resources;

namespace AMT_Info_Browser
{
    // Main Application User Interface
    public partial class MainForm : Form
    {
        // Updates all UI controls with resource file localized strings.
        private void UpdateUI()
        {
            // Labels texts for the application
            NetworkDiscoveryLabel.Text = Program.m_ResourceManager.GetString("NetworkDiscoveryLabel");
            // Each control's text is looked up by a resource key that mostly matches the control's
            // own field name. ResourceManager.GetString returns null for a key absent from the
            // current culture's resources and its fallbacks, and a null Text shows as empty on a
            // WinForms control, so a missing key blanks the control rather than throwing.
            NetworkdiscoveryGrp.Text = Program.m_ResourceManager.GetString("NetworkdiscoveryGrp");
            DiscoverclientGrp.Text = Program.m_ResourceManager.GetString("DiscoverclientGrp");
            ScanGrp.Text = Program.m_ResourceManager.GetString("ScanGrp");
            Addcomputerbutton.Text = Program.m_ResourceManager.GetString("Addcomputerbutton");
            AuthenticationGrp.Text = Program.m_ResourceManager.GetString("AuthenticationGrp");
            Usernamelabel.Text = Program.m_ResourceManager.GetString("Usernamelabel");
            Passwordlabel.Text = Program.m_ResourceManager.GetString("Passwordlabel");
            Disconnectitemsbutton.Text = Program.m_ResourceManager.GetString("Disconnectitemsbutton");
            Connectitemsbutton.Text = Program.m_ResourceManager.GetString("Connectitemsbutton");
            // The two discovery list columns are headers only; the per-row status text in column
            // index 1 is set further down from the AmtSystem state.
            DiscoverCompCol1.Text = Program.m_ResourceManager.GetString("DiscoverCompCol1");
            DiscoverCompCol2.Text = Program.m_ResourceManager.GetString("DiscoverCompCol2");

            // Labels for the system defense tab follow: the filter checkboxes, the four
            // internet-access radio buttons with their service-selection buttons, and the filter
            // operation buttons.
            Systemdefensetab.Text = Program.m_ResourceManager.GetString("Systemdefensetab");
            Connectionsettingstab.Text = Program.m_ResourceManager.GetString("Connectionsettingstab");
            SystemdefenseGrp.Text = Program.m_ResourceManager.GetString("SystemdefenseGrp");
            FiltersGrp.Text = Program.m_ResourceManager.GetString("FiltersGrp");
            Nopingcheck.Text = Program.m_ResourceManager.GetString("Nopingcheck");
            Antispoofingcheck.Text = Program.m_ResourceManager.GetString("Antispoofingcheck");
            LocalinternetGrp.Text = Program.m_ResourceManager.GetString("LocalinternetGrp");
            Nointernetradio.Text = Program.m_ResourceManager.GetString("Nointernetradio");
            Blockservicesradio.Text = Program.m_ResourceManager.GetString("Blockservicesradio");
            Selectservicesbutton.Text = Program.m_ResourceManager.GetString("Selectservicesbutton");
            Allowservicesradio.Text = Program.m_ResourceManager.GetString("Allowservicesradio");
            Allowselectservicesbutton.Text = Program.m_ResourceManager.GetString("Allowselectservicesbutton");
            Norestrictionradio.Text = Program.m_ResourceManager.GetString("Norestrictionradio");
            FilteroperationsGrp.Text = Program.m_ResourceManager.GetString("FilteroperationsGrp");
            Refreshbutton.Text = Program.m_ResourceManager.GetString("Refreshbutton");
            Applychangesbutton.Text = Program.m_ResourceManager.GetString("Applychangesbutton");
            Applypolicybutton.Text = Program.m_ResourceManager.GetString("Applypolicybutton");

            // Labels for the remote control tab follow: the boot target image group, the power
            // command radio buttons, the current-state group and the control buttons.
            Remotecontroltab.Text = Program.m_ResourceManager.GetString("Remotecontroltab");
            RemotecontrolGrp.Text = Program.m_ResourceManager.GetString("RemotecontrolGrp");
            BoottargetimageGrp.Text = Program.m_ResourceManager.GetString("BoottargetimageGrp");
            Bootimagecheck.Text = Program.m_ResourceManager.GetString("Bootimagecheck");
            SettargetimageGrp.Text = Program.m_ResourceManager.GetString("SettargetimageGrp");
            Floppyradio.Text = Program.m_ResourceManager.GetString("Floppyradio");
            CDradio.Text = Program.m_ResourceManager.GetString("CDradio");
            Imageradio.Text = Program.m_ResourceManager.GetString("Imageradio");
            CtrlcommandsGrp.Text = Program.m_ResourceManager.GetString("CtrlcommandsGrp");
            Turnoffradio.Text = Program.m_ResourceManager.GetString("Turnoffradio");
            Turnonradio.Text = Program.m_ResourceManager.GetString("Turnonradio");
            Biosradio.Text = Program.m_ResourceManager.GetString("Biosradio");
            Cyclepowerradio.Text = Program.m_ResourceManager.GetString("Cyclepowerradio");
            Resetradio.Text = Program.m_ResourceManager.GetString("Resetradio");
            CurrentstateGrp.Text = Program.m_ResourceManager.GetString("CurrentstateGrp");
            Remoterefreshbutton.Text = Program.m_ResourceManager.GetString("Remoterefreshbutton");
            Currentstatelabel.Text = Program.m_ResourceManager.GetString("Currentstatelabel");
            Notelabel.Text = Program.m_ResourceManager.GetString("Notelabel");
            Remotectrlbutton.Text = Program.m_ResourceManager.GetString("Remotectrlbutton");
            Controlallbutton.Text = Program.m_ResourceManager.GetString("Controlallbutton");

            // Labels for the asset management tab follow, including the column headers of the
            // processor, disk drive and RAM lists and the NVRAM buttons.
            AssetMngtab.Text = Program.m_ResourceManager.GetString("AssetMngtab");
            AssetmngGrp.Text = Program.m_ResourceManager.GetString("AssetmngGrp");
            MotherboardGrp.Text = Program.m_ResourceManager.GetString("MotherboardGrp");
            Manufacturerlabel.Text = Program.m_ResourceManager.GetString("Manufacturerlabel");
            Productlabel.Text = Program.m_ResourceManager.GetString("Productlabel");
            Versionlabel.Text = Program.m_ResourceManager.GetString("Versionlabel");
            lblMBSerialNo.Text = Program.m_ResourceManager.GetString("lblMBSerialNo");
            Processorinfolabel.Text = Program.m_ResourceManager.GetString("Processorinfolabel");
            Typecol.Text = Program.m_ResourceManager.GetString("Typecol");
            Manufacturercol.Text = Program.m_ResourceManager.GetString("Manufacturercol");
            Versioncol.Text = Program.m_ResourceManager.GetString("Versioncol");
            Speedcol.Text = Program.m_ResourceManager.GetString("Speedcol");
            Diskdriveslabel.Text = Program.m_ResourceManager.GetString("Diskdriveslabel");
            Modelcol.Text = Program.m_ResourceManager.GetString("Modelcol");
            Serialcol.Text = Program.m_ResourceManager.GetString("Serialcol");
            Sizecol.Text = Program.m_ResourceManager.GetString("Sizecol");
            RAMinfolabel.Text = Program.m_ResourceManager.GetString("RAMinfolabel");
            Slotcol.Text = Program.m_ResourceManager.GetString("Slotcol");
            RAMTypecol.Text = Program.m_ResourceManager.GetString("RAMTypecol");
            RAMSizecol.Text = Program.m_ResourceManager.GetString("RAMSizecol");
            RAMSpeedcol.Text = Program.m_ResourceManager.GetString("RAMSpeedcol");
            NVRAMaccessGrp.Text = Program.m_ResourceManager.GetString("NVRAMaccessGrp");
            Readbutton.Text = Program.m_ResourceManager.GetString("Readbutton");
            Writebutton.Text = Program.m_ResourceManager.GetString("Writebutton");
            // The resource key repeats the control's triple-t spelling, so both must change
            // together or the button loses its text.
            Erasebuttton.Text = Program.m_ResourceManager.GetString("Erasebuttton");

            // Labels for the connection settings and network settings tabs follow.
            ConnectionsettingsGrp.Text = Program.m_ResourceManager.GetString("ConnectionsettingsGrp");
            ConnectionGrp.Text = Program.m_ResourceManager.GetString("ConnectionGrp");
            Hostnamelabel.Text = Program.m_ResourceManager.GetString("Hostnamelabel");
            Usernamelabel2.Text = Program.m_ResourceManager.GetString("Usernamelabel2");
            Passwrdlabel2.Text = Program.m_ResourceManager.GetString("Passwrdlabel2");
            GeneralinfoGrp.Text = Program.m_ResourceManager.GetString("GeneralinfoGrp");
            Versionlabel2.Text = Program.m_ResourceManager.GetString("Versionlabel2");
            Connectionsettingshead.Text = Program.m_ResourceManager.GetString("Connectionsettingshead"); 
            Biosversionlabel.Text = Program.m_ResourceManager.GetString("Biosversionlabel");
            Useraccountslabel.Text = Program.m_ResourceManager.GetString("Useraccountslabel");
            Webinterfacelabel.Text = Program.m_ResourceManager.GetString("Webinterfacelabel");
            Versionunknownlbl.Text = Program.m_ResourceManager.GetString("Versionunknownlbl");
            Networkradio1.Text = Program.m_ResourceManager.GetString("Networkradio1");
            Networkradio2.Text = Program.m_ResourceManager.GetString("Networkradio2");
            NetworksettingsGrp.Text = Program.m_ResourceManager.GetString("NetworksettingsGrp");
            Ipaddresslabel.Text = Program.m_ResourceManager.GetString("Ipaddresslabel");
            Subnetmasklabel.Text = Program.m_ResourceManager.GetString("Subnetmasklabel");
            Gatewaylabel.Text = Program.m_ResourceManager.GetString("Gatewaylabel");            
            Primarylabel.Text = Program.m_ResourceManager.GetString("Primarylabel");
            Secondarylabel.Text = Program.m_ResourceManager.GetString("Secondarylabel");
            BIOSversionunknownlabel.Text = Program.m_ResourceManager.GetString("BIOSversionunknownlabel");
            Useraccunknownlabel.Text = Program.m_ResourceManager.GetString("Useraccunknownlabel");
            linkHTTPInterface.Text = Program.m_ResourceManager.GetString("linkHTTPInterface");
            Applysettingsbutton.Text = Program.m_ResourceManager.GetString("Applysettingsbutton");

            //Get Selected treenode
            TreeNode selectedNode = treeView1.SelectedNode;
            // The Tag of a system node holds its AmtSystem; its connection state decides below how
            // the connect button reads and whether the detail tabs are refilled.
            IAMTRemoteStack.AmtSystem selectedSystem = (IAMTRemoteStack.AmtSystem)selectedNode.Tag;

            // For the root node the connect button and the detail tabs are left as they are, since
            // only system nodes carry a connection state.
            if (selectedNode != rootNode)
            {
                // Connected: the button becomes a disconnect button. Old details are cleared first
                // so that UpdateTabAssets and RefreshNetworkpolicyTab fill empty views, and
                // controls are enabled only after the data is loaded.
                if (selectedSystem.state == IAMTRemoteStack.AmtSystemObjState.Connected)
                {
                    Connectbutton.Text = Program.m_ResourceManager.GetString("Disconnectbutton");
                    Connectbutton.Enabled = true;
                    RemoveDetails();
                    UpdateTabAssets(selectedSystem);
                    RefreshNetworkpolicyTab();
                    EnableControlsAfterConnect();
                    
                }
                else if (selectedSystem.state == IAMTRemoteStack.AmtSystemObjState.Connecting)
                {
                    // While a connection is in progress the same button offers to abort it.
                    // Details are cleared without a reload because no data is available yet.
                    Connectbutton.Text = Program.m_ResourceManager.GetString("Abortconnection");
                    Connectbutton.Enabled = true;
                    RemoveDetails();
                }
                else
                {
                    // Any other state, such as disconnected or unauthorized, shows the plain
                    // connect text with the detail views emptied.
                    Connectbutton.Text = Program.m_ResourceManager.GetString("Connectbutton");
                    Connectbutton.Enabled = true;
                    RemoveDetails();
                }
            }
            
            // Every row of the discovery list is relabelled so that status text already shown
            // switches to the new language as well.
            for (int Index = 0; Index < discoveryListView.Items.Count; Index++)
            {
                //Update Text to List of computers in Discoverlistview
                ListViewItem connectionInfoItem = discoveryListView.Items[Index];
                IAMTRemoteStack.AmtSystem system = (IAMTRemoteStack.AmtSystem)connectionInfoItem.Tag;
                // Rows whose Tag is null are skipped and keep their current status text; only rows
                // carrying an AmtSystem are relabelled.
                if (system != null)//just check if this item was created by us
                {
                    if (system.state == IAMTRemoteStack.AmtSystemObjState.Connected) //connected
                    {
                        // SubItems[1] is the status column, so every tagged row must have at least
                        // two subitems. For example, a Connected system gets Connectionstatus1 and
                        // an Unauthorized one gets Connectionstatus3.
                        connectionInfoItem.SubItems[1].Text = Program.m_ResourceManager.GetString("Connectionstatus1");
                    }
                    else if (system.state == IAMTRemoteStack.AmtSystemObjState.Unauthorized)//authentication error
                    {
                        connectionInfoItem.SubItems[1].Text = Program.m_ResourceManager.GetString("Connectionstatus3");
                    }
                    else //failed connection
                    {
                        // Every remaining state, including Connecting, maps to Connectionstatus2
                        // here.
                        connectionInfoItem.SubItems[1].Text = Program.m_ResourceManager.GetString("Connectionstatus2");
                    }
                }
            }
            // These tab headers and headings are independent of the selection logic above, so
            // their place after the loop has no effect on the result.
            Viewaccountsbutton.Text = Program.m_ResourceManager.GetString("Viewaccountsbutton");
            Systemdefensehead.Text = Program.m_ResourceManager.GetString("Systemdefensehead");
            Remotecontrolhead.Text = Program.m_ResourceManager.GetString("Remotecontrolhead");
            Assetmnghead.Text = Program.m_ResourceManager.GetString("Assetmnghead");
            Eventloghead.Text = Program.m_ResourceManager.GetString("Eventloghead");
            Networkdiscoveryhead.Text = Program.m_ResourceManager.GetString("Networkdiscoveryhead");
            Connectiontab.Text = Program.m_ResourceManager.GetString("Connectiontab");
            NWsettingstab.Text = Program.m_ResourceManager.GetString("NWsettingstab");
            
            //Event Log tab UI
            Eventlogtag.Text = Program.m_ResourceManager.GetString("Eventlogtag");
            EventlogGrp.Text = Program.m_ResourceManager.GetString("EventlogGrp");
            colEvents.Text = Program.m_ResourceManager.GetString("colEvents");
            colTime.Text = Program.m_ResourceManager.GetString("colTime");
            colSource.Text = Program.m_ResourceManager.GetString("colSource");
            colDescription.Text = Program.m_ResourceManager.GetString("colDescription");
            EventoperationGrp.Text = Program.m_ResourceManager.GetString("EventoperationGrp");
            Refreshbutton1.Text = Program.m_ResourceManager.GetString("Refreshbutton1");
            Clearlogbutton.Text = Program.m_ResourceManager.GetString("Clearlogbutton");
            Stoplogbutton.Text = Program.m_ResourceManager.GetString("Stoplogbutton");
            ExportDatabutton.Text = Program.m_ResourceManager.GetString("ExportDatabutton");

            //Strip menu texts
            fileToolStripMenuItem.Text = Program.m_ResourceManager.GetString("fileToolStripMenuItem");
            // Labels for the File, Edit, Language and Help menus follow in menu order.
            AddIntelAMTToolStripMenuItem.Text = Program.m_ResourceManager.GetString("AddIntelAMTToolStripMenuItem");
            loadComputersToolStripMenuItem.Text = Program.m_ResourceManager.GetString("loadComputersToolStripMenuItem");
            saveComputersToolStripMenuItem.Text = Program.m_ResourceManager.GetString("saveComputersToolStripMenuItem");
            PrintToolStripMenuItem.Text = Program.m_ResourceManager.GetString("PrintToolStripMenuItem");
            PrintAssetsToolStripMenuItem.Text = Program.m_ResourceManager.GetString("PrintAssetsToolStripMenuItem");
            PrintPoliciesToolStripMenuItem.Text = Program.m_ResourceManager.GetString("PrintPoliciesToolStripMenuItem");
            PrintAssetsPoliciesToolStripMenuItem.Text = Program.m_ResourceManager.GetString("PrintAssetsPoliciesToolStripMenuItem");
            exitToolStripMenuItem.Text = Program.m_ResourceManager.GetString("exitToolStripMenuItem");

            editToolStripMenuItem1.Text = Program.m_ResourceManager.GetString("editToolStripMenuItem1");
            exportConfigToolStripMenuItem.Text = Program.m_ResourceManager.GetString("exportConfigToolStripMenuItem");
            // The key is the shortened name also used by the Click handler below, not this menu
            // item's field name, so renaming the field does not change which resource entry is
            // read.
            exportMotherBoardSerialNoToolStripMenuItem.Text = Program.m_ResourceManager.GetString("exportMotherBoardSeriToolStripMenuItem");

            languageToolStripMenuItem.Text = Program.m_ResourceManager.GetString("languageToolStripMenuItem");

            helpToolStripMenuItem.Text = Program.m_ResourceManager.GetString("helpToolStripMenuItem");
            contentsToolStripMenuItem.Text = Program.m_ResourceManager.GetString("contentsToolStripMenuItem");
            aboutToolStripMenuItem.Text = Program.m_ResourceManager.GetString("aboutToolStripMenuItem");

            // Tooltips for UI controls in tabs
            toolTip1.SetToolTip(Startscanbutton, Program.m_ResourceManager.GetString("Startscanbuttontooltip"));
            toolTip1.SetToolTip(Addcomputerbutton, Program.m_ResourceManager.GetString("Addcomputertooltip"));
            toolTip1.SetToolTip(discoveryListView, Program.m_ResourceManager.GetString("discoveryListViewtooltip"));
            toolTip1.SetToolTip(Connectitemsbutton, Program.m_ResourceManager.GetString("Connectitemsbuttontooltip"));
            toolTip1.SetToolTip(Disconnectitemsbutton, Program.m_ResourceManager.GetString("Disconnectitemsbuttontooltip"));
            toolTip1.SetToolTip(Connectbutton, Program.m_ResourceManager.GetString("Connectbuttontooltip"));
            toolTip1.SetToolTip(Viewaccountsbutton, Program.m_ResourceManager.GetString("Viewaccountsbuttontooltip"));
            toolTip1.SetToolTip(Applysettingsbutton, Program.m_ResourceManager.GetString("Applysettingsbuttontooltip"));

            toolTip1.SetToolTip(Nopingcheck, Program.m_ResourceManager.GetString("Nopingchecktooltip"));
            toolTip1.SetToolTip(Antispoofingcheck, Program.m_ResourceManager.GetString("Antispoofingchecktooltip"));
            toolTip1.SetToolTip(Nointernetradio, Program.m_ResourceManager.GetString("Nointernetradiotooltip"));
            toolTip1.SetToolTip(Blockservicesradio, Program.m_ResourceManager.GetString("Blockservicesradiotooltip"));
            toolTip1.SetToolTip(Selectservicesbutton, Program.m_ResourceManager.GetString("Selectservicesbuttontooltip"));
            toolTip1.SetToolTip(Allowselectservicesbutton, Program.m_ResourceManager.GetString("Allowselectservicesbuttontooltip"));
            toolTip1.SetToolTip(Allowservicesradio, Program.m_ResourceManager.GetString("Allowservicesradiotooltip"));
            toolTip1.SetToolTip(Norestrictionradio, Program.m_ResourceManager.GetString("Norestrictionradiotooltip"));
            toolTip1.SetToolTip(Refreshbutton, Program.m_ResourceManager.GetString("Refreshbuttontooltip"));
            toolTip1.SetToolTip(Applychangesbutton, Program.m_ResourceManager.GetString("Applychangesbuttontooltip"));
            toolTip1.SetToolTip(Applypolicybutton, Program.m_ResourceManager.GetString("Applypolicybuttontooltip"));

            toolTip1.SetToolTip(Bootimagecheck, Program.m_ResourceManager.GetString("Bootimagechecktooltip"));
            toolTip1.SetToolTip(Remoterefreshbutton, Program.m_ResourceManager.GetString("Remoterefreshbuttontooltip"));
            toolTip1.SetToolTip(Remotectrlbutton, Program.m_ResourceManager.GetString("Remotectrlbuttontooltip"));
            toolTip1.SetToolTip(Controlallbutton, Program.m_ResourceManager.GetString("Controlallbuttontooltip"));
            toolTip1.SetToolTip(Readbutton, Program.m_ResourceManager.GetString("Readbuttontooltip"));
            toolTip1.SetToolTip(Writebutton, Program.m_ResourceManager.GetString("Writebuttontooltip"));
            // The tooltip key also keeps the triple-t spelling of the erase button's name.
            toolTip1.SetToolTip(Erasebuttton, Program.m_ResourceManager.GetString("Erasebutttontooltip"));

            toolTip1.SetToolTip(Refreshbutton1, Program.m_ResourceManager.GetString("Refreshbutton1tooltip"));
            toolTip1.SetToolTip(Clearlogbutton, Program.m_ResourceManager.GetString("Clearlogbuttontooltip"));
            toolTip1.SetToolTip(Stoplogbutton, Program.m_ResourceManager.GetString("Stoplogbuttontooltip"));
            toolTip1.SetToolTip(ExportDatabutton, Program.m_ResourceManager.GetString("ExportDatabuttontooltip"));

            // Strip menu items in treeview
            connectToolStripMenuItem1.Text = Program.m_ResourceManager.GetString("connectToolStripMenuItem1");
            disconnectToolStripMenuItem1.Text = Program.m_ResourceManager.GetString("disconnectToolStripMenuItem1");
            removeComputerToolStripMenuItem.Text = Program.m_ResourceManager.GetString("removeComputerToolStripMenuItem");
            exportDataToolStripMenuItem.Text = Program.m_ResourceManager.GetString("exportDataToolStripMenuItem");

            // The scan button text follows the live discovery state, so a language switch during a
            // running scan still shows the stop label in the new language.
            if (discovery.IsRunning == true)
            {
                Startscanbutton.Text = Program.m_ResourceManager.GetString("Stopscanbtton");
            }
            else
            {
                Startscanbutton.Text = Program.m_ResourceManager.GetString("Startscanbutton");
            }
        }


        /// <summary>
        /// Does nothing when the general info group gains focus.
        /// </summary>
        private void GeneralinfoGrp_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Does nothing when the boot target image group gains focus.
        /// </summary>
        private void BoottargetimageGrp_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Does nothing when the event operation group gains focus.
        /// </summary>
        private void EventoperationGrp_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Does nothing when the event log selection changes.
        /// </summary>
        private void lstviewEventLog_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        // Exports Motherboard Information data
        private void exportMotherBoardSeriToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Detects which spreadsheet format to offer by probing a registry key under
            // HKEY_LOCAL_MACHINE named by OFFICE_EXCEL_LOCATION.
            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine;
            // Passing false opens the key read-only. OpenSubKey returns null when the key does not
            // exist, which selects the older format below.
            rk = rk.OpenSubKey(OFFICE_EXCEL_LOCATION, false);
                        
            //Show Save dialog box
            saveFileDialog.Title = "Export as Excel file";
            
            if (rk != null) // Check for office excel version
            {
                // The key exists, so the dialog is set to the .xlsx extension, file name and
                // filter.
                saveFileDialog.DefaultExt = "xlsx";
                saveFileDialog.FileName = "ExportMotherBoardData.xlsx";
                saveFileDialog.Filter = "Excel Files (*.xlsx)|*.xlsx";
            }
            else
            {
                // The key is absent, so the legacy .xls format is offered with a matching default
                // name and filter.
                saveFileDialog.DefaultExt = "xls";
                saveFileDialog.FileName = "ExportMotherBoardData.xls";
                saveFileDialog.Filter = "Excel Files (*.xls)|*.xls";
            }
            // The key is closed once the format is chosen, because nothing after this point reads
            // it.
            if (rk != null) rk.Close();

            // Cancelling or closing the dialog ends the export before any file is touched.
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK) return;
            
            //check for file used by another process
            try
            {
                //delete the existing file
                if (System.IO.File.Exists(saveFileDialog.FileName))
                {
                    // An existing file at the chosen path is removed so that the export starts
                    // from a fresh file rather than adding to old contents.
                    System.IO.File.Delete(saveFileDialog.FileName);
                }
                
            }
            catch
            {
                // Any failure while checking or deleting, for example the file being open in
                // another process, shows a localized message and stops the export, so nothing is
                // written.
                MessageBox.Show(Program.m_ResourceManager.GetString("Filenotopenmsg"));
                return;

            }

            // The static counter in ISDUUtils is cleared once for each export, before any system
            // is processed, not once for each system, so one export begins with no count left over
            // from an earlier one.
            ISDUUtils.iRowCount = 0; //reset row count;

            // Only direct children of the root node are visited, in tree order. Nodes nested
            // deeper are not checked.
            foreach (TreeNode node in rootNode.Nodes)
            {
                if (node.Checked == true)
                {
                    // Checked nodes are expected to carry an AmtSystem in their Tag. Nodes whose
                    // system is not Connected are skipped without any message.
                    IAMTRemoteStack.AmtSystem system = (IAMTRemoteStack.AmtSystem)node.Tag;
                    //Export MBC data
                    if (system.state == IAMTRemoteStack.AmtSystemObjState.Connected)
                        if (ISDUUtils.ExportMBCofigToExcel(system, saveFileDialog.FileName) == false)
                            break;
                }
            }
        } 


        /// <summary>
        /// Holds a max and min int pair as a value type, so each assignment copies both bounds and
        /// later changes to the copy leave the source unchanged.
        /// </summary>
        public struct DropRange
        {
            public int max;
            public int min;
        }
    }
}
