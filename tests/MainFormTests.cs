/*
 * Drives the main window through its handlers and menu items, one test per job, against a device
 * process that MainFormHarness starts. Each test checks the window's controls and also the
 * device's state, read back through the same library. Every test builds its harness in a using
 * block, so the window is closed, the device process ended and the registry values restored even
 * when an assertion fails. Dialogs are answered by assigning h.Answer, and h.Dialogs records each
 * modal dialog's message or title in order of appearance, which many assertions index or skip
 * into.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using IAMTRemoteStack;
using Xunit;

namespace AMT_Info_Browser.Tests
{
    /// <summary>
    /// The jobs of the main window, driven through its handlers as a user's clicks reach them,
    /// against the device stand-in; modal dialogs are answered by the harness.
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// A fresh GUID prefix keeps paths from different tests and runs apart, and the given name
        /// stays at the end so its extension is kept, e.g. "/tmp/3f2a…note.txt".
        /// </summary>
        static string Temp(string name) { return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + name); }

        /// <summary>File > Print > Policies (or another Print item) for the checked systems; the print dialog is cancelled, the text stays.</summary>
        static string PrintChecked(MainFormHarness h, string item = "PrintPoliciesToolStripMenuItem")
        {
            // The click builds the print text into ISDUUtils' private static field and then shows
            // the print dialog, which the harness's default answer cancels; reading the field
            // afterwards gives the text that would have been printed.
            h.Get<ToolStripMenuItem>(item).PerformClick();
            return (string)typeof(ISDUUtils).GetField("strAssetsAndPoliciesToPrint", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
        }

        [Fact]
        public void ClosingSavesTheSystemsAndTheNextStartBringsThemBack()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                // The harness has deleted the saved list, so a new window starts with just the
                // root node and shows the discovery panel.
                Assert.Equal(h.Form.rootNode, h.Tree.Nodes.Cast<TreeNode>().Single());
                Assert.True(h.Get<Panel>("NetWorkDiscoveryPanel").Visible);
                // remember: true makes the password part of what closing writes out.
                h.AddSystem(remember: true);
                // Closing writes the tree's systems into the SystemDefenceSystems registry value,
                // which the second window below reads back.
                h.Form.Close();
                // The saved list holds the remembered password, not in plain text.
                Assert.DoesNotContain(h.Device.Password, Encoding.UTF8.GetString((byte[])Application.UserAppDataRegistry.GetValue("SystemDefenceSystems")));
                // A second window, started on the same registry, must rebuild the single node with
                // host, port, user and the remembered password.
                using (MainForm next = new MainForm())
                {
                    next.Show();
                    AmtSystem back = (AmtSystem)next.rootNode.Nodes.Cast<TreeNode>().Single().Tag;
                    Assert.Equal(new object[] { h.Device.Host, h.Device.Port, h.Device.User, h.Device.Password }, new object[] { back.HostName, back.Port, back.Username, back.Password });
                    // Closed here so that this window also saves its list before the harness puts
                    // the set-aside registry values back.
                    next.Close();
                }
            }
        }

        [Fact]
        public void AddComputerDialogRefusesAnEmptyUserThenResolvesTheHostAndAddsIt()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                // Answer runs on every watcher tick while a dialog is open, so tries counts calls
                // on the add dialog: the first call submits an empty user name, the second
                // "admin", and later calls return None and leave the dialog alone.
                int tries = 0;
                h.Answer = f =>
                {
                    AddSystemForm add = f as AddSystemForm;
                    // Any other dialog, such as the message refusing the empty user name, gets OK.
                    if (add == null) return DialogResult.OK;
                    if (tries++ > 1) return DialogResult.None;
                    add.Hostname = "localhost";
                    add.Username = tries == 1 ? "" : "admin";
                    add.Password = "Admin!123";
                    add.RememberPassword = true;
                    // The click is posted with BeginInvoke, so it runs in the dialog's own message
                    // loop after Answer has returned, not inside the watcher's tick.
                    f.BeginInvoke((Action)((Button)f.Controls.Find("okButton", true)[0]).PerformClick);
                    return DialogResult.None;
                };
                // PerformClick returns only after the modal add dialog has closed, so the asserts
                // below see the finished result.
                h.Get<ToolStripMenuItem>("AddIntelAMTToolStripMenuItem").PerformClick();
                // Dialogs[0] is the add dialog's own title; the second entry must be the
                // empty-user-name message.
                Assert.Equal(new[] { h.Dialogs[0], MainFormHarness.Res("Enterusernamemsg") }, h.Dialogs.Take(2));
                AmtSystem added = (AmtSystem)h.Form.rootNode.Nodes.Cast<TreeNode>().Single().Tag;
                // The dialog was given "localhost" but the system holds an IP address, so the name
                // was resolved before the node was made.
                Assert.Contains(IPAddress.Parse(added.HostName), Dns.GetHostAddresses("localhost"));
                // No port was entered in the dialog, and the added system has 16992.
                Assert.Equal(new object[] { 16992, "admin" }, new object[] { added.Port, added.Username });
                // The remembered password is stored encrypted and offered again by the next dialog.
                byte[] stored = Assert.IsType<byte[]>(Application.UserAppDataRegistry.GetValue("AddSystemDefaultPass"));
                Assert.DoesNotContain("Admin!123", Encoding.UTF8.GetString(stored));
                using (AddSystemForm again = new AddSystemForm()) Assert.Equal("Admin!123", again.Password);
            }
        }

        [Fact]
        public void ConnectAndDisconnectByTheButtonAndTheTreeMenuAndAWrongPasswordStaysNotConnected()
        {
            // Port 16992 is asked for because the window's connect buttons use only that port, as
            // AddConnected's summary states.
            using (MainFormHarness h = new MainFormHarness(16992))
            {
                // With a wrong password the attempt ends in notConnected and the button returns to
                // its Connect text.
                h.AddSystem("wrong", "localhost");
                Assert.Equal(AmtSystemObjState.notConnected, h.Connect().state);
                Assert.Equal(MainFormHarness.Res("Connectbutton"), h.Text("Connectbutton"));

                // A second node to the same device with the right password, connected through the
                // same button.
                TreeNode node = h.AddSystem(remember: true);
                Assert.Equal(AmtSystemObjState.Connected, h.Connect().state);
                Assert.Equal(MainFormHarness.Res("Disconnectbutton"), h.Text("Connectbutton"));
                // The rebuilt system keeps "Remember password"; the discovery panel's box stays empty.
                Assert.True(((AmtSystem)node.Tag).RememberPassword);
                Assert.Equal(new[] { h.Device.Password, "" }, new[] { h.Text("txtPassword"), h.Text("passwordTextBox") });
                // The same button now disconnects; it takes effect within the call, so state and
                // the version label's reset text are checked at once.
                h.Call("btnConnect_Click");
                Assert.Equal(AmtSystemObjState.notConnected, ((AmtSystem)node.Tag).state);
                Assert.Equal(MainFormHarness.Res("Versionunknownlbl"), h.Text("Versionunknownlbl"));

                // The tree menu connects in the background, so WaitFor polls until the node is
                // connected and the version label shows 3.2.1.
                h.Call("connectToolStripMenuItem1_Click");
                h.WaitFor(() => ((AmtSystem)node.Tag).state == AmtSystemObjState.Connected && h.Text("Versionunknownlbl") == "3.2.1", "connected by the tree menu");
                h.Call("disconnectToolStripMenuItem1_Click");
                Assert.Equal(AmtSystemObjState.notConnected, ((AmtSystem)node.Tag).state);
                Assert.Equal(MainFormHarness.Res("Connectbutton"), h.Text("Connectbutton"));
                // None of these steps, the failed login included, may show a dialog.
                Assert.Empty(h.Dialogs);
            }
        }

        [Fact]
        public void RemoveComputerByTheTreeMenuAndByTheDeleteKey()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                TreeNode node = h.AddConnected();
                // Removing a connected node also disconnects its system.
                h.Call("removeComputerToolStripMenuItem_Click");
                Assert.Empty(h.Form.rootNode.Nodes);
                Assert.Equal(AmtSystemObjState.notConnected, ((AmtSystem)node.Tag).state);

                h.AddSystem();
                // The Delete key asks for confirmation; Yes lets the removal go through, and that
                // question must be the only dialog of the test.
                h.Answer = f => DialogResult.Yes;
                h.Call("treeView1_KeyDown", null, new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { MainFormHarness.Res("Removeselectitemmsg") }, h.Dialogs);
                Assert.Empty(h.Form.rootNode.Nodes);
            }
        }

        [Fact]
        public void ConnectionTabShowsTheDeviceAndTheAccountsDialogAndStaticAddressReachTheDevice()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                AmtSystem system = (AmtSystem)h.AddConnected().Tag;
                // Firmware and BIOS versions come from the device's config, and the link shows the
                // system's own web address.
                Assert.Equal(new[] { "3.2.1", "NW.2.29.0315", system.WebURL },
                    new[] { h.Text("Versionunknownlbl"), h.Text("BIOSversionunknownlabel"), h.Text("linkHTTPInterface") });
                // The account count is read from the device through the library, independent of
                // what the window shows.
                int accounts = system.SecurityAdmin.GetUserAclEntries().Length;
                Assert.Contains(accounts.ToString(), h.Text("Useraccunknownlabel"));

                // User Accounts lists the accounts and, by "View Permissions...", an account's realms, read-only.
                string listed = null, realms = null;
                // Works in stages across ticks: on the accounts dialog it records the listed names
                // (plus " and Add" if that button is visible), selects the first account and posts
                // a click on the permissions button; on the permissions dialog it flips the first
                // realm, records the checked realms (plus " and OK" if visible) and cancels; then
                // the accounts dialog is cancelled too.
                h.Answer = f =>
                {
                    if (f is UserPermissionsForm)
                    {
                        CheckedListBox list = (CheckedListBox)f.Controls.Find("realmsCheckedListBox", true)[0];
                        // The flip shows whether the list accepts changes: if it did, the recorded
                        // realms would no longer match the device's.
                        list.SetItemChecked(0, !list.GetItemChecked(0));
                        realms = string.Join(" ", list.CheckedItems.Cast<object>()) + (f.Controls.Find("okButton", true)[0].Visible ? " and OK" : "");
                        return DialogResult.Cancel;
                    }
                    // Once realms is set the accounts dialog is cancelled, and any other dialog is
                    // cancelled at once.
                    if (!(f is AccessControlSetupForm) || realms != null) return DialogResult.Cancel;
                    if (listed == null)
                    {
                        ListView view = (ListView)f.Controls.Find("accountsListView", true)[0];
                        listed = string.Join(" ", view.Items.Cast<ListViewItem>().Select(i => i.Text)) + (f.Controls.Find("addButton", true)[0].Visible ? " and Add" : "");
                        view.Items[0].Selected = true;
                        f.BeginInvoke((Action)((Button)f.Controls.Find("setPermissionsButton", true)[0]).PerformClick);
                    }
                    return DialogResult.None;
                };
                // Each account as "name realm realm …", joined by ";", read before and after to
                // show the dialogs wrote nothing back.
                Func<string> onDevice = () => string.Join(";", system.SecurityAdmin.GetUserAclEntries().Select(a => a.Username + " " + string.Join(" ", a.Realms)));
                string before = onDevice();
                h.Call("btnViewUsrAcc_Click");
                // The device holds one account, helpdesk, so the text before equals "helpdesk "
                // plus the realms seen, with neither " and OK" nor " and Add" appended.
                Assert.Equal("helpdesk " + realms, before);
                Assert.Equal("helpdesk", listed);
                Assert.Equal(before, onDevice());

                h.Answer = f => DialogResult.OK;
                // The second network radio selects static settings, which the text boxes below
                // fill in.
                h.Get<RadioButton>("Networkradio2").Checked = true;
                h.Get<Control>("txtIPAddr").Text = "10.1.2.3";
                h.Get<Control>("txtSubnetMask").Text = "255.255.255.0";
                h.Get<Control>("txtGateway").Text = "10.1.2.1";
                h.Get<Control>("txtPrimaryDNS").Text = "10.1.2.1";
                h.Get<Control>("txtSecondaryDNS").Text = "10.1.2.2";
                h.Call("btnApplyNWSettings_Click");
                // Skip(2) passes the accounts and permissions entries; the reconnect prompt,
                // answered OK, is the only later dialog, and the system then leaves the tree.
                Assert.Equal(new[] { MainFormHarness.Res("Reconnectsystempromt") }, h.Dialogs.Skip(2));
                Assert.Empty(h.Form.rootNode.Nodes);
                // A 3.2 device takes the wired interface call, which toggles the link policy (17 before).
                Assert.Equal(0, new AmtSystem(h.Device.Host, h.Device.Port, h.Device.User, h.Device.Password, false, false).Network.Wired.GetInterfaceSettings().LinkPolicy);
            }
        }

        [Fact]
        public void AssetTabListsTheDescribedHardwareAndNvramWriteReadEraseGoThroughTheFileDialogs()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                h.AddConnected();
                // These values come from the device's sample config: two processors of one model,
                // two memory modules and two disks, one of them 0 MB.
                Assert.Equal("NW-Q965M", h.Text("txtMBProduct"));
                Assert.Equal(new[] { "TS-2400 Dual Core", "TS-2400 Dual Core" }, h.Get<ListView>("lstviewCPUConfig").Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
                Assert.Equal(new[] { "2048 MB", "1024 MB" }, h.Get<ListView>("lstviewMemory").Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
                Assert.Equal(new[] { "152627 MB", "0 MB" }, h.Get<ListView>("DiskListView").Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));

                // Two unique files: the source whose text is written to NVRAM, and the copy that
                // the read saves back.
                string source = Temp("note.txt"), copy = Temp("copy.txt");
                File.WriteAllText(source, "kept in the device");
                try
                {
                    // FileAnswer types the path into the file dialog and posts its OK click;
                    // Answer is swapped between calls so each dialog gets its own path.
                    h.Answer = f => MainFormHarness.FileAnswer(f, source);
                    h.Call("btnWriteNVRAM_Click");
                    h.Answer = f => MainFormHarness.FileAnswer(f, copy);
                    h.Call("btnReadNVRAM_Click");
                    Assert.Equal("kept in the device", File.ReadAllText(copy));
                    h.Answer = f => DialogResult.OK;
                    h.Call("btnEraseNVRAM_Click");
                    h.Call("btnReadNVRAM_Click");
                    // After the two file dialogs the only entries are the erase's success message
                    // and the second read's no-data message.
                    Assert.Equal(new[] { MainFormHarness.Res("Erasesuccessmsg"), MainFormHarness.Res("NodataNVRAM") }, h.Dialogs.Skip(2));
                }
                finally { File.Delete(source); File.Delete(copy); }
            }
        }

        [Fact]
        public void EventLogRefreshClearFreezeAndExportThroughTheExcelStandIn()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                AmtSystem system = (AmtSystem)h.AddConnected().Tag;
                ListView log = h.Get<ListView>("lstviewEventLog");
                // The device's log holds six events, all listed once connected.
                Assert.Equal(6, log.Items.Count);
                string file = Temp("EventLog.xls");
                try
                {
                    // The export's completion message, matched by its title, gets OK; any other
                    // dialog, the save dialog, gets the file path.
                    h.Answer = f => f.Text == MainFormHarness.Res("Exportcompletedmsgtle") ? DialogResult.OK : MainFormHarness.FileAnswer(f, file);
                    h.Call("ExportData_Click");
                    string[] lines = File.ReadAllLines(file);
                    // The file has a section header, then the column titles joined by tabs, then
                    // one line per event, so event index 5 lands on line index 7 (header 0, titles
                    // 1, events 2 to 7).
                    Assert.Equal("[Log Events]", lines[0]);
                    Assert.Equal(string.Join("\t", log.Columns.Cast<ColumnHeader>().Select(c => c.Text)), lines[1]);
                    Assert.Equal(string.Join("\t", log.Items[5].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)), lines[7]);
                }
                finally { File.Delete(file); }

                // With the log stopped, clearing empties the list and a refresh does not fill it
                // again.
                h.Call("btnStop_Click");
                h.Call("btnClear_Click");
                Assert.Empty(log.Items);
                h.Call("btnRefresh_Click");
                Assert.Empty(log.Items);
                // Skip(1) passes the save dialog; the completion message is the only other one.
                Assert.Equal(new[] { MainFormHarness.Res("Exportcompletedmsg") }, h.Dialogs.Skip(1));
            }
        }

        [Fact]
        public void SystemDefenseAppliesTheServicesDialogsPortsAndRefreshShowsThePolicy()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                AmtSystem system = (AmtSystem)h.AddConnected().Tag;
                // A device without policies shows the no-restriction choice.
                Assert.True(h.Get<RadioButton>("Norestrictionradio").Checked);
                // Printing covers only checked nodes, so the node is checked before each print.
                h.Tree.SelectedNode.Checked = true;
                Assert.EndsWith("Policy Name: No Policies are active.\n\n", PrintChecked(h));
                h.Get<CheckBox>("Nopingcheck").Checked = true;
                h.Get<RadioButton>("Blockservicesradio").Checked = true;
                // In the service options dialog only HTTP and FTP stay checked, two port ranges
                // are entered, and the private Submit handler is called directly instead of
                // clicking a button.
                h.Answer = f =>
                {
                    if (!(f is AMTServiceOptions)) return DialogResult.Cancel;
                    foreach (CheckBox box in MainFormHarness.All(f).OfType<CheckBox>()) box.Checked = box.Name == "CheckHTTP" || box.Name == "CheckFTP";
                    f.Controls.Find("BlockPorts", true)[0].Text = "9000-9010,9100-9110";
                    f.GetType().GetMethod("Submit_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty });
                    return DialogResult.None;
                };
                h.Call("SelectDesiredAcess_Click");
                // Applying creates a single policy, CommonPolicy, with a NoPing filter and drop
                // filters named from FltDrp to 80, the HTTP port.
                Assert.Equal(new[] { "CommonPolicy" }, system.CircuitBreaker.GetCircuitBreakerPolicies().Select(p => p.Policy.PolicyName));
                string[] names = system.CircuitBreaker.GetCircuitBreakerFilters().Select(f => f.Filter.FilterName).ToArray();
                Assert.Contains("NoPing", names);
                Assert.Contains(names, n => n.StartsWith("FltDrp") && n.EndsWith("80"));

                // The controls are set back by hand, so only the refresh from the device can
                // restore them.
                h.Get<CheckBox>("Nopingcheck").Checked = false;
                h.Get<RadioButton>("Norestrictionradio").Checked = true;
                h.Call("btnNwPolicyRefreshButton_Click");
                Assert.True(h.Get<CheckBox>("Nopingcheck").Checked && h.Get<RadioButton>("Blockservicesradio").Checked);
                Assert.Contains("Policy Name: CommonPolicy\n", PrintChecked(h));
                string shown = null;
                // Reopening the dialog must show what was stored: the visible checked boxes' names
                // in sorted order, then the ports text.
                h.Answer = f =>
                {
                    if (f is AMTServiceOptions)
                        shown = string.Join(",", MainFormHarness.All(f).OfType<CheckBox>().Where(b => b.Checked && b.Visible).Select(b => b.Name).OrderBy(n => n)) + " " + f.Controls.Find("BlockPorts", true)[0].Text;
                    return DialogResult.Cancel;
                };
                h.Call("SelectDesiredAcess_Click");
                Assert.Equal("CheckFTP,CheckHTTP 9000-9010,9100-9110", shown);

                // Apply All acts on the checked node; afterwards the policy's default transmit
                // filter drops.
                h.Get<RadioButton>("Nointernetradio").Checked = true;
                h.Tree.SelectedNode.Checked = true;
                h.Call("ApplyAllPolicy_Click");
                Assert.True(system.CircuitBreaker.GetCircuitBreakerPolicies().Single().Policy.DefaultTXFilter.ActionDrop);
                Assert.True(h.Get<RadioButton>("Nointernetradio").Checked);
                // Only the service options dialog and the print dialog may have appeared.
                Assert.Empty(h.Dialogs.Where(d => d != MainFormHarness.Res("AMTServiceOptions2") && d != "Print"));
            }
        }

        [Fact]
        public void RemoteControlReadsThePowerStateTurnsOffAndPowersUpAllCheckedSystems()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                AmtSystem system = (AmtSystem)h.AddConnected().Tag;
                // Tab index 2 holds the power controls used below.
                h.Get<TabControl>("Tabcontrol").SelectedIndex = 2;
                h.Call("btnGetState_Click");
                Assert.Equal(AmtSystem.AmtPowerStates.system_On.ToString(), h.Text("Currentstatelabel"));

                h.Answer = f => DialogResult.Yes;
                h.Get<CheckBox>("Bootimagecheck").Checked = false;
                h.Get<RadioButton>("Turnoffradio").Checked = true;
                // Turning off asks for confirmation, answered Yes, and the label then shows the
                // new state read from the device.
                h.Call("btnRemoteControl_Click");
                Assert.Equal(MainFormHarness.Res("Powerdownconfirmation"), h.Dialogs.Single());
                Assert.NotEqual(AmtSystem.AmtPowerStates.system_On, system.GetSystemPowerState());
                Assert.Equal(system.GetSystemPowerState().ToString(), h.Text("Currentstatelabel"));
                // Coming back to the tab, a PC that is off offers only turning it on.
                h.Get<TabControl>("Tabcontrol").SelectedIndex = 0;
                h.Get<TabControl>("Tabcontrol").SelectedIndex = 2;
                Assert.True(h.Get<RadioButton>("Turnonradio").Enabled && !h.Get<RadioButton>("Turnoffradio").Enabled);

                h.Call("btnGetState_Click");
                h.Get<RadioButton>("Turnonradio").Checked = true;
                h.Tree.SelectedNode.Checked = true;
                // A second PC, powered off, on another address of this machine's loopback network.
                using (AmtDeviceProcess device = new AmtDeviceProcess(AmtDeviceProcess.SecondPath, address: "127.0.0.2"))
                {
                    // Added through the window's AddComputer handler and connected through the
                    // library, as AddConnected does for the first system.
                    AmtSystem second = new AmtSystem(device.Host, device.Port, device.User, device.Password, false, false);
                    h.Call("AddComputer", second);
                    second.Connect();
                    h.WaitFor(() => second.state == AmtSystemObjState.Connected, "second connected");
                    h.Form.rootNode.Nodes.Cast<TreeNode>().Single(n => n.Tag == second).Checked = true;
                    // Both checked systems are powered up together; the confirmation is the last
                    // dialog, and WaitFor polls until both report system_On.
                    h.Call("btnControlSelected_Click");
                    Assert.Equal(MainFormHarness.Res("Powerupconfirmationmsg2"), h.Dialogs.Last());
                    h.WaitFor(() => system.GetSystemPowerState() == AmtSystem.AmtPowerStates.system_On && second.GetSystemPowerState() == AmtSystem.AmtPowerStates.system_On, "both powered up");
                }
            }
        }

        [Fact]
        public void PrintAssetsListsTheCheckedSystemsAlsoOneWithoutProcessorOrDiskRecords()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                h.AddConnected().Checked = true;
                // A copy of the sample config without Processor and MediaDevice elements gives a
                // second device with no processor or disk records.
                XDocument bare = XDocument.Load(AmtDeviceProcess.SamplePath);
                bare.Descendants().Where(e => e.Name == "Processor" || e.Name == "MediaDevice").Remove();
                string config = Temp("bare.xml");
                bare.Save(config);
                try
                {
                    using (AmtDeviceProcess device = new AmtDeviceProcess(config, address: "127.0.0.2"))
                    {
                        AmtSystem second = new AmtSystem(device.Host, device.Port, device.User, device.Password, false, false);
                        h.Call("AddComputer", second);
                        second.Connect();
                        h.WaitFor(() => second.state == AmtSystemObjState.Connected, "second connected");
                        h.Form.rootNode.Nodes.Cast<TreeNode>().Single(n => n.Tag == second).Checked = true;
                        string text = PrintChecked(h, "PrintAssetsToolStripMenuItem");
                        // The first system's two processors appear one per line.
                        Assert.Contains("CPU Info: TS-2400 Dual Core\nTS-2400 Dual Core\n", text);
                        // With "Host Name: " removed, the second system's address is followed
                        // directly by an empty CPU line and then the board manufacturer.
                        Assert.Contains("127.0.0.2\nCPU Info: MB Manufacturer", text.Replace("Host Name: ", ""));
                    }
                }
                finally { File.Delete(config); }
            }
        }

        [Fact]
        public void EditMenuExportsTheCheckedSystemsAndFileMenuSavesAndLoadsThemAsXml()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                TreeNode node = h.AddConnected();
                node.Checked = true;
                // Three unique files: the exported configuration, the board serials and the saved
                // list.
                string config = Temp("ExportData.xls"), serials = Temp("Serials.xls"), saved = Temp("computers.xml");
                try
                {
                    h.Answer = f => MainFormHarness.FileAnswer(f, config);
                    h.Get<ToolStripMenuItem>("exportConfigToolStripMenuItem").PerformClick();
                    Assert.Equal("[System Info]", File.ReadLines(config).First());
                    // Line index 2 is the first system after the header and column lines: host,
                    // the processor names joined by spaces, then the board fields separated by
                    // tabs, ending with the serial that the next export writes.
                    Assert.StartsWith(h.Device.Host + "\tTS-2400 Dual Core TS-2400 Dual Core \tNorthwind Computers\tNW-Q965M\tA01\tBB0042317755", File.ReadLines(config).ElementAt(2));
                    h.Answer = f => MainFormHarness.FileAnswer(f, serials);
                    h.Get<ToolStripMenuItem>("exportMotherBoardSerialNoToolStripMenuItem").PerformClick();
                    Assert.Contains("BB0042317755", File.ReadAllText(serials));

                    h.Answer = f => MainFormHarness.FileAnswer(f, saved);
                    // Save, remove and load in sequence; the loaded node must match the saved
                    // host, port and user, and the password is not compared.
                    h.Call("saveComputersToolStripMenuItem_Click");
                    h.Call("removeComputerToolStripMenuItem_Click");
                    h.Call("loadComputersToolStripMenuItem_Click");
                    AmtSystem loaded = (AmtSystem)h.Form.rootNode.Nodes.Cast<TreeNode>().Single().Tag;
                    Assert.Equal(new object[] { h.Device.Host, h.Device.Port, h.Device.User }, new object[] { loaded.HostName, loaded.Port, loaded.Username });
                }
                finally { File.Delete(config); File.Delete(serials); File.Delete(saved); }
            }
        }

        [Fact]
        public void DiscoveryPanelListsFoundSystemsSharesTreeNodesAndEndsWithTheScan()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                AmtSystem inTree = (AmtSystem)h.AddConnected().Tag;
                // Set through reflection before the discovery events are fed in by hand.
                h.Form.GetType().GetField("bConnectionFlag", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(h.Form, true);
                AmtDiscovery discovery = h.Get<AmtDiscovery>("discovery");
                // raise calls the window's event sink directly, as the discovery object would, so
                // no network scan runs.
                Action<AmtDiscovery.AmtDiscoveryEvent, AmtDiscovery.AmtDiscoveredComputer> raise = (e, c) => h.Call("AmtDiscoveryEventSinkEx", discovery, null, e, c);
                raise(AmtDiscovery.AmtDiscoveryEvent.scanStarted, null);
                Assert.True(h.Get<ProgressBar>("discoveryProgressBar").Visible);
                // Three finds: a system not in the tree, then the host already in the tree twice;
                // the repeated find adds no row.
                raise(AmtDiscovery.AmtDiscoveryEvent.systemFound, new AmtDiscovery.AmtDiscoveredComputer(IPAddress.Parse("10.213.7.2"), "pc-two", "3.2.1"));
                raise(AmtDiscovery.AmtDiscoveryEvent.systemFound, new AmtDiscovery.AmtDiscoveredComputer(null, h.Device.Host, "3.2.1"));
                raise(AmtDiscovery.AmtDiscoveryEvent.systemFound, new AmtDiscovery.AmtDiscoveredComputer(null, h.Device.Host, "3.2.1"));
                ListViewItem[] items = h.DiscoveryList.Items.Cast<ListViewItem>().ToArray();
                // A find with an address is listed as "name - address-version", one without an
                // address as "host-version".
                Assert.Equal(new[] { "pc-two - 10.213.7.2-3.2.1", h.Device.Host + "-3.2.1" }, items.Select(i => i.Text));
                // The row for the host already in the tree gets a different status text and shares
                // that tree node's AmtSystem as its Tag.
                Assert.Equal(new[] { MainFormHarness.Res("Connectionstatus3"), MainFormHarness.Res("Connectionstatus1") }, items.Select(i => i.SubItems[1].Text));
                Assert.Same(inTree, items[1].Tag);
                raise(AmtDiscovery.AmtDiscoveryEvent.scanCompleted, null);
                Assert.False(h.Get<ProgressBar>("discoveryProgressBar").Visible);

                // Double-clicking the shared row disconnects the system, and its status text
                // changes to the same text as the other row's.
                items[1].Selected = true;
                h.Call("discoveryListView_DoubleClick");
                Assert.Equal(AmtSystemObjState.notConnected, inTree.state);
                Assert.Equal(MainFormHarness.Res("Connectionstatus3"), items[1].SubItems[1].Text);
            }
        }

        [Fact]
        public void AboutShowsTheProgramNameAndVersion()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                string[] texts = null;
                // The About box's two labels are read while it is open, and it is then closed with
                // OK.
                h.Answer = f => { texts = new[] { f.Controls.Find("productLabel", true)[0].Text, f.Controls.Find("versionLabel", true)[0].Text }; return DialogResult.OK; };
                h.Get<ToolStripMenuItem>("aboutToolStripMenuItem").PerformClick();
                Assert.Contains("AMT Info Browser", texts[0]);
                Assert.Contains(ISDUUtils.AppVersion, texts[1]);
            }
        }
    }
}
