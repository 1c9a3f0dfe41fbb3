/*
 * Main window of a management browser: a tree under one root node and a discovery list view each
 * hold AmtSystem objects in their Tag properties, and the user connects to, reads from and
 * reconfigures the selected system. Connecting subscribes SystemStateChangedHandler to the
 * system's state events; each event is marshaled to the form's thread and ends in UpdateComputer,
 * which switches on the state to fill or clear the tabs and then re-syncs icons and status text by
 * host name. The asset tabs (version, accounts, board, CPU, memory, disks, event log) are filled
 * by appending, so RemoveDetails must run before UpdateTabAssets. Event log buttons and the
 * network settings button act on the tree's selected node and share its Tag as their only source
 * of the target system.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using CustomGroupBox;
using System.Collections.Generic;
using AMT_Info_Browser.Properties;
using IPAddressControlLib;
using IAMTRemoteStack;
using IAMTControls;

namespace AMT_Info_Browser
{
    public partial class MainForm : Form
    {
        #region Fields
        /// <summary>
        /// The fields from here to the drop and allow filter arrays are declared with the form; the
        /// arrays are fixed at 80 slots, so indexes from 0 to 79 are the only valid ones.
        /// </summary>
        Hashtable policyMonitorTable = new Hashtable();
        /// <summary>
        /// Single top-level node of treeView1; MyGetNodeWithTagRec searches from it, and
        /// btnApplyNWSettings_Click removes system nodes from it and falls back to it as the
        /// selection.
        /// </summary>
        public TreeNode rootNode = new TreeNode();
        public TreeNode childNode = new TreeNode();
        AmtDiscovery discovery = new AmtDiscovery();
        string strPolicyName = "CommonPolicy";
        string strPingFilterName = "NoPing";
        int iCurLanguageSel = 1;
        public int[] iDropFilters = new int[80];
        public DropRange[] ObjDropRange = new DropRange[80];
        public int[] iAllowFilters = new int[80];

        #endregion Fields


        #region Methods

        public MainForm()
        {

            // Must run first, since every control touched below is created here.
            InitializeComponent();

            //Default Nodes
            rootNode.Text = TREE_VIEW_ROOT_NODE_TEXT;
            // Index 16 is also the default that GetIconIndex returns for a system in a state it
            // does not map.
            rootNode.ImageIndex = rootNode.SelectedImageIndex = 16;

            //Add Only Root node to treeview
            treeView1.BeginUpdate();
            treeView1.Nodes.Add(rootNode);
            treeView1.EndUpdate();

            //Add TreeView to SplitContainer 
            splitContainer1.Panel1.Controls.Add(treeView1);
            // Only runs when the discovery panel is not yet hosted, so repeated construction paths
            // do not add it twice.
            if (false == splitContainer1.Panel2.Controls.Contains(NetWorkDiscoveryPanel))
            {
                splitContainer1.Panel2.Controls.Add(NetWorkDiscoveryPanel);
                // Add appends at the end, so index 0 is the control that was first in Panel2
                // before the add, and the discovery panel stays in its place.
                splitContainer1.Panel2.Controls.RemoveAt(0);
            }
            // Mono's TreeView selects no node by itself (Windows selects the first one).
            treeView1.SelectedNode = rootNode;
        }

        /// <summary>
        /// Raised by an AmtSystem after btnConnect_Click subscribes it; it only forwards the
        /// arguments to the form's thread.
        /// </summary>
        private void SystemStateChangedHandler(AmtSystem system, AmtSystemObjState state, bool ider, bool sol)
        {
            // Stops the call from reaching Invoke while the form's disposing flag is set.
            if (this.disposing)
            {
                return;
            }

            // Element order must match the parameter order of AmtSystem.ObjectStateHandler,
            // because Invoke passes the array positionally to SystemStateChangedHandlerEx.
            Object[] oParam = new Object[4];

            oParam[0] = system;
            oParam[1] = state;
            oParam[2] = ider;
            oParam[3] = sol;
            // Invoke runs the handler on the thread that owns the form's handle and blocks the
            // caller until it returns, so UpdateComputer only touches controls from that thread.
            this.Invoke(new AmtSystem.ObjectStateHandler(SystemStateChangedHandlerEx), oParam);
        }

        private void SystemStateChangedHandlerEx(AmtSystem computer, AmtSystemObjState state, bool ider, bool sol)
        {
            // The ider and sol flags are not used; only the computer object drives the refresh.
            UpdateComputer(computer);
        }

        /// <summary>
        /// Maps a system's state to an image list index: PROVISIONED gives 15, INGROUP or NONE
        /// gives 17, any other state keeps 16. A mobile system adds 3, so a provisioned mobile
        /// system gives 18 and an unmapped mobile one gives 19.
        /// </summary>
        private int GetIconIndex(AmtSystem computer)
        {
            int iIndex = 16;
            if (computer.state == AmtSystemObjState.PROVISIONED)
            {
                iIndex = 15;
            }
            if (computer.state == AmtSystemObjState.INGROUP || computer.state == AmtSystemObjState.NONE)
            {
                iIndex = 17;
            }
            if (computer.IsMobile)
            {
                iIndex += 3;
            }
            return iIndex;
        }

        /// <summary>
        /// Syncs both views for one system, matching by HostName rather than by object identity,
        /// because after btnConnect_Click the Tag may hold a new AmtSystem for the same host.
        /// </summary>
        private void vUpdateTreeDiscoverListView(AmtSystem computer)
        {
            //Update tree view's discoveryListviewIcon
            int counter;
            // No break: every list item with a matching host name gets the new status text, icon
            // and Tag.
            for (counter = 0; counter < discoveryListView.Items.Count; counter++)
            {
                ListViewItem item = discoveryListView.Items[counter];
                AmtSystem tag = (AmtSystem)item.Tag;
                if (tag.HostName == computer.HostName)
                {
                    if (computer.state == AmtSystemObjState.PROVISIONED)
                    {
                        item.SubItems[1].Text = Program.m_ResourceManager.GetString("Connectionstatus1");
                    }
                    else if (computer.state == AmtSystemObjState.NONE)
                    {
                        item.SubItems[1].Text = Program.m_ResourceManager.GetString("Connectionstatus3");
                    }
                    else
                    {
                        item.SubItems[1].Text = Program.m_ResourceManager.GetString("Connectionstatus2");
                    }
                    item.ImageIndex = GetIconIndex(computer);
                    // Replaces the stored object so later reads of this item see the latest
                    // AmtSystem instance.
                    item.Tag = computer;
                }
            }
            TreeNode found = null;
            if (rootNode != null)
            {
                // Only the first tree node with the host name is updated, since the search returns
                // on its first match.
                found = MyGetNodeWithTagRec(rootNode, computer);
                if (found != null)
                {
                    found.ImageIndex = found.SelectedImageIndex = GetIconIndex(computer);
                }
            }
        }

        /// <summary>
        /// Updates the UI controls based on the AmtSystem object state property.
        /// </summary>
        /// <param name="computer"></param>
        private void UpdateComputer(AmtSystem computer)
        {
            // The host name box stays disabled once a system has reported a state, so the text
            // shown always matches the system the handlers act on.
            txtHostName.Enabled = false;
            txtHostName.Text = computer.HostName;
            txtUserName.Text = computer.Username;
            txtPassword.Text = computer.Password;

            switch (computer.state)
            {
                // RemoveDetails must come before UpdateTabAssets because the asset list views are
                // appended to, not cleared, when they are filled.
                case AmtSystemObjState.PROVISIONED:
                {
                    RemoveDetails();
                    UpdateTabAssets(computer);
                    EnableControlsAfterConnect();

                    Connectbutton.Text = Program.m_ResourceManager.GetString("Disconnectbutton");
                    Connectbutton.Refresh();
                    Connectbutton.Enabled = true;

                    RefreshNetworkpolicyTab();

                    InitialiseRemoteControlTabOptions(computer);

                    break;
                }
                case AmtSystemObjState.NONE:
                {
                    Connectbutton.Text = Program.m_ResourceManager.GetString("Connectbutton"); // enable connect for this system
                    Connectbutton.Invalidate();
                    break;
                }
                // While the system is in the group but not yet provisioned, the same button aborts
                // the connection attempt; btnConnect_Click tells the modes apart by comparing this
                // text.
                case AmtSystemObjState.INGROUP:
                {
                    Connectbutton.Text = Program.m_ResourceManager.GetString("Abortconnection");// change to abort
                    Connectbutton.Invalidate();
                    break;
                }
                default:
                    break;
            }

            // Runs for every state, after the switch, so the remote control tab follows the new
            // state even when only the button text changed.
            RefreshRemoteControlTabOptions();

            //Call a function to update the tree browser's AmtSystem computer object and discoveryListview
            vUpdateTreeDiscoverListView(computer);
            // Calls the check handler directly with null sender and arguments, so that handler
            // must not depend on either.
            treeView1_AfterCheck(null, null);
        }


        /// <summary>
        /// Find the child tree node in the root tree node with specified AmtSystem tag
        /// </summary>
        /// <param name="root"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        private TreeNode MyGetNodeWithTagRec(TreeNode root, AmtSystem tag)
        {
            // Depth-first, pre-order: a node is tested before its children, and the first match at
            // any depth is returned. Each node below root must carry an AmtSystem in its Tag,
            // since its HostName is read without a null check.
            foreach (TreeNode node in root.Nodes)
            {
                AmtSystem n = (AmtSystem)node.Tag;
                if (n.HostName == tag.HostName)
                {
                    return node;
                }
                if (node.Nodes.Count > 0)
                {
                    TreeNode rvnode = MyGetNodeWithTagRec(node, tag);
                    if (rvnode != null) return rvnode;
                }
            }
            // Null when no node below root has the host name; the root itself is never tested.
            return null;
        }

        /// <summary>
        /// Updates information for the following controls
        /// 1. Version, 
        /// 2. User Accounts, 
        /// 3. Main Board,
        /// 4. CPU Configuration,
        /// 5. Memory Configuration,
        /// 6. Physical Disks,
        /// 7. Event Log,
        /// 8. Restrictions
        /// </summary>
        /// <param name="computer"></param>
        private void UpdateTabAssets(AmtSystem computer)
        {
            // Every section below reads through computer, so a null system leaves all tabs as they
            // are.
            if (computer == null)
            {
                return;
            }

            //1. Update AMT version
            Versionunknownlbl.Text = computer.SecurityAdmin.GetCoreVersion();
            // GetBios is called a second time for the version, so the label is only set when the
            // first call returned an object.
            if (computer.Assets.GetBios() != null)
                BIOSversionunknownlabel.Text = computer.Assets.GetBios().Version;

            //2. Update User account
            int count = computer.SecurityAdmin.GetUserAclEntries().Length;
            // 0 gives the none text, 1 the single text, and any other count is prefixed to the
            // plural suffix, e.g. 3 entries give "3" followed by Account_Num_Multiple.
            if (count == 0)
            {
                Useraccunknownlabel.Text = Resources.Account_Num_None;
            }
            else if (count == 1)
            {
                Useraccunknownlabel.Text = Resources.Account_Num_One;
            }
            else
            {
                Useraccunknownlabel.Text = count.ToString() + Resources.Account_Num_Multiple;
            }

            linkHTTPInterface.Text = computer.WebURL;

            computer.Assets.GetComputerSystem();

            //3. Update baseboard information
            AmtHardwareBaseBoard mb = computer.Assets.GetBaseBoard();
            if (mb != null)
            {
                txtMBManu.Text = mb.Manufacturer;
                txtMBProduct.Text = mb.Product;
                txtMBVersion.Text = mb.Version;
                txtMBSerialNo.Text = mb.SerialNumber;
            }
            

            //4. Update CPU configuration
            AmtHardwareProcessor[] processors = computer.Assets.GetProcessors();
            if (processors != null)
            {
                foreach (AmtHardwareProcessor processor in processors)
                {
                    if (processor!=null)
                    {
                        string speed = processor.CurrentSpeed.ToString() + " MHz";


                        ListViewItem listItem =
                        new ListViewItem(new string[4] {processor.Type.ToString(), 
		                                                            processor.Manufacturer.ToString(),
		                                                            processor.Version.ToString(),
		                                                            speed});
                        lstviewCPUConfig.Items.Add(listItem);
                    }
                }
            }

            //5. Update memory configuration
            uint cnt = 1;
            AmtHardwareMemoryModule[] memorymodules = computer.Assets.GetMemoryModules();
            if (memorymodules != null)
            {
                foreach (AmtHardwareMemoryModule memoryMod in memorymodules)
                {
                    ListViewItem listItem =
                        new ListViewItem(new string[4] {cnt.ToString(), 
                                                                    memoryMod.Type.ToString(),
                                                                    (memoryMod.Size/1024).ToString()+" MB",
                                                                    memoryMod.Speed.ToString()});
                    cnt++;
                    lstviewMemory.Items.Add(listItem);
                }
            }

            //6. Update physical boot media configuration
            AmtHardwareMediaDevice[] mediaDevices = computer.Assets.GetMediaDevices();
            if (mediaDevices != null)
            {
                foreach (AmtHardwareMediaDevice mediaDevice in mediaDevices)
                {
                    UInt64 mediaSize = mediaDevice.MaxMediaSize;
                    // Divides by 1,048,576 with integer division, e.g. 500,000,000 becomes 476 and
                    // is shown as "476 MB".
                    mediaSize /= (1024 * 1024);
                    string MaxMediaSize = mediaSize.ToString() + " MB";

                    ListViewItem listItem =
                        new ListViewItem(new string[3] {mediaDevice.ModelNumber.ToString(), 
									                                mediaDevice.SerialNumber.ToString(),
									                                MaxMediaSize});
                    DiskListView.Items.Add(listItem);
                }
            }

            // The redirection listener state is only queried for systems with AmtRev of 2 or more.
            if (computer.AmtRev > 1)
            {
                computer.Redirection.GetRedirectionListenerState();
            }

            // Get the present remote power state and cache it in power status label
            try
            {
                if ((computer != null) && (computer.state == AmtSystemObjState.PROVISIONED))
                {
                    Currentstatelabel.Text = computer.GetSystemPowerState().ToString();
                }
                else
                {
                    Currentstatelabel.Text = Program.m_ResourceManager.GetString("Currentstatelabel");
                }
            }
            catch
            {
                // We don't want to break anything.
            }

            //7. Update Event Log
            AmtEvent[] events = computer.Events.GetEventLog(false);
            ListView list = lstviewEventLog;
            // BeginUpdate stops the list from repainting per row; each path below must reach
            // EndUpdate to balance it.
            list.BeginUpdate();
            list.Items.Clear();

            // Need to track it this way because more events may be coming asynch.
            int nOldEventId = -1;

            if (list.SelectedIndices.Count == 1)
            {
                nOldEventId = list.SelectedIndices[0];
            }

            if (events != null)
            {
                // Rows are numbered from 1 in the order the events array returns them.
                int counter = 1;

                foreach (AmtEvent eventm in events)
                {
                    //eventm.EventSeverity is Unsigned 8-bit integer.
                    //Normal: 0 - 5
                    //Critical: 6 - 10
                    //Warning: 11 - 15
                    //We manage stops into three cataloge: 0 ==Normal, 1 == Critical, 2 == Warning
                    int iEventType = 1;
                    // Severity below 5 maps to image 0, above 10 to image 2, and everything else
                    // keeps 1; e.g. 3 gives 0, 8 gives 1 and 12 gives 2.
                    if (eventm.EventSeverity < 5)
                    {
                        iEventType = 0;
                    }
                    if ((eventm.EventSeverity > 10))
                    {
                        iEventType = 2;
                    }

                    ListViewItem eventItem =
                        new ListViewItem(new string[4] {counter.ToString(), 
                                                                    eventm.TimeStamp.ToString("G"),
			                                                        eventm.EntityTypeStr,
			                                                        eventm.EventDetailStr},
                                                                    iEventType);
                    // The AmtEvent is kept on the row so handlers that read the selected row can
                    // reach the full event.
                    eventItem.Tag = eventm;
                    list.Items.Add(eventItem);
                    counter++;
                }
                if (nOldEventId != -1)
                {
                    // Re-selects by row position, not by event identity, so after a reload it may
                    // point at a different event.
                    list.SelectedIndices.Add(nOldEventId);
                }
                list.EndUpdate();
            }
            else
            {
                list.EndUpdate();
            }

            //8. Update Network Policies -> Restrictions
            // Manually call the handler because the setting doesn't change when you select it
            Norestrictionradio.Checked = true;
        }

        /// <summary>
        /// Remove the details while disconnecting from AMT device
        /// </summary>
        private void RemoveDetails()
        {
            // Resets labels to their resource defaults rather than to empty text, so the tab reads
            // as it did before any connection.
            Versionunknownlbl.Text = Program.m_ResourceManager.GetString("Versionunknownlbl");
            BIOSversionunknownlabel.Text = Program.m_ResourceManager.GetString("BIOSversionunknownlabel");
            Useraccunknownlabel.Text = Program.m_ResourceManager.GetString("Useraccunknownlabel");
            linkHTTPInterface.Text = Program.m_ResourceManager.GetString("linkHTTPInterface");
            txtMBManu.Text = "";
            txtMBProduct.Text = "";
            txtMBVersion.Text = "";
            txtMBSerialNo.Text = "";
            int iter;
            int count = lstviewCPUConfig.Items.Count;
            // Removing index 0 once per original count empties the list, because each removal
            // shifts the remaining rows down.
            for (iter = 0; iter < count; iter++)
            {
                lstviewCPUConfig.Items.RemoveAt(0);
            }
            count = lstviewMemory.Items.Count;
            for (iter = 0; iter < count; iter++)
            {
                lstviewMemory.Items.RemoveAt(0);
            }
            count = DiskListView.Items.Count;
            for (iter = 0; iter < count; iter++)
            {
                DiskListView.Items.RemoveAt(0);
            }
            count = lstviewEventLog.Items.Count;
            for (iter = 0; iter < count; iter++)
            {
                lstviewEventLog.Items.RemoveAt(0);
            }
            // The buttons disabled from here down are the ones EnableControlsAfterConnect turns
            // on, so the two methods must be kept in step when a control is added.
            Refreshbutton1.Enabled = false;
            Clearlogbutton.Enabled = false;
            Stoplogbutton.Enabled = false;
            ExportDatabutton.Enabled = false;
            CtrlcommandsGrp.Enabled = false;
            Controlallbutton.Enabled = false;
            Remotectrlbutton.Enabled = false;
            Currentstatelabel.Text = Program.m_ResourceManager.GetString("Currentstatelabel");
            Applychangesbutton.Enabled = false;
            Applypolicybutton.Enabled = false;
            Refreshbutton.Enabled = false;
            Norestrictionradio.Checked = false;
            Readbutton.Enabled = false;
            Writebutton.Enabled = false;
            Erasebuttton.Enabled = false;
            //Remote control tab
            Remoterefreshbutton.Enabled = false;
            FiltersGrp.Enabled = false;
            FilteroperationsGrp.Enabled = false;
            txtIPAddr.Enabled = false;
            txtSubnetMask.Enabled = false;
            txtGateway.Enabled = false;
            txtPrimaryDNS.Enabled = false;
            txtSecondaryDNS.Enabled = false;
            Applysettingsbutton.Enabled = false;
            Viewaccountsbutton.Enabled = false;
            // Address boxes are emptied as well as disabled so values from one system are not
            // applied to the next.
            txtIPAddr.Text = "";
            txtSubnetMask.Text = "";
            txtGateway.Text = "";
            txtPrimaryDNS.Text = "";
            txtSecondaryDNS.Text = "";
        }

        /// <summary>
        /// Enable or disable the component after connect
        /// </summary>
        private void EnableControlsAfterConnect()
        {

            // 1. Network settings
            Viewaccountsbutton.Enabled = true;
            // 2. Event log
            Refreshbutton1.Enabled = true;
            Clearlogbutton.Enabled = true;
            Stoplogbutton.Enabled = true;
            ExportDatabutton.Enabled = true;
            // 3. CFG restrictions
            CtrlcommandsGrp.Enabled = true;
            Controlallbutton.Enabled = true;
            Remotectrlbutton.Enabled = true;
            Bootimagecheck.Enabled = true;
            // 4. Network restrictions
            Remoterefreshbutton.Enabled = true;
            Applychangesbutton.Enabled = true;
            Applypolicybutton.Enabled = true;
            Refreshbutton.Enabled = true;
            Readbutton.Enabled = true;
            Writebutton.Enabled = true;
            Erasebuttton.Enabled = true;
            FiltersGrp.Enabled = true;
            FilteroperationsGrp.Enabled = true;
            //Remote Control tab
            if (Networkradio1.Checked == false)
            {
                txtIPAddr.Enabled = true;
                txtSubnetMask.Enabled = true;
                txtGateway.Enabled = true;
                txtPrimaryDNS.Enabled = true;
                txtSecondaryDNS.Enabled = true;
            }
            Applysettingsbutton.Enabled = true;
        }

        /// <summary>
        /// It will call when press refresh button, will refresh information in event log.
        /// </summary>
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            try
            {
                //Default node does not have Tag object
                TreeNode tnod = treeView1.SelectedNode;
                // The root node carries no Tag, so selecting it gives a null computer and the
                // method returns without touching the list.
                AmtSystem computer = (AmtSystem)tnod.Tag;

                // nothing to update
                if ((computer == null || computer.state != AmtSystemObjState.PROVISIONED))
                {
                    return;
                }
                // TCP reachable - do lengthy tasks
                if (!ISDUUtils.GetNetworkStatus(computer))
                {
                    return;
                }
                // The log is read with true here, unlike the false used in UpdateTabAssets, and
                // then unfrozen so the device keeps recording.
                AmtEvent[] events = computer.Events.GetEventLog(true);
                computer.Events.FreezeEventLog(false);
                ListView list = lstviewEventLog;
                list.BeginUpdate();

                //  Support refresh after selecting event log
                int nOldEventId = -1;

                if (list.SelectedIndices.Count == 1)
                {
                    nOldEventId = list.SelectedIndices[0];
                }

                list.Items.Clear();

                // An empty read leaves the list cleared; EndUpdate still runs before returning.
                if (events == null)
                {
                    list.EndUpdate();
                    return;
                }

                int counter = 1;
                foreach (AmtEvent eventm in events)
                {
                    //eventm.EventSeverity is Unsigned 8-bit integer.
                    //Normal: 0 - 5
                    //Critical: 6 - 10
                    //Warning: 11 - 15
                    //We manage stops into three cataloge: 0 ==Normal, 1 == Critical, 2 == Warning
                    int iEventType = 1;
                    if (eventm.EventSeverity < 5)
                    {
                        iEventType = 0;
                    }
                    if ((eventm.EventSeverity > 10))
                    {
                        iEventType = 2;
                    }
                    ListViewItem eventItem =
                        new ListViewItem(new string[4] {counter.ToString(), 
                                                                    eventm.TimeStamp.ToString("G"),
			                                                        eventm.EntityTypeStr,
			                                                        eventm.EventDetailStr}, iEventType);
                    eventItem.Tag = eventm;
                    list.Items.Add(eventItem);
                    counter++;
                }

                //  Support refresh after selecting event log
                if (nOldEventId != -1 && nOldEventId < list.Items.Count)
                {
                    list.SelectedIndices.Add(nOldEventId);
                }
                list.EndUpdate();
            }
            catch
            {
                // Any failure, including a network error during the calls above, is routed to
                // ErrorDisconnection.
                ErrorDisconnection();
            }
        }

        /// <summary>
        /// It will clear the event log on click event
        /// </summary>
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                //Default node does not have Tag object
                TreeNode tnod = treeView1.SelectedNode;
                AmtSystem computer = (AmtSystem)tnod.Tag;

                // nothing to update
                if ((computer == null) || (computer.state == AmtSystemObjState.NONE) || (computer.state == AmtSystemObjState.INGROUP))
                {
                    return;
                }
                // TCP reachable - do lengthy tasks
                if (!ISDUUtils.GetNetworkStatus(computer))
                {
                    return;
                }
                // The log is unfrozen before clearing it.
                computer.Events.FreezeEventLog(false);
                // A failed clear only shows a message; the list view is still emptied and changes
                // are still committed afterwards.
                if (computer.Events.ClearLog() != AmtCallStatus.Success)
                {
                    MessageBox.Show(Program.m_ResourceManager.GetString("Eventlogclearfailmsg"));
                }
                lstviewEventLog.Items.Clear(); // Here we just clear list view contents
                computer.SecurityAdmin.CommitChanges();
            }
            catch
            {
                ErrorDisconnection();
            }
        }

        /// <summary>
        /// Called when user presses Stop button to stop the lstviewEventLog
        /// </summary>
        private void btnStop_Click(object sender, System.EventArgs e)
        {
            try
            {
                //Default node does not have Tag object
                TreeNode tnod = treeView1.SelectedNode;
                AmtSystem computer = (AmtSystem)tnod.Tag;

                // nothing to update
                if ((computer == null) || (computer.state == AmtSystemObjState.NONE) || (computer.state == AmtSystemObjState.INGROUP))
                {
                    return;
                }
                // TCP reachable - do lengthy tasks
                if (!ISDUUtils.GetNetworkStatus(computer))
                {
                    return;
                }
                // Passing true freezes the log; btnRefresh_Click and btnClear_Click pass false to
                // unfreeze it.
                if (computer.Events.FreezeEventLog(true) != AmtCallStatus.Success)
                {
                    MessageBox.Show(Program.m_ResourceManager.GetString("Eventlogclearfailmsg"));
                }
            }
            catch
            {
                ErrorDisconnection();
            }
        }

        /// <summary>
        /// Called when user presses the Connect or Disconnect button
        /// </summary>
        private void btnConnect_Click(object sender, System.EventArgs e)
        {
            try
            {

                // The three inputs are kept in form-level fields and all must be non-empty before
                // anything else happens.
                hostname = txtHostName.Text.ToString();
                usrname = txtUserName.Text;
                pwd = txtPassword.Text;

                TreeNode tnod = treeView1.SelectedNode;
                AmtSystem computer = (AmtSystem)tnod.Tag;

                if ((hostname == "") || (usrname == "") || (pwd == ""))
                {
                    MessageBox.Show(Program.m_ResourceManager.GetString("NWsettingerrormsg"), Program.m_ResourceManager.GetString("NWsettingerrormsgtle"));
                    return;
                }

                // A system in state NONE is replaced by a new AmtSystem built from the typed
                // credentials, carrying over the DNS flag, DNS address, PC name and
                // remember-password setting.
                if (computer.state == AmtSystemObjState.NONE)
                {
                    //The item added through " discovery table "
                    AmtSystem newSystem = null;
                    newSystem = new AmtSystem(hostname, 16992, usrname, pwd, computer.RememberPassword, false);
                    newSystem.boDNSNameFound = computer.boDNSNameFound;
                    newSystem.DnsIPaddress = computer.DnsIPaddress;
                    newSystem.PCName = computer.PCName;
                    computer = newSystem;
                }
                // make the appropriate call when the object state is changed
                if (Connectbutton.Text == Program.m_ResourceManager.GetString("Connectbutton"))
                {
                    try
                    {
                        NwSettings = new AmtNetworkAdmin(computer, new NetworkAdministrationService("Intel"));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + "\n\n" + ex.GetType().ToString() + "\n"
                                        + ex.StackTrace, Program.m_ResourceManager.GetString("Exception"));
                    }
                    // Subscribed before Connect so that the first state change already reaches
                    // SystemStateChangedHandler.
                    computer.OnStateChanged += new AmtSystem.ObjectStateHandler(SystemStateChangedHandler);
                    Connectbutton.Text = Program.m_ResourceManager.GetString("Abortconnection");
                    computer.Connect();
                    // Stores the possibly new AmtSystem on the node so later handlers act on the
                    // connected object.
                    tnod.Tag = computer;
                }
                else                            //btnConnect.Text == "Disconnect"    
                    if (computer.state == AmtSystemObjState.PROVISIONED || computer.state == AmtSystemObjState.INGROUP)
                    {
                        TerminalForm.DisposeRemotingForm(computer);
                        // A new delegate instance still removes the earlier subscription, because
                        // delegate removal compares target and method, not the instance.
                        computer.OnStateChanged -= new AmtSystem.ObjectStateHandler(SystemStateChangedHandler);

                        TerminalForm.DisposeRemotingForm(computer);
                        computer.Disconnect();

                        // The UI is reset directly here since the handler is no longer subscribed
                        // to report the state change.
                        RemoveDetails();
                        tnod.Tag = computer;
                        Connectbutton.Text = Program.m_ResourceManager.GetString("Connectbutton");

                        vUpdateTreeDiscoverListView(computer);
                    }

            }
            catch
            {
                ErrorDisconnection();
            }
        }

        /// <summary>
        /// It will call when press static radiobutton IP.
        /// </summary>
        private void radStaticIP_CheckedChanged(object sender, System.EventArgs e)
        {
            TreeNode tnod = treeView1.SelectedNode;
            AmtSystem computer = (AmtSystem)tnod.Tag;

            // The root node's null Tag stops the method before any state is read.
            if (computer == null)
            {
                return;
            }

            // The boxes are only opened for a provisioned system, so an unconnected selection
            // leaves them disabled.
            if (computer.state == AmtSystemObjState.PROVISIONED)
            {
                // the following are now mandatory
                txtIPAddr.Enabled = true;
                txtSubnetMask.Enabled = true;
                txtGateway.Enabled = true;
                txtPrimaryDNS.Enabled = true;
                txtSecondaryDNS.Enabled = true;
            }
        }

        /// <summary>
        /// It will call when press DHCP radiobutton IP.
        /// </summary>
        private void radDHCP_CheckedChanged(object sender, System.EventArgs e)
        {
            // Runs regardless of the selected system, so switching to DHCP always locks the static
            // address boxes.
            txtIPAddr.Enabled = false;
            txtSubnetMask.Enabled = false;
            txtGateway.Enabled = false;
            txtPrimaryDNS.Enabled = false;
            txtSecondaryDNS.Enabled = false;
        }

        /// <summary>
        /// It will call when press apply button.
        /// </summary>
        private void btnApplyNWSettings_Click(object sender, System.EventArgs e)
        {
            TreeNode tnod = treeView1.SelectedNode;
            AmtSystem computer = (AmtSystem)tnod.Tag;

            // Do nothing
            if (computer == null || computer.state != AmtSystemObjState.PROVISIONED)
            {
                return;
            }
            StaticIPv4ParametersType staticIPv4 = new StaticIPv4ParametersType();

            // The device's current domain name is kept in the parameters so both the DHCP and the
            // static paths resend it unchanged.
            staticIPv4.DomainName = computer.Network.GetDomainName();
            if (Networkradio1.Checked)
            {
                try
                {
                    // Choosing No returns before any call to the device, so nothing is committed.
                    if (MessageBox.Show(this, Program.m_ResourceManager.GetString("NetworkSettingDHCPPrompt"), Program.m_ResourceManager.GetString("EnableAMTtitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // Devices reporting a revision below 3 with a minor revision below 5 use
                        // the older TCP/IP call. All others use the wired interface settings call.
                        if (computer.AmtRev < 3 && computer.AmtRevMin < 5)
                        {
                            AmtCallStatus state = computer.Network.SetTcpIpParameters(AmtNetworkAdmin.DhcpMode.DHCP, staticIPv4);
                            if (state != AmtCallStatus.Success)
                            {
                                MessageBox.Show(Program.m_ResourceManager.GetString("NWsettingfail") + state.ToString());
                                return;
                            }
                        }
                        else
                        {
                            InterfaceDescriptorGetType setting = computer.Network.Wired.GetInterfaceSettings();
                            InterfaceDescriptorSetType setin = new InterfaceDescriptorSetType();
                            // The DHCP request reuses the interface's current IPv4 parameters and
                            // only changes the mode and link policy.
                            setin.IPv4Parameters = setting.IPv4Parameters;
                            // The link policy byte is toggled: a current value of 17 is sent as 0,
                            // and any other value is sent as 0x11, which is also 17.
                            bool status = (setting.LinkPolicy == ((byte)17));
                            if (status == false)
                                setin.LinkPolicy = (byte)(0x11);
                            else
                                setin.LinkPolicy = 0;
                            setin.InterfaceMode = InterfaceModeType.DHCP;

                            AmtCallStatus state = computer.Network.Wired.SetInterfaceSettings(setin);
                            if (state != AmtCallStatus.Success)
                            {
                                MessageBox.Show(Program.m_ResourceManager.GetString("NWsettingfail") + state.ToString());
                                return;
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message + "\n\n" + exp.GetType().ToString() + "\n"
                        + exp.StackTrace, Program.m_ResourceManager.GetString("Exception"));
                    return;
                }
            }
            else
            {
                try
                {
                    // Each address box is converted to an unsigned integer by GetUintForIP; an
                    // exception from any of them is shown and ends the method before anything is
                    // sent.
                    uint localAddr = GetUintForIP(txtIPAddr);
                    uint subnetMask = GetUintForIP(txtSubnetMask);
                    uint gateWay = GetUintForIP(txtGateway);
                    uint primaryDNS = GetUintForIP(txtPrimaryDNS);
                    uint secondaryDNS = GetUintForIP(txtSecondaryDNS);

                    staticIPv4.LocalAddress = localAddr;
                    staticIPv4.SubnetMask = subnetMask;
                    staticIPv4.DefaultGatewayAddress = gateWay;
                    staticIPv4.PrimaryDnsAddress = primaryDNS;
                    staticIPv4.SecondaryDnsAddress = secondaryDNS;

                    if (computer.AmtRev < 3 && computer.AmtRevMin < 5)
                    {
                        AmtCallStatus state = computer.Network.SetTcpIpParameters(AmtNetworkAdmin.DhcpMode.Static, staticIPv4);
                        if (state != AmtCallStatus.Success)
                        {
                            MessageBox.Show(Program.m_ResourceManager.GetString("NWsettingfail") + state.ToString());
                            return;
                        }
                    }
                    else
                    {
                        InterfaceDescriptorGetType setting = computer.Network.Wired.GetInterfaceSettings();
                        InterfaceDescriptorSetType setin = new InterfaceDescriptorSetType();
                        // A fresh IPv4 parameter object is filled from the static values instead
                        // of reusing the fetched one, so every address comes from the text boxes.
                        setin.IPv4Parameters = new IPv4ParametersType();
                        setin.IPv4Parameters.LocalAddress = staticIPv4.LocalAddress;
                        setin.IPv4Parameters.SubnetMask = staticIPv4.SubnetMask;
                        setin.IPv4Parameters.DefaultGatewayAddress = staticIPv4.DefaultGatewayAddress;
                        setin.IPv4Parameters.PrimaryDnsAddress = staticIPv4.PrimaryDnsAddress;
                        setin.IPv4Parameters.SecondaryDnsAddress = staticIPv4.SecondaryDnsAddress;

                        setting.DhcpEnabled = false;
                        bool status = (setting.LinkPolicy == ((byte)17));
                        if (status == false)
                            setin.LinkPolicy = (byte)(0x11);
                        else
                            setin.LinkPolicy = 0;
                        setin.InterfaceMode = InterfaceModeType.Static;

                        AmtCallStatus state = computer.Network.Wired.SetInterfaceSettings(setin);
                        if (state != AmtCallStatus.Success)
                        {
                            MessageBox.Show(Program.m_ResourceManager.GetString("NWsettingfail") + state.ToString());
                            return;
                        }
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message + "\n\n" + exp.GetType().ToString() + "\n"
                        + exp.StackTrace, Program.m_ResourceManager.GetString("Exception"));
                    return;
                }
            }
            // Both branches only stage settings; CommitChanges is what applies them, and a failure
            // returns before the system is disconnected.
            AmtCallStatus retval = computer.SecurityAdmin.CommitChanges();
            if (retval != AmtCallStatus.Success)
            {
                MessageBox.Show(Program.m_ResourceManager.GetString("NWsettingfail") + retval.ToString());
                return;
            }

            // After a successful commit the session is closed so the user reconnects with the new
            // settings.
            MessageBox.Show(Program.m_ResourceManager.GetString("Reconnectsystempromt"), Program.m_ResourceManager.GetString("Reconnectsystemtitle"));
            TerminalForm.DisposeRemotingForm(computer);
            computer.Disconnect();
            ListViewItem listItem = null;
            bool found = false;

            int counter;
            // Stops at the first list item with the same host name, so at most one discovery entry
            // is removed.
            for (counter = 0; counter < discoveryListView.Items.Count; counter++)
            {
                listItem = discoveryListView.Items[counter];
                AmtSystem listedSystem = (AmtSystem)listItem.Tag;
                if (computer.HostName == listedSystem.HostName)
                {
                    // Only a system that also appears in the discovery list is disposed here.
                    computer.Dispose();
                    Connectbutton.Text = Program.m_ResourceManager.GetString("Connectbutton");
                    Connectbutton.Enabled = true;
                    found = true;
                    break;
                }
            }
            if (found == true && listItem != null)
            {
                discoveryListView.Items.Remove(listItem);
            }

            RemoveDetails();
            // The system's tree node is removed whether or not a discovery entry was found.
            rootNode.Nodes.Remove(tnod);
            // If removing the node left nothing selected, the root becomes the selection so later
            // handlers have a node to read.
            treeView1.SelectedNode = treeView1.SelectedNode ?? rootNode;
        }
        #endregion Methods
    }
}
