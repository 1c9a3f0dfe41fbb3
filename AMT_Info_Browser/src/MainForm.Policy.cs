/*
 * Handles the main window's remote power control, network policy, boot image, NVRAM, printing and
 * tree context-menu actions for managed systems kept in tree node Tags. Most handlers follow the
 * same steps. They take the AmtSystem from the selected node, check that it is connected and that
 * ISDUUtils.GetNetworkStatus succeeds, and call the remote stack. Any exception goes to
 * ErrorDisconnection, which marks the selected system as failed in the tree and the discovery
 * list. Network policy takes two steps over shared fields: boSetBlockLimitedServices parses a port
 * list into the drop counters and arrays and then runs the apply handler, and GetPolicy turns the
 * radios, check boxes and those fields into a circuit-breaker policy whose filters are created on
 * the remote system. btnControlSelected sends one power command to each checked, connected system
 * after a single confirmation.
 */
using System;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using IPAddressControlLib;
using IAMTRemoteStack;
using IAMTControls;
using System.Resources;
using System.Configuration.Install;

namespace AMT_Info_Browser
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Ticking the boot-image box enables the target-image and network-port groups and disables
        /// the control-all button and the remote command group, so these two sets of controls are
        /// never enabled together. The four SetRemoteControlTabOptions calls then refresh option
        /// state by index after these Enabled changes.
        /// </summary>
        private void checkBootImage_CheckedChanged(object sender, EventArgs e)
        {
            SettargetimageGrp.Enabled = SetnetworkportGrp.Enabled = Bootimagecheck.Checked;
            Controlallbutton.Enabled = !Bootimagecheck.Checked;
            CtrlcommandsGrp.Enabled = !Bootimagecheck.Checked;
            SetRemoteControlTabOptions(1);
            SetRemoteControlTabOptions(INDEX_GRP_BOX_TARGET_IMAGE_ENABLED);
            SetRemoteControlTabOptions(INDEX_GRP_BOX_NETWORK_PORT_ENABLED);
            SetRemoteControlTabOptions(INDEX_GRP_BOX_REMOTE_CTRL_CMD_ENABLED);
        }
        
        /// <summary>
        /// Shows the selected system's power state and disables the radio for the state it is
        /// already in. A system that is on cannot be turned on, and one that is off cannot be
        /// turned off. btnControlSelected later tests these Enabled flags.
        /// </summary>
        private void btnGetState_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode node = treeView1.SelectedNode;
                AmtSystem obj = (AmtSystem)node.Tag;
                if (obj == null || obj.state == AmtSystemObjState.disconnected 
                    || obj.state == AmtSystemObjState.connecting) {
                    return;
                }
                // A failed network check ends the handler silently, leaving the label and radios
                // as they were.
                if ( false == ISDUUtils.GetNetworkStatus(obj))
                {
                    return;
                }
                // Only the connected state reaches the query. Any other state not rejected above
                // shows the resource default text in the label.
                if (obj != null && obj.state == AmtSystemObjState.connected)
                {
                    AmtSystem.AmtPowerStates pwrState = obj.GetSystemPowerState();
                    Currentstatelabel.Text = pwrState.ToString();
                    if (AmtSystem.AmtPowerStates.PowerOn == pwrState)
                    {
                        Turnonradio.Enabled = false;
                    }
                    else
                        Turnonradio.Enabled = true;

                    if (AmtSystem.AmtPowerStates.PowerOff == pwrState)
                        Turnoffradio.Enabled = false;
                    else
                        Turnoffradio.Enabled = true;
                }
                else
                    Currentstatelabel.Text = Program.m_ResourceManager.GetString("Currentstatelabel");
            }
            catch
            {
                // Any exception from the cast or the remote call is treated as a lost connection
                // to the selected system.
                ErrorDisconnection();
            }
        }

        private void radPwrOn_CheckedChanged_1(object sender, EventArgs e)
        {
            SetRemoteControlTabOptions(8); //SeqPurposeIndex
        }

        /// <summary>
        /// Builds a circuit-breaker policy from the tab's radios and check boxes plus the port
        /// lists held in the form's drop and allow fields. Filters are created on the remote system
        /// while the policy is built, and only their handles go into FilterCreationHandles. Returns
        /// null when neither anti-spoofing nor no-ping is ticked and either no traffic radio is set
        /// or the allow lists are empty. With only anti-spoofing ticked, the policy carries no
        /// filter handles.
        /// </summary>
        public CircuitBreakerPolicyType GetPolicy(AmtSystem computer)
        {
            CircuitBreakerPolicyType policy = new CircuitBreakerPolicyType();

            // Anti-spoofing counting and match events follow the check box together; nothing here
            // sets a drop action on this filter.
            policy.AntiSpoofingFilter = new CircuitBreakerAntiSpoofingFilterType();
            if (false == Antispoofingcheck.Checked) {
                policy.AntiSpoofingFilter.ActionCount = false;
                policy.AntiSpoofingFilter.ActionEventOnMatch = false;
            }
            else {
                    policy.AntiSpoofingFilter.ActionCount = true;
                    policy.AntiSpoofingFilter.ActionEventOnMatch = true;
            }

            // Both default filters start fully passive. Only the no-internet and allow-services
            // branches later switch the transmit default to count and drop. The block-services
            // branch leaves it passive and drops traffic through explicit filters instead.
            policy.DefaultRXFilter = new CircuitBreakerDefaultFilterType();
            policy.DefaultRXFilter.ActionCount = false;
            policy.DefaultRXFilter.ActionDrop = false;
            policy.DefaultRXFilter.ActionEventOnMatch = false;

            policy.DefaultTXFilter = new CircuitBreakerDefaultFilterType();
            policy.DefaultTXFilter.ActionCount = false;
            policy.DefaultTXFilter.ActionDrop = false;
            policy.DefaultTXFilter.ActionEventOnMatch = false;

            policy.PolicyName = strPolicyName;
            // Every policy built here gets precedence 1 and the form's shared strPolicyName.
            policy.PolicyPrecedence = 1;

            // iFilterCount sizes FilterCreationHandles and must equal the number of slots the
            // chosen branch fills below.
            uint iFilterCount = 0;
            if (Nointernetradio.Checked)
            {
                policy.DefaultTXFilter.ActionCount = true;
                policy.DefaultTXFilter.ActionDrop = true;

                // No internet uses three slots: slot 0 is ping (blocked or allowed by the no-ping
                // box), slot 1 is ARP and slot 2 allows all TCP ports, on top of a dropping
                // transmit default.
                iFilterCount += 3;
                policy.FilterCreationHandles = new uint[iFilterCount];

                if (Nopingcheck.Checked)
                    policy.FilterCreationHandles[0] = computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                                                        ISDUUtils.GetNoPingFilter(computer));
                else
                    policy.FilterCreationHandles[0] = computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                                                        ISDUUtils.GetAllowPingFilter(computer));

                policy.FilterCreationHandles[1] = computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                                                    ISDUUtils.GetAllowARP());

                policy.FilterCreationHandles[2] = computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                                                    ISDUUtils.GetFilterToAllowAllTCPPorts(computer));
            }
            else if (Blockservicesradio.Checked)
            {
                //Create Filter handles according to the dropdown count and range
                if (Nopingcheck.Checked)
                {
                    // Block services needs one slot for no-ping if ticked, one for each listed
                    // port among the five handled as TCP-only, two (TCP and UDP) for every other
                    // port, and one per range. Example: no-ping ticked, ports 80 and 8080 and one
                    // range give 1 + 1 + 2 + 1 = 5 slots.
                    iFilterCount += 1;
                }
                int iNoOfFilters;
                for (iNoOfFilters = 0; iNoOfFilters < iDropFilterCount; iNoOfFilters++)
                {
                    // This five-port test must stay identical to the one in the filling loop
                    // below. If the two differ, the array gets the wrong size and the loop either
                    // runs past its end or leaves slots at zero.
                    if ((iDropFilters[iNoOfFilters] == 80) ||
                        (iDropFilters[iNoOfFilters] == 443) ||
                        (iDropFilters[iNoOfFilters] == 25) ||
                        (iDropFilters[iNoOfFilters] == 21) ||
                        (iDropFilters[iNoOfFilters] == 110))
                        iFilterCount += 1;
                    else
                        iFilterCount += 2;
                }
                // iDropRange is also the bound of the ObjDropRange loop below, so the range slots
                // added here match the filters created there.
                iFilterCount += Convert.ToUInt32(iDropRange);

                policy.FilterCreationHandles = new uint[iFilterCount];
                //Call CircuitBreakerCreateFilter and store the handles
                int iFilterNo = 0;
                // When no-ping is ticked, slot 0 holds that filter and user filters start at slot
                // 1. Unlike the other branches, no allow-ping filter is made when the box is
                // unticked, so user filters then start at slot 0.
                if (Nopingcheck.Checked)
                {
                    policy.FilterCreationHandles[0] = computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                                                    ISDUUtils.GetNoPingFilter(computer));
                    
                }
                if (Nopingcheck.Checked)
                {
                    iFilterNo += 1;
                }
                //Drop filter
                for (iNoOfFilters = 0; iNoOfFilters < iDropFilterCount; iNoOfFilters++)
                {
                    // Continuing the example, the slots fill as 1: TCP 80, 2: TCP 8080, 3: UDP
                    // 8080, then 4: the TCP range.
                    if ((iDropFilters[iNoOfFilters] == 80) ||
                        (iDropFilters[iNoOfFilters] == 443) || 
                        (iDropFilters[iNoOfFilters] == 25) ||
                        (iDropFilters[iNoOfFilters] == 21) ||
                        (iDropFilters[iNoOfFilters] == 110))
                    {
                        policy.FilterCreationHandles[iFilterNo] = 
                            computer.CircuitBreaker.CircuitBreakerCreateFilter(
                            ISDUUtils.GetFilterToDropPortOnTCP(computer, iDropFilters[iNoOfFilters]));
                        iFilterNo += 1;
                    }
                    else
                    {
                        policy.FilterCreationHandles[iFilterNo] =
                            computer.CircuitBreaker.CircuitBreakerCreateFilter(
                            ISDUUtils.GetFilterToDropPortOnTCP(computer, iDropFilters[iNoOfFilters]));
                        iFilterNo += 1;

                        policy.FilterCreationHandles[iFilterNo] =
                            computer.CircuitBreaker.CircuitBreakerCreateFilter(
                            ISDUUtils.GetFilterToDropPortOnUDP(computer, iDropFilters[iNoOfFilters]));
                        iFilterNo += 1;
                    }
                }
                //Drop Services filter
                for (int i = 0; i < iDropRange; i++)
                {
                    // Ranges are dropped on TCP only, using ObjDropRange entries stored with min
                    // not above max by boSetBlockLimitedServices.
                    policy.FilterCreationHandles[iFilterNo] =
                        computer.CircuitBreaker.CircuitBreakerCreateFilter(
                        ISDUUtils.GetFilterToDropPortOnTCP(computer, ObjDropRange[i].min, ObjDropRange[i].max));
                    iFilterNo += 1;
                }
            }
            else if (Allowservicesradio.Checked)
            {
                // Allow services with at least one port or range makes the transmit default drop.
                // Nine fixed allow filters then take slots 0 to 8 before the user's ports.
                if ((iAllowFilterCount > 0) || (iAllowRange > 0))
                {
                    policy.DefaultTXFilter.ActionCount = true;
                    policy.DefaultTXFilter.ActionDrop = true;
                    // Example: allowed ports 443 and 3389 with no ranges give 9 + 1 + 2 = 12
                    // slots.
                    iFilterCount += 9;

                    //Create Filter handles according to the dropdown count and range
                    int iNoOfFilters;
                    for (iNoOfFilters = 0; iNoOfFilters < iAllowFilterCount; iNoOfFilters++)
                    {
                        // This is the same five-port rule as the filling loop that starts at slot
                        // 9, and the two must stay in step.
                        if ((iAllowFilters[iNoOfFilters] == 80) ||
                            (iAllowFilters[iNoOfFilters] == 443) ||
                            (iAllowFilters[iNoOfFilters] == 25) ||
                            (iAllowFilters[iNoOfFilters] == 21) ||
                            (iAllowFilters[iNoOfFilters] == 110))
                            iFilterCount += 1;
                        else
                            iFilterCount += 2;
                    }
                    iFilterCount += Convert.ToUInt32(iAllowRange);

                    policy.FilterCreationHandles = new uint[iFilterCount];
                    
                    //Call CircuitBreakerCreateFilter and store the handles
                    //Default Filters
                    if (Nopingcheck.Checked)
                    {
                        // Slot 0 is the ping filter, which blocks or allows ping according to the
                        // no-ping box.
                        policy.FilterCreationHandles[0] = computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                                                            ISDUUtils.GetNoPingFilter(computer));
                    }
                    else
                    {
                        policy.FilterCreationHandles[0] = computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                                                            ISDUUtils.GetAllowPingFilter(computer));
                    }

                    // Slots 1 to 8 are fixed: ARP, TCP 53, TCP and UDP 137 to 139, TCP 445, UDP
                    // 53, and TCP and UDP 67 to 68.
                    policy.FilterCreationHandles[1] = computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                                                        ISDUUtils.GetAllowARP());
                    //dns
                    policy.FilterCreationHandles[2] = computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                                                        ISDUUtils.GetFilterToAllowPortOnTCP(computer, 53));
                    //Netbio session
                    policy.FilterCreationHandles[3] = computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                                                        ISDUUtils.GetFilterToAllowPortOnTCP(computer, 137, 139));
                    policy.FilterCreationHandles[4] = computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                                                        ISDUUtils.GetFilterToAllowPortOnUDP(computer, 137, 139));
                    //For sharing
                    policy.FilterCreationHandles[5] = computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                                                        ISDUUtils.GetFilterToAllowPortOnTCP(computer, 445));
                    //DHCP
                    policy.FilterCreationHandles[6] = computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                                                        ISDUUtils.GetFilterToAllowPortOnUDP(computer, 53));
                    policy.FilterCreationHandles[7] = computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                                                        ISDUUtils.GetFilterToAllowPortOnTCP(computer, 67, 68));
                    policy.FilterCreationHandles[8] = computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                                                        ISDUUtils.GetFilterToAllowPortOnUDP(computer, 67, 68));

                    //Filters for individual allow ports
                    int iFilterNo = 9;

                    // User ports take slots in list order from slot 9, one or two slots each, as
                    // counted above.
                    for (int i = 0; i < iAllowFilterCount; i++)
                    {
                        if ((iAllowFilters[i] == 80) ||
                            (iAllowFilters[i] == 443) ||
                            (iAllowFilters[i] == 25) ||
                            (iAllowFilters[i] == 21) ||
                            (iAllowFilters[i] == 110))
                        {
                            policy.FilterCreationHandles[iFilterNo] =
                                computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                ISDUUtils.GetFilterToAllowPortOnTCP(computer, iAllowFilters[i]));
                            iFilterNo += 1;
                        }
                        else
                        {
                            policy.FilterCreationHandles[iFilterNo] =
                                computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                ISDUUtils.GetFilterToAllowPortOnTCP(computer, iAllowFilters[i]));
                            iFilterNo += 1;

                            policy.FilterCreationHandles[iFilterNo] =
                                computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                ISDUUtils.GetFilterToAllowPortOnUDP(computer, iAllowFilters[i]));
                            iFilterNo += 1;
                        }
                    }
                    //Allow Services filter
                    for (int i = 0; i < iAllowRange; i++)
                    {
                        policy.FilterCreationHandles[iFilterNo] =
                            computer.CircuitBreaker.CircuitBreakerCreateFilter(
                            ISDUUtils.GetFilterToAllowPortOnTCP(computer, ObjDropRange[i].min, ObjDropRange[i].max));
                        iFilterNo += 1;
                    }
                }

                else
                {
                    // Allow mode with empty lists falls back to the same rule as having no traffic
                    // radio selected.
                    if ((true == Antispoofingcheck.Checked) || (true == Nopingcheck.Checked))
                    {
                        if (true == Nopingcheck.Checked)
                        {
                            policy.FilterCreationHandles = new uint[1];
                            policy.FilterCreationHandles[0] = computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                                                                    ISDUUtils.GetNoPingFilter(computer));
                        }
                    }
                    else
                        return null;
                }
            }

            else 
            {
                // With no traffic radio set, the policy carries only anti-spoofing and, if ticked,
                // a single no-ping filter. With neither box ticked, null is returned before any
                // filter has been created.
                if ((true == Antispoofingcheck.Checked) || (true == Nopingcheck.Checked))
                {
                    if (true == Nopingcheck.Checked)
                    {
                        policy.FilterCreationHandles = new uint[1];
                        policy.FilterCreationHandles[0] = computer.CircuitBreaker.CircuitBreakerCreateFilter(
                                                                                ISDUUtils.GetNoPingFilter(computer));
                    }
                }
                else
                    return null;
            }
            // The returned policy refers to filters that already exist on the remote system.
            return policy;
        }

        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help file is opened by a relative file name.
            Help.ShowHelp(this, "Intel® System Defense Utility.chm");
        }

        /**
        Description:    This function sets values to block or allow services based on 
                        radio button click for "Next Port Services Drop"
        Parameters: 
            serviceOptions : Object of AMTServiceOptions containing port category values
            boAllow: true if allow button is clicked, false if block button is clicked
        Return Value:   
            Boolean: Fail or Pass
        **/
        public bool boSetBlockLimitedServices(AMTServiceOptions serviceOptions, bool boAllow)
        {
            // Parses a comma-separated list, where each entry is a single port or a dash-separated
            // range, into iDropFilters/iDropFilterCount and ObjDropRange/iDropRange, which
            // GetPolicy reads. It then runs the apply-policy handler. Example: "80,100-90" gives
            // the single port 80 and one range with min 90 and max 100.
            string[] strPortvalues;
            string[] strEntryPorts;
            char[] delim = { ',' };
            char[] delim1 = { '-' };
            if (serviceOptions.strDropPorts != null)
            {
                strPortvalues = serviceOptions.strDropPorts.Split(delim);

                // Both counts restart at zero on each call, so the new list replaces the previous
                // one instead of adding to it.
                iDropFilterCount = 0;
                iDropRange = 0;

                foreach (string entry in strPortvalues)
                {
                    strEntryPorts = entry.Split(delim1);
                    // Empty entries, such as those produced by a trailing comma, are skipped.
                    if (strEntryPorts[0] != null && strEntryPorts[0].Length > 0)
                    {
                        int startPort;
                        // A start port that is not a number throws here, outside the inner try, so
                        // the exception leaves this method and no apply happens.
                        startPort = Convert.ToInt32(strEntryPorts[0]);
                        // In block mode, ports 53, 67 and 68 are refused, because the allow
                        // defaults above rely on them for DNS and DHCP. The whole request fails
                        // and both counts are reset to zero.
                        if (!boAllow)
                            if ((startPort == 53) || (startPort == 67) || (startPort == 68))
                            {
                                iDropFilterCount = iDropRange = 0;
                                return false;
                            }
                        try
                        {
                            // For a single port, Split returns one element, so reading index 1
                            // throws IndexOutOfRangeException and control goes to the catch. That
                            // is how single ports are told apart from ranges.
                            if (strEntryPorts[1] != null)
                            {
                                int endPort;
                                endPort = Convert.ToInt32(strEntryPorts[1]);
                                if (!boAllow)
                                    if ((endPort == 53) || (endPort == 67) || (endPort == 68))
                                    {
                                        iDropFilterCount = iDropRange = 0;
                                        return false;
                                    }
                                // Ranges are stored with min not above max, whichever order they
                                // were typed in.
                                if (startPort < endPort)
                                {
                                    ObjDropRange[iDropRange].min = startPort;
                                    ObjDropRange[iDropRange].max = endPort;
                                }
                                else
                                {
                                    ObjDropRange[iDropRange].min = endPort;
                                    ObjDropRange[iDropRange].max = startPort;
                                }
                                iDropRange++;
                            }
                        }
                        catch   //no range exists only drop ports
                        {
                            // Any exception raised in the try, not only a missing dash, lands here
                            // and stores the start port as a single port.
                            if (strEntryPorts[0].Length != 0)
                            {
                                iDropFilters[iDropFilterCount] = Convert.ToInt32(strEntryPorts[0]);
                                if( ! boAllow)
                                {
                                    if (iDropFilters[iDropFilterCount] == 53 || iDropFilters[iDropFilterCount] == 67
                                                                        || iDropFilters[iDropFilterCount] == 68)
                                    {
                                        iDropFilterCount = 0;
                                        return false;
                                    }                               
                                }
                                iDropFilterCount++;
                            }
                        }
                    }
                }
            }
            else
            {
                // A null list clears both counts, so the policy applied next has no user ports or
                // ranges.
                iDropFilterCount = iDropRange = 0;
            }
            // Applying happens here for both allow and block calls, after every entry has been
            // parsed.
            applyPolicyButton_Click(null, null);
            return true;
        }


        /// <summary>
        /// Opens the service dialog with the block-side drop array and counts and true as the last
        /// argument. AllowSelectedService_Click does the same with the allow array and counts and
        /// false.
        /// </summary>
        private void SelectDesiredAcess_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null) return;
            AmtSystem obj = (AmtSystem)treeView1.SelectedNode.Tag;

            AMTServiceOptions servicesDialog =
                    new AMTServiceOptions( this, 
                                            obj, 
                                            iDropFilters, 
                                            iDropFilterCount, 
                                            iDropRange, 
                                            true );

            try
            {
                servicesDialog.ShowDialog(this);
            }
            catch (Exception E)
            {
                // Any exception raised while the dialog is shown is reported with its full text
                // under the filter-creation-failure title.
                MessageBox.Show(E.ToString(), Program.m_ResourceManager.GetString("Filtercreationfailmsg"));
            }
        }

        private void CheckLimitedServices_CheckedChanged(object sender, EventArgs e)
        {
            // The block services button is usable only while the block radio is checked.
            if (true == Blockservicesradio.Checked)
                Selectservicesbutton.Enabled = true;
            else
                Selectservicesbutton.Enabled = false;
        }

        /// <summary>
        /// Lets the user pick a boot image and records its path in the per-user application
        /// registry key under FloppyRedirect or CdromRedirect. It clears the other key so only one
        /// image is remembered, and sets the selected system's reboot option to match.
        /// </summary>
        private void btnImageSelect_Click(object sender, EventArgs e)
        {
            
            ofdBootImage.Filter = "CD Image (*.iso)|*.iso" + "|Floppy Image (*.img)|*.img";
            AmtSystem obj = (AmtSystem)treeView1.SelectedNode.Tag;        
            
            if (ofdBootImage.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    FileInfo file = new FileInfo(ofdBootImage.FileName);
                    if (file.Exists == false)
                    {
                        MessageBox.Show(Program.m_ResourceManager.GetString("Redirectfilemsg"));
                        return;
                    }
                    // FilterIndex is 1-based, so 2 is the floppy entry of the filter string; any
                    // other index is treated as CD.
                    if (ofdBootImage.FilterIndex == 2)
                    {
                        // A file whose extension does not match the chosen filter only shows a
                        // message and leaves the registry and ImageOptions unchanged.
                        if (ofdBootImage.FileName.ToLower().EndsWith("img"))
                        {
                            Application.UserAppDataRegistry.SetValue("FloppyRedirect", ofdBootImage.FileName);
                            Application.UserAppDataRegistry.SetValue("CdromRedirect", "");
                            obj.ImageOptions = AmtImageReboot.UpdateFloppyAndReboot;
                        }
                        else
                            MessageBox.Show(Program.m_ResourceManager.GetString("Floppyimgmsg"));
                    }
                    else
                    {
                        if (ofdBootImage.FileName.ToLower().EndsWith("iso")) 
                        {
                            Application.UserAppDataRegistry.SetValue("CdromRedirect", 
                                                                     ofdBootImage.FileName);
                            Application.UserAppDataRegistry.SetValue("FloppyRedirect", "");
                            obj.ImageOptions = AmtImageReboot.UpdateCdAndReboot;
                        }
                        else
                            MessageBox.Show(Program.m_ResourceManager.GetString("Cdisomsg"));
                    }
                }
                catch (Exception E)
                {
                    MessageBox.Show(Program.m_ResourceManager.GetString("Origerrormsg") + E.Message);
                }
            }
            // The node's Tag is set back to obj even when the dialog was cancelled.
            treeView1.SelectedNode.Tag = obj;
        }

        private void radioImageFile_CheckedChanged(object sender, EventArgs e)
        {
            // The image select button is usable only while the image radio is checked.
            btnImageSelect.Enabled = Imageradio.Checked;
            SetRemoteControlTabOptions(5); //SeqPurposeIndex
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            aboutForm frmAboutForm = new aboutForm(iCurLanguageSel);
            frmAboutForm.ShowDialog(this);
        }

        /// <summary>
        /// Sends one power command to each checked, connected system in the tree after a single
        /// confirmation. The work runs in three passes: count and collect the systems, pick a
        /// command and messages for each one from its current power state, then send.
        /// </summary>
        private void btnControlSelected_Click(object sender, EventArgs e)
        {
            // Connected System
            try
            {
                // The nodes counted here must pass the same test as the collecting loop below,
                // because this count sizes all five parallel arrays.
                uint uiSelectedConnectedSystemCount = 0;
                foreach (TreeNode oCurNode in rootNode.Nodes)
                {
                    AmtSystem csSelectedConnectedSystem = (AmtSystem) oCurNode.Tag;
                    if ((true == oCurNode.Checked) &&
                        (null != csSelectedConnectedSystem) &&
                        (AmtSystemObjState.connected == csSelectedConnectedSystem.state))
                    {
                        ++uiSelectedConnectedSystemCount;
                    }        
                }

                if (uiSelectedConnectedSystemCount == 0)
                {
                    //No connected systems selected, show error message. 
                    MessageBox.Show(Program.m_ResourceManager.GetString("Verifyconnchkmsg"),
                                    Program.m_ResourceManager.GetString("Verifyconnchkmsgtle"));
                    return;
                }
                // Example: three checked nodes, two of them connected, give arrays of length 2,
                // indexed in tree order.
                AmtSystem[] ConnectedSystems =
                    new AmtSystem[uiSelectedConnectedSystemCount];
                byte[] PwrCommand = new byte[uiSelectedConnectedSystemCount];
                string[] MsgTitle = new string[uiSelectedConnectedSystemCount];
                string[] ConfirmMsg = new string[uiSelectedConnectedSystemCount];
                string[] FailMsg = new string[uiSelectedConnectedSystemCount];
                AmtSystem.AmtPowerStates pwrState = AmtSystem.AmtPowerStates.PwrUnknown;
            
                // Get the list of the computers were the check mark is set
                {
                    uint i = 0;
                    foreach (TreeNode oCurNode in rootNode.Nodes)
                    {
                        AmtSystem csSelectedConnectedSystem = (AmtSystem) oCurNode.Tag;
                        if ((true == oCurNode.Checked) &&
                            (null != csSelectedConnectedSystem) &&
                            (AmtSystemObjState.connected == csSelectedConnectedSystem.state))
                        {
                            ConnectedSystems[i] = (AmtSystem)oCurNode.Tag;
                            ++i;
                        }
                    }
                
                    // Can process the commands now
                    i = 0;
                    foreach (AmtSystem obj in ConnectedSystems)
                    {
                        // Any system failing these checks, including a slot left null, ends the
                        // whole handler before any command has been sent.
                        if (obj == null || obj.state == AmtSystemObjState.disconnected
                            || obj.state == AmtSystemObjState.connecting)
                        {
                            return;
                        }
                        if (false == ISDUUtils.GetNetworkStatus(obj))
                        {
                            return;
                        }
                        // The power state read here decides which command is sent for cycle and
                        // reset.
                        pwrState = obj.GetSystemPowerState();

                        // A radio counts only when it is both enabled and checked. btnGetState
                        // disables the radio that matches the selected system's present state, so
                        // that choice falls through to the not-permitted message.
                        if (true == Turnoffradio.Enabled && true == Turnoffradio.Checked)
                        {
                            MsgTitle[i] = Program.m_ResourceManager.GetString("Powerdownconfirmationtle");
                            ConfirmMsg[i] = Program.m_ResourceManager.GetString("Powerdowntconfirmationmsg2");
                            FailMsg[i] = Program.m_ResourceManager.GetString("Powerdownfailmsg");
                            PwrCommand[i] = (byte)SCRIPT_SENT_VALUES.TurnOffValue;
                            // Before turning off, a serial terminal open on this system is
                            // stopped; after a 100 ms pause the form reference is cleared.
                            if (null != obj.ControlForm)
                            {
                                ((TerminalForm)obj.ControlForm).StopSerial();
                                Thread.Sleep(100);
                                obj.ControlForm = null;
                            }
                        }
                        else if (true == Turnonradio.Enabled && true == Turnonradio.Checked)
                        {
                            MsgTitle[i] = Program.m_ResourceManager.GetString("Powerupconfirmationmsgtle");
                            ConfirmMsg[i] = Program.m_ResourceManager.GetString("Powerupconfirmationmsg2");
                            FailMsg[i] = Program.m_ResourceManager.GetString("Powerupfailmsg");
                            PwrCommand[i] = (byte)SCRIPT_SENT_VALUES.TurnOnValue;
                        }
                        else if (true == Cyclepowerradio.Enabled && true == Cyclepowerradio.Checked)
                        {
                            MsgTitle[i] = Program.m_ResourceManager.GetString("Powercycleconfirmationtle");
                            ConfirmMsg[i] = Program.m_ResourceManager.GetString("Powercycleconfirmation2");
                            FailMsg[i] = Program.m_ResourceManager.GetString("Powercyclefail");
                            PwrCommand[i] = (byte)SCRIPT_SENT_VALUES.CyclePowerValue;
                            // Cycling a system that is off sends turn-on instead.
                            if (pwrState == AmtSystem.AmtPowerStates.PowerOff)
                            {
                                PwrCommand[i] = (byte)SCRIPT_SENT_VALUES.TurnOnValue;
                            }
                        }
                        else if (true == Resetradio.Enabled && true == Resetradio.Checked)
                        {
                            MsgTitle[i] = Program.m_ResourceManager.GetString("Resetconfirmationmsgtle");
                            ConfirmMsg[i] = Program.m_ResourceManager.GetString("Resetconfirmationmsg2");
                            FailMsg[i] = Program.m_ResourceManager.GetString("Resetfailmsg");

                            // Reset on a system in deep sleep or off sends turn-on instead of
                            // reset.
                            if ((AmtSystem.AmtPowerStates.SleepingDeep == pwrState) ||
                                 (AmtSystem.AmtPowerStates.PowerOff == pwrState))
                            {
                                PwrCommand[i] = (byte)SCRIPT_SENT_VALUES.TurnOnValue;
                            }
                            else
                            {
                                PwrCommand[i] = (byte)SCRIPT_SENT_VALUES.ResetValue;
                            }
                        }
                        else
                        {
                            // With no usable radio, a message is shown and nothing is sent to any
                            // system.
                            MessageBox.Show(Program.m_ResourceManager.GetString("Opernotpremitmsg"),
                                            Program.m_ResourceManager.GetString("Opernotpermittle"));
                            return;
                        }
                        i++;
                    }
                }

                // Only the first system's title and message are shown, so one answer covers the
                // whole batch; answering No sends nothing.
                if (DialogResult.No == MessageBox.Show(this, ConfirmMsg[0], MsgTitle[0], MessageBoxButtons.YesNo,
                                  MessageBoxIcon.Warning))
                {
                    return;
                }
                // Can process the commands now
                {
                    uint i = 0;
                    AmtCallStatus ret = AmtCallStatus.BufferTooSmall;

                    foreach (AmtSystem obj in ConnectedSystems)
                    {
                        // Commands go out in array order, each with its PwrCommand entry, the
                        // fixed command context and zeros for the remaining arguments.
                        ret = obj.SendRemoteControl(PwrCommand[i], (uint)SCRIPT_SENT_VALUES.CommandContext, 0, 
                                                    0, 0, 0);
                        // Script-in-progress is accepted as well as success. Any other status
                        // shows the host name, the failure text and the status, and the loop
                        // continues with the next system.
                        if (ret != AmtCallStatus.Success && ret != AmtCallStatus.ScriptExecutionInProgress)
                        {
                            MessageBox.Show(obj.HostName + " : " + FailMsg[i] + " : " + ret.ToString());
                        }
                        i++;
                    }
                }
            }
            catch
            {
                ErrorDisconnection();
            }
        }
        
        private void btnReadNVRAM_Click(object sender, EventArgs e)
        {
            try
            {
                // NVRAM read runs only for a connected, reachable system; any exception goes to
                // ErrorDisconnection.
                AmtSystem obj = (AmtSystem)treeView1.SelectedNode.Tag;
                if (obj == null || obj.state != AmtSystemObjState.connected)
                {
                    return;
                }
                if (false == ISDUUtils.GetNetworkStatus(obj))
                {
                    return;
                }
                ISDUUtils.ReadFromNVRAM(obj);
            }
            catch 
            {
                ErrorDisconnection();
            }
        }

        private void btnEraseNVRAM_Click(object sender, EventArgs e)
        {
            try
            {
                AmtSystem obj = (AmtSystem)treeView1.SelectedNode.Tag;
                if (obj == null || obj.state != AmtSystemObjState.connected)
                {
                    return;
                }

                if (false == ISDUUtils.GetNetworkStatus(obj))
                {
                    return;
                }
                ISDUUtils.EraseNRAM(obj);
            }
            catch
            {
                ErrorDisconnection();
            }
        }

        private void btnWriteNVRAM_Click(object sender, EventArgs e)
        {
            try
            {
                AmtSystem obj = (AmtSystem)treeView1.SelectedNode.Tag;
                if (obj == null || obj.state != AmtSystemObjState.connected)
                {
                    return;
                }
                if (false == ISDUUtils.GetNetworkStatus(obj))
                {
                    return;
                }
                // The write button stays disabled while the write runs and is enabled again on
                // both the normal and the exception path.
                Writebutton.Enabled = false;
                ISDUUtils.WriteToNVRAM(obj);
                Writebutton.Enabled = true;
            }
            catch
            {
                Writebutton.Enabled = true;
                ErrorDisconnection();
            }
        }

        private void ApplyAllPolicy_Click(object sender, EventArgs e)
        {
            try
            {
                // Applies the policy to each checked, connected node in tree order. A failed
                // network check returns at once, so later nodes are skipped and the policy tab is
                // not refreshed.
                foreach (TreeNode node in rootNode.Nodes)
                {
                    if (node.Checked)
                    {
                        AmtSystem obj = (AmtSystem)node.Tag;
                        if (obj.state == AmtSystemObjState.connected)
                        {
                            if (false == ISDUUtils.GetNetworkStatus(obj))
                            {
                                return;
                            }
                            ApplyPolicy(obj, false);
                        }
                    }
                }
                RefreshNetworkpolicyTab();
            }
            catch
            {
                ErrorDisconnection();
            }
        }

        /// <summary>UTILITY tab controls</summary>

        private void PrintAssetsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each menu item passes its flags, asset list and policy list, with the matching
            // header constant and the tree root.
            ISDUUtils.PrintAssetsAndPolicy(true, false, ASSETS_SUMM_HEADER, rootNode);     
        }

        private void PrintPoliciesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ISDUUtils.PrintAssetsAndPolicy(false, true, POLICIES_SUMM_HEADER, rootNode);     
        }

        private void PrintAssetsPoliciesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ISDUUtils.PrintAssetsAndPolicy(true, true, ASSETS_AND_POLICIES_SUMM_HEADER, rootNode);     
        }
        #region Status Tab - treeview

        private void connectToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView1.SelectedNode;
            if (node == null)
                return;

            // The root node stands for all subnets and has no single system to connect.
            if (node == rootNode)   // All subnets
                return;

            AmtSystem obj = (AmtSystem)node.Tag;
            if (obj == null)
                return;

            // Only connect if the system is disconnected
            if (obj.state == AmtSystemObjState.disconnected)
            {
                // The first tab is selected before the connect button handler is called with null
                // sender and arguments.
                Tabcontrol.SelectedIndex = 0;
                btnConnect_Click(null, null);      // Connect
                Tabcontrol.Refresh();
            }
        }

        private void disconnectToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView1.SelectedNode;
            if (node == null)
                return;

            if (node == rootNode)   // All subnets
                return;

            AmtSystem obj = (AmtSystem)node.Tag;
            if (obj == null)
                return;

            // Only disconnect if the system is connected or in progress of connecting
            if ((obj.state == AmtSystemObjState.connecting) ||
                (obj.state == AmtSystemObjState.connected))
            {
                // The state-change handler is detached before Disconnect, so this form no longer
                // gets state events from this object.
                obj.OnStateChanged -= new AmtSystem.ObjectStateHandler(SystemStateChangedHandler);
                obj.Disconnect();
                node.Tag = obj;
                // The remote control options, the details, the connect button caption and the
                // discovery list are then updated to show the system as disconnected.
                RefreshRemoteControlTabOptions();
                RemoveDetails();
                Connectbutton.Text = Program.m_ResourceManager.GetString("Connectbutton");
                Connectbutton.Invalidate();
                vUpdateTreeDiscoverListView(obj);
            }
        }

        #endregion
            
        private void AllowLimitedServices_CheckedChanged(object sender, EventArgs e)
        {
            if (true == Allowservicesradio.Checked)
                Allowselectservicesbutton.Enabled = true;
            else
                Allowselectservicesbutton.Enabled = false;
        }

        private void AllowSelectedService_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null) return;
            AmtSystem obj = (AmtSystem)treeView1.SelectedNode.Tag;

            AMTServiceOptions servicesDialog;

            // This is the same dialog as the block button, but fed with the allow array and counts
            // and false as the last argument.
            servicesDialog = new AMTServiceOptions(this, obj, iAllowFilters, iAllowFilterCount, iAllowRange, false);
            try
            {
                servicesDialog.ShowDialog(this);
            }
            catch (Exception E)
            {
                MessageBox.Show(E.ToString(), Program.m_ResourceManager.GetString("Filtercreationfailmsg"));
            }
        }      
        
        /// <summary>
        /// Shows the communication error message, then acts on the selected tree node only. It
        /// disconnects that node's system and sets the error icon on the node and on each
        /// discovery-list item with the same host name. It then clears the details and resets the
        /// connect button caption. With no selection, or no system in the Tag, only the message is
        /// shown.
        /// </summary>
        public void ErrorDisconnection()
        {
            MessageBox.Show(Program.m_ResourceManager.GetString("ErrorcommunicatePC"));            
            TreeNode node = treeView1.SelectedNode;
            AmtSystem obj = (node == null) ? null : (AmtSystem)node.Tag;
            if (obj == null)
                return;
            obj.Disconnect();

            node.ImageIndex = node.SelectedImageIndex = (byte)Icons.Status_CommError;

            RemoveDetails();
            Connectbutton.Text = Program.m_ResourceManager.GetString("Connectbutton");

            for (int i = 0; i < discoveryListView.Items.Count; i++)
            {
                ListViewItem item = discoveryListView.Items[i];
                AmtSystem remoteSystem = (AmtSystem)item.Tag;
                if (obj.HostName == remoteSystem.HostName)
                {
                    // Matched list items get the third connection status text, the error icon and
                    // the disconnected object as their Tag.
                    item.SubItems[1].Text = Program.m_ResourceManager.GetString("Connectionstatus3");
                    item.Tag = obj;
                    item.ImageIndex = (byte)Icons.Status_CommError;
                }
            }
            node.Tag = obj;
            Tabcontrol.Refresh();
        }

       
    }
}
