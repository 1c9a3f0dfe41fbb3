/*
 * Drives the form's tree of managed systems, network discovery, and the network-policy tab for the
 * selected system. Non-root tree nodes carry an AmtSystem in Tag, and selecting one swaps the
 * right-hand panel and refreshes controls from that system's state. Discovery runs on a worker
 * thread, and its events are marshalled to the UI thread and added to a list view; bConnectionFlag
 * and disposing decide whether they are still accepted. The policy tab reads circuit-breaker
 * policies and filters into shared counters and arrays, which SetAllowServices also fills before
 * the apply handler replaces every remote policy and filter. The system list is restored at load
 * from a per-user registry value and can be exported to an XML file.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Collections;
using System.Configuration.Install;
using System.Windows.Forms;
using System.Resources;
using System.Net;


using IAMTRemoteStack;
using CustomGroupBox;
using IPAddressControlLib;
using GradientButton;


namespace AMT_Info_Browser
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		//uint is read into IPAddress class and return the IPAddress generated value from this class.
		private uint GetUintForIP(IPAddressControl CurrAddr)
		{
			byte[] addressBytes = CurrAddr.GetAddressBytes();
			Array.Reverse(addressBytes);
			IPAddress addr = new IPAddress(addressBytes);
			return BitConverter.ToUInt32(addr.GetAddressBytes(), 0);
		}

		private void AMTForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Settings are saved first, while the tree still holds every system.
			SaveSettings();
			
			// While discovery runs, calling the start/stop handler takes its stop branch, which
			// clears bConnectionFlag and ends the worker thread.
			if (discovery.IsRunning)
			{
				startDiscoveryButton_Click(sender, e);
			}

			// Set before the systems are disposed, so AmtDiscoveryEventSink drops any discovery
			// event that arrives from here on instead of invoking onto the closing form.
			disposing  = true;
			// Collects AmtSystem tags from the whole tree, not only the root's direct children.
			// Each one is unhooked from SystemStateChangedHandler first, then its terminal form is
			// released, its connection closed and the object disposed.
			ArrayList tags = ISDUUtils.GetNodeTagsofTypeRec(rootNode, typeof(AmtSystem));
			foreach(AmtSystem amtComputer in tags)
			{
				amtComputer.OnStateChanged -= new AmtSystem.ObjectStateHandler(this.SystemStateChangedHandler);
				IAMTControls.TerminalForm.DisposeRemotingForm(amtComputer);
				amtComputer.Disconnect();
				amtComputer.Dispose();
			}
			rootNode.Nodes.Clear();
		}
	

        //function is called when the tree view selection is changed and it refreshes any form elements associated with that system.
		//And other form elements are enabled based on current connection status.
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// The root node shows the discovery panel, and any other node shows the tab control
			// for the system in its Tag.
			if (treeView1.SelectedNode.Text == TREE_VIEW_ROOT_NODE_TEXT)
			{
                if (!splitContainer1.Panel2.Controls.Contains(NetWorkDiscoveryPanel))
                {
                    // Panel2 holds one view at a time. Add appends the new control after the old
                    // one, so RemoveAt(0) drops the old view. The Contains check stops a repeated
                    // root selection from removing the panel itself.
                    splitContainer1.Panel2.Controls.Add(NetWorkDiscoveryPanel);
                    splitContainer1.Panel2.Controls.RemoveAt(0);
                }
				
				this.Text=" Intel® System Defense Utility";
				return;
			}
			
			if (splitContainer1.Panel2.Controls.Contains(NetWorkDiscoveryPanel))
			{
				splitContainer1.Panel2.Controls.Add(Tabcontrol);
				splitContainer1.Panel2.Controls.RemoveAt(0);
			}

			// For a system node the discovery page is taken out of the tab set, and the first tab
			// is shown on every selection.
			Tabcontrol.Controls.Remove(this.Networkdiscoveryhead);
			Tabcontrol.SelectedIndex = 0;

			TreeNode treeNode=treeView1.SelectedNode;
			// Every non-root node carries an AmtSystem in Tag, as set by AddComputer.
			AmtSystem connectedSystem = (AmtSystem) treeNode.Tag;

			txtHostName.Text = connectedSystem.HostName;
			txtUserName.Text=connectedSystem.Username;
			txtPassword.Text = connectedSystem.Password;
			txtHostName.Enabled = false;
			if(connectedSystem.boDNSNameFound==true)
			{
                this.Text = " Intel® System Defense Utility - " + connectedSystem.PCName + "-" + connectedSystem.DnsIPaddress;
			}
			else 
			{
				this.Text = " Intel® System Defense Utility - " + connectedSystem.HostName;
			}

			// The connect button's text follows the state: connect, disconnect or abort. Details
			// of a previously shown system are cleared in all three states, and only a connected
			// system gets its assets, policy tab and controls filled again. Any other state leaves
			// the button as it was.
			if(connectedSystem.state == AmtSystemObjState.notConnected)
			{
				Connectbutton.Text=Program.m_ResourceManager.GetString("Connectbutton");
				Connectbutton.Enabled=true;                
                RemoveDetails();
			}
			else if (connectedSystem.state == AmtSystemObjState.connected)
			{
				Connectbutton.Text=Program.m_ResourceManager.GetString("Disconnectbutton");
				Connectbutton.Enabled=true;
				RemoveDetails();
				UpdateTabAssets(connectedSystem);
				RefreshNetworkpolicyTab();
				EnableControlsAfterConnect();
			}
			else if (connectedSystem.state == AmtSystemObjState.connectionPending)
			{
				Connectbutton.Text = Program.m_ResourceManager.GetString("Abortconnection");
				Connectbutton.Enabled=true;
				RemoveDetails();
			}

			Tabcontrol.Refresh(); 
		}


		//Open ACL control window
		private void btnViewUsrAcc_Click(object sender, System.EventArgs e)
		{
			TreeNode treeNode = treeView1.SelectedNode;
			AmtSystem currentSystem = (AmtSystem) treeNode.Tag;
            if (currentSystem == null){
			    return;
            }
			try
			{
				// The dialog is filled from GetUserAclEntries, and its aclArray is written back
				// with ResetUserAclEntries only when it closes with OK.
				if (currentSystem.state == AmtSystemObjState.connected)
				{
					AccessControlSetupForm aclForm = new AccessControlSetupForm(currentSystem.SecurityAdmin.GetUserAclEntries(), true);
					aclForm.UpdateUI(Thread.CurrentThread.CurrentUICulture);
					if (aclForm.ShowDialog(this) == DialogResult.OK)
					{
						currentSystem.SecurityAdmin.ResetUserAclEntries(aclForm.aclArray);
					}
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message + "\n\n" + exception.GetType() + "\n" + exception.StackTrace, Program.m_ResourceManager.GetString("Exception"));
			}
		}

        //On clicking HTTP link, opens the web link on web browser.
		private void linkHTTPInterface_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			TreeNode treeNode = treeView1.SelectedNode;
			AmtSystem connectedSystem = (AmtSystem) treeNode.Tag;

			// WebURL is opened through the shell's default handler only for a connected system,
			// and a start failure is shown rather than thrown.
			if (connectedSystem == null || connectedSystem.state != AmtSystemObjState.connected)
				return;

			try
			{
				Process.Start(connectedSystem.WebURL) ;
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message + "\n\n" + exception.GetType() + "\n" + exception.StackTrace,Program.m_ResourceManager.GetString("Exception"));
			}
		}

		//Refresh Network policy and ...to enable and disable other controls.
		private void RefreshNetworkpolicyTab()
		{	
			try
			{
                // The tab is rebuilt from the remote system on each call. Every checkbox, radio
                // and counter is cleared, the policy named strPolicyName is looked up, and the
                // filters are read back into iDropFilters, iAllowFilters and ObjDropRange.
                TreeNode selectedNode = treeView1.SelectedNode;
                bool policyFound = false;
                AmtSystem connectedSelectedSystem = (AmtSystem)selectedNode.Tag;
                if (connectedSelectedSystem == null){
                    return;
                }
                // If the network status check fails, the tab is left untouched, including the old
                // counters.
                if (!ISDUUtils.GetNetworkStatus(connectedSelectedSystem)){
                    return;
                }

                Nopingcheck.Checked = false;
                Antispoofingcheck.Checked = false;
                Nointernetradio.Checked = false;
                Blockservicesradio.Checked = false;
                Norestrictionradio.Checked = false;
                Allowservicesradio.Checked = false;
                // The counters are zeroed so entries from a previously selected system or an
                // earlier refresh are overwritten rather than appended to.
                iDropFilterCount = 0;
                iAllowFilterCount = 0;
                iDropRange = 0;
                iAllowRange = 0;


                CircuitBreakerPolicyInfoType[] policies = connectedSelectedSystem.CircuitBreaker.GetCircuitBreakerPolicies();
                foreach (CircuitBreakerPolicyInfoType policy in policies)
                {
                    // Only the first policy with this name is read. A default transmit filter that
                    // drops traffic sets the allow-services and no-internet radios; otherwise
                    // block-services and no-restriction are set. The filter scan below may still
                    // change these.
                    if (policy.Policy.PolicyName == strPolicyName)
                    {
                        if (policy.Policy.AntiSpoofingFilter.ActionCount)
                        {
                            Antispoofingcheck.Checked = true;
                        }
                        policyFound = true;
                        if (policy.Policy.DefaultTXFilter.ActionDrop)
                        {
                            Allowservicesradio.Checked = true;
                            Nointernetradio.Checked = true;
                        }
                        else
                        {
                            Blockservicesradio.Checked = true;
                            Norestrictionradio.Checked = true;
                        }

                        break;
                    }
                }

                if (policyFound)
                {
                    // The no-ping box is checked when any filter is named strPingFilterName.
                    CircuitBreakerFilterInfoType[] filters = connectedSelectedSystem.CircuitBreaker.GetCircuitBreakerFilters();
                    Nopingcheck.Checked = false;
                    foreach (CircuitBreakerFilterInfoType filter in filters)
                    {
                        if (filter.Filter.FilterName == strPingFilterName)
                        {
                            Nopingcheck.Checked = true;
                            break;
                        }
                    }
                }
                else
                {
                    // Without the named policy, the tab shows no restriction and the filter lists
                    // stay empty.
                    Antispoofingcheck.Checked = false;
                    Nopingcheck.Checked = false;
                    Norestrictionradio.Checked = true;
                    return;
                }


                // When default transmit is not dropped, the filters of interest are drop entries,
                // read into iDropFilters and ObjDropRange.
                if (!Nointernetradio.Checked)
                {

                    CircuitBreakerFilterInfoType[] filters = connectedSelectedSystem.CircuitBreaker.GetCircuitBreakerFilters();

                    foreach (CircuitBreakerFilterInfoType filter in filters)
                    {
                        // The inner loop searches for the number held in the filter's name. A
                        // "DrTcp" name, or a name not starting with "FltDrp", ends the loop at
                        // once. An "FltDrp" name runs until FilterNum's text equals the name from
                        // index 9 on, e.g. a tail of "80" matches at FilterNum 80. Tails such as
                        // "080", or anything outside 0 to 65535, record nothing.
                        for (int FilterNum = 0; FilterNum <= 65535; FilterNum++)
                        {
                            if (filter.Filter.FilterName.StartsWith("DrTcp")==true)  //For port ranges
                            {
                                // A range name carries "min-max" after its five-character prefix:
                                // "DrTcp100-200" gives min 100 and max 200. A tail without a dash,
                                // or with non-numbers, throws inside the try and is skipped
                                // without being counted.
                                string str = filter.Filter.FilterName.Substring(5);
                                string[] arr = str.Split('-');
                                try
                                {
                                    ObjDropRange[iDropRange].min = Convert.ToInt32(arr[0]);
                                    ObjDropRange[iDropRange].max = Convert.ToInt32(arr[1]);
                                    iDropRange++;
                                }
                                catch { ;}
                                break;
                            }
                            else if (!filter.Filter.FilterName.StartsWith("FltDrp"))//for single ports
                                break;
                            else if ((filter.Filter.FilterName.Length > 9) && (filter.Filter.FilterName.Substring(9).CompareTo(FilterNum.ToString()) == 0))		// found one
                            {
                                bool boFound = false;
                                // A port already listed is not added again, and the loop then runs
                                // on to 65535 without another match.
                                for (int i = 0; i < iDropFilterCount; i++)
                                    if (iDropFilters[i] == FilterNum)
                                    {
                                        boFound = true;
                                        break;
                                    }
                                if (!boFound)
                                {
                                    iDropFilters[iDropFilterCount] = FilterNum;
                                    iDropFilterCount++;
                                    break;
                                }
                            }
                        }
                    }     

                        // Any single drop port selects block services; otherwise no restriction is
                        // selected. Drop ranges alone do not affect this choice.
                        if (iDropFilterCount > 0)
                            Blockservicesradio.Checked = true;
                        else
                            Norestrictionradio.Checked = true;
                }
                else
                {
                    // When default transmit is dropped, allowed entries are read instead: single
                    // ports go into iAllowFilters and ranges into ObjDropRange at iAllowRange.
                    CircuitBreakerFilterInfoType[] filters = connectedSelectedSystem.CircuitBreaker.GetCircuitBreakerFilters();

                    foreach (CircuitBreakerFilterInfoType filter in filters)
                    {
                        for (int FilterNum = 0; FilterNum <= 65535; FilterNum++)
                        {
                            // The name search works as in the drop branch, with the "AlRan" and
                            // "FltAlw" prefixes.
                            if (filter.Filter.FilterName.StartsWith("AlRan") == true)  //For port ranges
                            {
                                string str = filter.Filter.FilterName.Substring(5);
                                string[] arr = str.Split('-');
                                try
                                {
                                    // Ranges starting at 137 to 139 and the DHCP range 67-68, which the
                                    // policy writes itself, are left out of the allow list shown to the
                                    // user. Allow ranges are stored in ObjDropRange, indexed by
                                    // iAllowRange, the same array the drop path fills.
                                    if (((Convert.ToInt32(arr[0]) < 137) || (Convert.ToInt32(arr[0]) > 139)) && (str != "67-68")) //Ignore for 137-139 and 67-68
                                    {
                                        ObjDropRange[iAllowRange].min = Convert.ToInt32(arr[0]);
                                        ObjDropRange[iAllowRange].max = Convert.ToInt32(arr[1]);
                                        iAllowRange++;
                                    }
                                }
                                catch { ;}
                                break;
                            }
                            else if (!filter.Filter.FilterName.StartsWith("FltAlw"))//for single ports
                                break;
                            else if ((filter.Filter.FilterName.Length > 9) && (filter.Filter.FilterName.Substring(9).CompareTo(FilterNum.ToString()) == 0))		// found one
                            {

                                // Ports 53 and 445 are not listed among the allowed ports, and any
                                // other port is added once.
                                switch (FilterNum)
                                {
                                    case 53:
                                    case 445:
                                        break;

                                    default:
                                        bool boFound = false;
                                        for (int i = 0; i < iAllowFilterCount; i++)
                                        {
                                            if (iAllowFilters[i] == FilterNum)
                                            {
                                                boFound = true;
                                                break;
                                            }
                                        }
                                        if (!boFound)
                                        {
                                            iAllowFilters[iAllowFilterCount] = FilterNum;
                                            iAllowFilterCount++;
                                            break;
                                        }
                                        break;
                                }
                            }
                        }
                    }

                    // Any single allowed port selects allow services. In this branch the
                    // no-internet radio is already checked, so with no allowed ports the radios
                    // keep the state set from the policy.
                    if (iAllowFilterCount > 0)
                        Allowservicesradio.Checked = true;
                    else if (!Nointernetradio.Checked)
                        Norestrictionradio.Checked = true;
                }
			}
			catch
			{
				// Any failure while reading policies or filters is handled as a lost connection
				// through ErrorDisconnection.
				ErrorDisconnection();
			}
        }
		
        //sets port filters
		public void SetAllowServices(AMTServiceOptions serviceOptions)
		{
			// strDropPorts is read as the allow list: comma-separated single ports and ranges,
			// e.g. "80,200-100". Only the allow counters are reset; the drop counters keep their
			// values.
			if (serviceOptions.strDropPorts != null)
			{
				string[] entries = serviceOptions.strDropPorts.Split(',');
				iAllowFilterCount = 0;
				iAllowRange = 0;
				foreach (string entry in entries)
				{
					// For "80", Split gives one element, so strPortString[1] throws
					// IndexOutOfRangeException and the catch records 80 as a single port. For
					// "200-100", both parts parse and the range is stored in order as min 100, max
					// 200; "100-100" gets equal bounds. An empty entry, such as one left by a
					// trailing comma, is skipped.
					string[] strPortString = entry.Split('-');
					if ((strPortString[0] != null) && (strPortString[0].Length > 0))
					{
						// This conversion is outside the try, so a non-numeric first part throws
						// out of the method before the policy is applied.
						int PortNum = Convert.ToInt32(strPortString[0]);
						try
						{
							if (strPortString[1] != null)
							{
								int EndPortNum = Convert.ToInt32(strPortString[1]);
								if (PortNum < EndPortNum)
								{
									ObjDropRange[iAllowRange].min = PortNum;
									ObjDropRange[iAllowRange].max = EndPortNum;
								}
								else
								{
									ObjDropRange[iAllowRange].min = EndPortNum;
									ObjDropRange[iAllowRange].max = PortNum;
								}
								iAllowRange++;
							}
						}
						catch
						{
							if (strPortString[0].Length != 0)
							{
							    iAllowFilters[iAllowFilterCount] = Convert.ToInt32(strPortString[0]);
							    iAllowFilterCount++;
							}
						}
					}
				}
			}
			else
			{
				// When there is no list, both allow counters are cleared and the policy is still
				// applied again.
				iAllowRange = 0;
				iAllowFilterCount = 0;
			}
            // Sends the new lists to the selected system through the apply handler, which then
            // refreshes the tab from what the system reports.
            applyPolicyButton_Click(null, null); 
		}


        //refresh button event
		private void btnNwPolicyRefreshButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				RefreshNetworkpolicyTab();
			}
			catch
			{
				ErrorDisconnection();
			}
		}


        //apply button event
		private void applyPolicyButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				TreeNode treeNode = treeView1.SelectedNode;
				AmtSystem  connectedSystem = (AmtSystem) treeNode.Tag;
				// A system whose network status check fails is left unchanged. Anything thrown
				// while the policy is rebuilt goes to ErrorDisconnection.
				if (connectedSystem != null && !ISDUUtils.GetNetworkStatus(connectedSystem))
				{
					return;
				}
			
				ApplyPolicy(connectedSystem, true);
				treeView1.SelectedNode.Tag = connectedSystem;
			}
			catch
			{
				ErrorDisconnection();
			}
		}
        //deletes policy filters
		private void ApplyPolicy(AmtSystem computer, bool boRefreshFlag)
		{
            // The system is cleared before the new policy is created. Every policy is removed,
            // with policies disabled first when one is active, then every filter is removed. Only
            // the policy from GetPolicy then remains, and none remains if GetPolicy returns null.
            CircuitBreakerPolicyInfoType[] policies = computer.CircuitBreaker.GetCircuitBreakerPolicies();
            foreach (CircuitBreakerPolicyInfoType policy in policies)
            {

                if (computer.CircuitBreaker.IsPolicyActive(policy.PolicyCreationHandle, 0u))
                {
                    computer.CircuitBreaker.CircuitBreakerDisablePolicy();
                    computer.CircuitBreaker.CircuitBreakerRemovePolicy(policy.PolicyCreationHandle);
                }
                else
                {
                    computer.CircuitBreaker.CircuitBreakerRemovePolicy(policy.PolicyCreationHandle);
                }
            }

            CircuitBreakerFilterInfoType[] filters = computer.CircuitBreaker.GetCircuitBreakerFilters();
            foreach (CircuitBreakerFilterInfoType filter in filters)
            {
                computer.CircuitBreaker.CircuitBreakerRemoveFilter(filter.FilterCreationHandle);
            }

            CircuitBreakerPolicyType newPolicy = GetPolicy(computer);
            if (newPolicy != null) 
            {
                uint policyHandle = computer.CircuitBreaker.CircuitBreakerCreatePolicy(newPolicy);
                // uint.MaxValue is treated as a failed creation: the user is asked to remove and
                // retry, and nothing is enabled or refreshed. A created policy is enabled, and
                // when boRefreshFlag is set the tab is read back from the system.
                if (policyHandle != uint.MaxValue)
                {
                   computer.CircuitBreaker.CircuitBreakerEnablePolicy(policyHandle, 0u);
                    if (boRefreshFlag)
                    {
                        RefreshNetworkpolicyTab();
                    }
                }
                else
                {
                    MessageBox.Show(Program.m_ResourceManager.GetString("SDremoveandtryagainmsg"));
                }
            }
        }


    //adding of computer manually using host/IP address
    //after clicking of this event the computer will be added in the system
		private void manualAddButton_Click(object sender, System.EventArgs e)
		{
			TreeNode treeNode = treeView1.SelectedNode;
			AmtSystem computer  = (AmtSystem) treeNode.Tag;
	
			AddSystemForm addSysForm= new AddSystemForm();
			if (addSysForm.ShowDialog(this) == DialogResult.OK)
			{
				// A new entry always uses port 16992 and the dialog's credentials, and it replaces
				// the Tag read above. AddComputer drops it when a node with the same HostName
				// already exists.
				computer = new AmtSystem(addSysForm.Hostname, 16992, addSysForm.Username, addSysForm.Password,
					addSysForm.RememberPassword, false);			
				AddComputer(computer);
				if (rootNode!=null)
					rootNode.Expand();
			}
		}

		private void AMTForm_Load(object sender, System.EventArgs e)
		{
			// Discovery events are hooked once at load and arrive through AmtDiscoveryEventSink.
			discovery.OnDiscoveryEvent += new AmtDiscovery.AmtDiscoveryEventHandler(this.AmtDiscoveryEventSink);

			// The saved list is a binary-serialized ArrayList of AmtSerialSystemSettings under
			// this registry value, encrypted for the current user.
			byte[] value = (byte[]) Application.UserAppDataRegistry.GetValue("SystemDefenceSystems");
			// A registry value named after the application version marks the first start of that
			// version. When the value is absent it is written and ISDUUtils.SendHTTPRequest is
			// called, so this happens once per version for each user.
			string strValue=ISDUUtils.AppVersion.ToString();
			object obj=Application.UserAppDataRegistry.GetValue(strValue);
			if (obj==null)
			{
				Application.UserAppDataRegistry.SetValue(strValue,"1");
                ISDUUtils.SendHTTPRequest();
			}

			if (value != null)
			{

				ArrayList computers = null;
				try
				{
					// A list saved unencrypted by an earlier version is read as it is.
					try { value = System.Security.Cryptography.ProtectedData.Unprotect(value, null, System.Security.Cryptography.DataProtectionScope.CurrentUser); }
					catch (System.Security.Cryptography.CryptographicException) { }
					// Any failure to deserialize, or a result that is not an ArrayList, leaves
					// computers null.
					computers = (ArrayList) Utils.UnserializeBinary(value);
				}
				catch (Exception)
				{
				}

				if (computers == null)
				{
					// An unreadable list is deleted, so the next start finds no value and shows no
					// error, and the tree starts empty.
					Application.UserAppDataRegistry.DeleteValue("SystemDefenceSystems",false);
					MessageBox.Show(Properties.Resources.MainForm_Reg_ErrStr, Properties.Resources.MainForm_RegSetting,
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					foreach (object o in computers)
					{
						// Only AmtSerialSystemSettings entries are restored, and those marked
						// Switchbox are skipped. AddComputer also drops duplicates by HostName.
						if (o.GetType() == typeof(AmtSerialSystemSettings))
						{
							AmtSerialSystemSettings system  = (AmtSerialSystemSettings) o;
							if (!(system.Switchbox))
							{
								this.AddComputer(system.GetSystem()); 
							}
						}						
					}
				}
			}
			rootNode.Expand();
		}

		private void AmtDiscoveryEventSink(AmtDiscovery amtDiscovery, IPEndPoint ep, AmtDiscovery.AmtDiscoveryEvent e, AmtDiscovery.AmtDiscoveredComputer computer)
		{
			// Once FormClosing has set disposing, events are dropped rather than invoked on a form
			// being torn down.
			if (disposing)
				return;

			// Control.Invoke runs the handler on the form's UI thread and blocks the discovery
			// thread until it returns, so list and progress-bar updates happen in event order.
			this.Invoke(new AmtDiscovery.AmtDiscoveryEventHandler(this.AmtDiscoveryEventSinkEx), new Object[] {amtDiscovery, ep, e, computer});
		}

		private void AmtDiscoveryEventSinkEx(AmtDiscovery amtDiscovery, IPEndPoint ep, AmtDiscovery.AmtDiscoveryEvent e, AmtDiscovery.AmtDiscoveredComputer computer)
		{
			// Events are ignored while the flag is false, which holds from the stop branch of
			// startDiscoveryButton_Click until the next start.
			if (!bConnectionFlag)
				return;

			if (e == AmtDiscovery.AmtDiscoveryEvent.scanCompleted)
			{

				Startscanbutton.Text = AMT_Info_Browser.Properties.Resources.MainForm_DiscoveryBtn_Start;
				Startscanbutton.Refresh();
				discoveryProgressBar.Visible = false;
			}
			else if (e == AmtDiscovery.AmtDiscoveryEvent.scanStarted) 
			{
				discoveryProgressBar.Visible = true;
			}                          
			else if (e == AmtDiscovery.AmtDiscoveryEvent.systemFound) 
			{
				ListViewItem item;
				// A new row uses image 17 and the third status text; a matching tree entry below
				// replaces both with its own state.
				int itemImageLocation = 17;
                AmtSystem discoveredSystem=null;
                // With a known IP, the new system's HostName is the IP text and the row reads
                // "host - ip-info". Without an IP, HostName is the discovered host name.
                if (computer.IpAddress!=null)
                {

                    discoveredSystem=new AmtSystem(computer.IpAddress.ToString(),0,"","",false,false);
                    discoveredSystem.boDNSNameFound=true;
                    discoveredSystem.DnsIPaddress=computer.IpAddress;
                    discoveredSystem.PCName=computer.Hostname;

                    item= new ListViewItem(new string[] {(computer.Hostname + " - " + discoveredSystem.DnsIPaddress +"-" +computer.Info), Program.m_ResourceManager.GetString("Connectionstatus3")},itemImageLocation);
                }
                else
                {

                    discoveredSystem=new AmtSystem(computer.Hostname,0,"","",false,false);
                    discoveredSystem.boDNSNameFound=false;
                    discoveredSystem.PCName=null;
                    item= new ListViewItem(new string[] {(computer.Hostname + "-" +computer.Info), Program.m_ResourceManager.GetString("Connectionstatus3")},itemImageLocation);               
               
                }
                
                item.Tag = discoveredSystem;

				// Each found system moves the progress bar by one, as does each completed
				// iteration. The bar's maximum was set from CalcNoOfMachines.
				discoveryProgressBar.Increment(1);

				// A tree node with the same HostName makes the row share that node's AmtSystem and
				// show its connection state: image 15 when connected, 17 otherwise.
				foreach(TreeNode t in rootNode.Nodes)
				{
					AmtSystem amtComputer=(AmtSystem)t.Tag;
					if (amtComputer.HostName == discoveredSystem.HostName)
					{
						item.Tag = t.Tag;
						if (amtComputer.state == AmtSystemObjState.connected)
						{
							item.SubItems[1].Text=Program.m_ResourceManager.GetString("Connectionstatus1");
							item.ImageIndex = 15;
						}
						else if (amtComputer.state == AmtSystemObjState.connectionPending)
						{
							item.SubItems[1].Text=Program.m_ResourceManager.GetString("Connectionstatus2");
							item.ImageIndex = 17;
						}
						else if (amtComputer.state == AmtSystemObjState.notConnected)
						{
							item.SubItems[1].Text=Program.m_ResourceManager.GetString("Connectionstatus3");
							item.ImageIndex = 17;
						}
					}
				}

				// The lock pairs with the Clear in startDiscoveryButton_Click. A row whose first
				// column text is already listed is dropped, so a system reported twice appears
				// once.
				lock(discoveryListView)
				{
					for(int s = 0;s < discoveryListView.Items.Count ;s++)
					{

						if  (item.SubItems[0].Text == discoveryListView.Items[s].SubItems[0].Text)
						{
							return;
						}

					}
					discoveryListView.Items.Add(item);
				}
			}
			else if (e == AmtDiscovery.AmtDiscoveryEvent.scanIterationCompleted) 
			{
				discoveryProgressBar.Increment(1);
			}
		}

		private void StartDiscoveryThread() 
		{
            SetText(Program.m_ResourceManager.GetString("Stopscanbtton"));
			// Runs on the worker thread. The button text is set through SetText, which marshals to
			// the UI thread, before discovery starts on port 16992.
			discovery.Start(16992);
		}

		private delegate void SetTextCallback(string text);
		/// <summary>
		/// Call back function to set the text.
		/// </summary>
		/// <param name="text"> Text which is to be set </param>
		private void SetText(string text) 
		{
			// From a non-UI thread the call re-enters itself through Invoke. The UI branch sets
			// the stop-scan resource string, the same one StartDiscoveryThread passes, and
			// re-enables the button that was disabled when the scan started.
			if (Startscanbutton.InvokeRequired) 
			{
				SetTextCallback d = new SetTextCallback(this.SetText);
				this.Invoke(d, new object[] { text });
			} 
			else 
			{
                Startscanbutton.Text = Program.m_ResourceManager.GetString("Stopscanbtton");
				Startscanbutton.Enabled = true;
				Startscanbutton.Update();
			}
		}

        //It discovers all the Intel AMT machines in the network.
		private void startDiscoveryButton_Click(object sender, EventArgs e)
		{
			if (!discovery.IsRunning)
			{
			    try 
				{
					// A count of -1 means no usable adapter; any other count becomes the progress
					// bar's maximum. An exception here cancels the start with the
					// network-configuration message.
					int msCount = discovery.CalcNoOfMachines();
                    if (msCount == -1)
                    {
                        MessageBox.Show(Program.m_ResourceManager.GetString("Noadaptererrormsg"), Program.m_ResourceManager.GetString("Noadaptererrormsgtle"));
                        return;
                    }
                    
                    discoveryProgressBar.Maximum = msCount;
				} 
				catch (Exception exception) 
				{
                    MessageBox.Show(Program.m_ResourceManager.GetString("Chknwconfigmsg") + exception.ToString(), Program.m_ResourceManager.GetString("Chknwconfigmsgtle"));
					return;
				}
                discoveryProgressBar.Value = 0;
                lock (discoveryListView)
                {
                    discoveryListView.Items.Clear();
                }
                // The flag is set before the thread starts so the first events are accepted. The
                // button stays disabled until the worker's SetText call enables it.
                bConnectionFlag = true;
                DiscoveryThread = new Thread(new ThreadStart(this.StartDiscoveryThread));
				DiscoveryThread.Start();
				Startscanbutton.Enabled = false;
			}
			else
			{
				// Stopping clears the flag first, so events already queued by the discovery thread
				// are ignored, and then stops discovery and aborts the worker. The list keeps what
				// was found.
				bConnectionFlag = false;
				discovery.Stop();
				DiscoveryThread.Abort();
				DiscoveryThread = null;
				discoveryProgressBar.Visible = false;
				discoveryProgressBar.Update();

                Startscanbutton.Text = Program.m_ResourceManager.GetString("Startscanbutton");
				Startscanbutton.Update();
			}
		}

        //Event if its item in view is selected.
		private void discoveryListView_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Both buttons need a selected row with a system in its Tag; with several rows
            // selected, only the first is checked.
            Disconnectitemsbutton.Enabled = ((discoveryListView.SelectedItems.Count >= 1) && (discoveryListView.SelectedItems[0].Tag != null));
            Connectitemsbutton.Enabled = ((discoveryListView.SelectedItems.Count >= 1) && (discoveryListView.SelectedItems[0].Tag != null));	

		}

		/// <summary>
		/// Add the given Computer to the TreeView
		/// </summary>
		/// <param name="computer"> type object which will be set as the tag on the node in the Tree.</param>

		private void AddComputer(AmtSystem computer)
		{
			// Icon 15 marks a connected system without warnings and 17 every other case, so the
			// starting value 16 is always replaced.
			int itemImageLocation = 16;
			if (computer == null)
				return;

			if (computer.state == AmtSystemObjState.connected) 
			{
				itemImageLocation = 15;
				if (computer.Warnings != 0)
					itemImageLocation = 17;
			}
			else 
			{
				itemImageLocation = 17;
			}

			TreeNode newnode = null;

			// The node text is "HostName / Username", or "PCName-IP / Username" for a system found
			// with a DNS name.
			if (!computer.boDNSNameFound)
			{
				newnode = new TreeNode(computer.HostName + " / " +  computer.Username, itemImageLocation, itemImageLocation);
			}
			else
			{
				newnode = new TreeNode(computer.PCName + "-" + computer.DnsIPaddress + " / " + computer.Username, itemImageLocation, itemImageLocation);
			}
			computer.OnStateChanged += new AmtSystem.ObjectStateHandler(this.SystemStateChangedHandler);
			newnode.Tag = computer;
			treeView1.CheckBoxes = true;

			// A system whose HostName already names a child of the root is not added.
			foreach (TreeNode n in rootNode.Nodes)
			{
				AmtSystem amtComputer = (AmtSystem) n.Tag;
				if (amtComputer.HostName == computer.HostName) 
				{
					return;
				}
			}

			if (rootNode != null) 
			{
                // AddTreeNodeSorted places the node among the root's children; expanding the root
                // is left to the callers.
                ISDUUtils.AddTreeNodeSorted(rootNode, newnode);
			}
		}

        //Delete key event on TreeView
		private void treeView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			bool bFound=false;
			if (e.KeyCode == Keys.Delete)
			{
				// Delete removes the selected system after confirmation, and the root node can't
				// be removed.
				TreeNode treeNode = treeView1.SelectedNode;
				if (treeNode != null && treeNode != rootNode)
				{
					if (MessageBox.Show(this, Program.m_ResourceManager.GetString("Removeselectitemmsg"),  Program.m_ResourceManager.GetString("Removeselectitemmsgtle"),
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) 
					{
						ListViewItem item=null;
						AmtSystem amtComputer =(AmtSystem)treeNode.Tag;
						// Finds the discovery row with the same HostName so that it goes away
						// together with the tree node.
						for(int c=0;c<discoveryListView.Items.Count;c++)
						{
							item = discoveryListView.Items[c];
							AmtSystem computer = (AmtSystem)item.Tag;
							if (amtComputer.HostName==computer.HostName )
							{
								bFound=true;
								break;
							}
						}
						// After the loop, item is the last row examined. bFound confirms that it
						// is the matching host before it is removed.
						if(item!=null)
						{
							if(bFound==true)
							{
								discoveryListView.Items.Remove(item);
							}
						}
						
						// Unhooked before Disconnect, so no later state change from this system
						// reaches SystemStateChangedHandler.
						amtComputer.OnStateChanged -= new AmtSystem.ObjectStateHandler(this.SystemStateChangedHandler);
						amtComputer.Disconnect();
						RemoveDetails();
						rootNode.Nodes.Remove(treeNode);
						// When the removal leaves nothing selected, the root is selected.
						treeView1.SelectedNode = treeView1.SelectedNode ?? rootNode;
					}
				}
			}
		}

        //Event for Tabcontrol change/fetch details from SD-ME
        private void tabAMTControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            TreeNode selectedNode = treeView1.SelectedNode;
            AmtSystem connectedSelectedSystem = null;

            // The root node's Tag is not read, so connectedSelectedSystem stays null for the root.
            if (selectedNode != rootNode)
            {
                connectedSelectedSystem = (AmtSystem)selectedNode.Tag;
            }

            try
            {
                // Tab index 2 holds the remote-control options, which are refreshed on every
                // visit. Drives are checked only for a connected system, and the power state is
                // read only when its network check also passes.
                if (Tabcontrol.SelectedIndex == 2)
                {
                    RefreshRemoteControlTabOptions();

                    if ((connectedSelectedSystem == null) || (connectedSelectedSystem.state == AmtSystemObjState.notConnected) || (connectedSelectedSystem.state == AmtSystemObjState.connectionPending))
                    {
                        return;
                    }
                    CheckForExternalDrives();
					
					if(!ISDUUtils.GetNetworkStatus(connectedSelectedSystem))
					{
						return;
					}
                    // The radios offer only the change away from the current state.
                    if (connectedSelectedSystem.GetSystemPowerState()!= AmtSystem.AmtPowerStates.Off)
                    {
                        Turnonradio.Enabled = false;
                        Turnoffradio.Enabled = true;
                    }
                    else
                    {
                        Turnonradio.Enabled = true;
                        Turnoffradio.Enabled = false;
                    }
                }

            }
            catch (Exception E)
            {
                // Failures here are shown to the user; unlike on the policy tab, they do not call
                // ErrorDisconnection.
                MessageBox.Show(Program.m_ResourceManager.GetString("Origerrormsg") + E.Message);
            }
        }

        
		private void AddIntelAMTToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The menu item behaves exactly like the manual add button.
			manualAddButton_Click(sender, e);
		}

        //Event on Save menu is clicked
        private void saveComputersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (rootNode == null)
            {
                return;
            }
            saveFileDialog.Title = "Save Intel AMT Computers";
            saveFileDialog.DefaultExt = "xml";
            saveFileDialog.FileName = "computers.xml";
            saveFileDialog.Filter = "XML Files (*.xml)|*.xml";
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // Save user settings
            System.Collections.ArrayList mylist = new System.Collections.ArrayList();
            // Only direct children of the root with an AmtSystem tag are saved, each wrapped as
            // AmtSerialSystemSettings.
            foreach (TreeNode n in rootNode.Nodes)
            {
                if (n.Tag.GetType() == typeof(AmtSystem))
                {
                    AmtSystem s = (AmtSystem)n.Tag;
                    mylist.Add(new AmtSerialSystemSettings(s));
                }
            }

            // FileMode.Create overwrites an existing file. The XML text is encoded with
            // Encoding.Default, the system code page, and written without ProtectedData, unlike
            // the registry list read at load.
            FileStream fs = new FileStream(saveFileDialog.FileName, FileMode.Create);
            byte[] bytes = System.Text.Encoding.Default.GetBytes(ISDUUtils.Serialize(mylist.ToArray(typeof(AmtSerialSystemSettings)),typeof(AmtSerialSystemSettings[])));
            fs.Write(bytes,0,bytes.Length);
            fs.Close();
        }
    }
}
