/*
 * Drives MainForm through a MainFormHarness connected to a simulated device and reads each result
 * back from that device's circuit-breaker filters and policies or its storage blocks. The
 * harness's Answer callback replies to every dialog the form opens, and Dialogs records what was
 * shown, so message order becomes part of each rule. Private counters such as iDropFilterCount are
 * written through reflection, because GetPolicy and the services handlers read them together with
 * the public port arrays. Each temporary file gets its own GUID-named folder, and the whole folder
 * is deleted in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using IAMTRemoteStack;
using Xunit;

namespace AMT_Info_Browser.Tests
{
    /// <summary>
    /// The rules the main window's jobs rest on: policy building, the services lists, the NVRAM
    /// buffer layout, the export writers and the saved computers, against the device stand-in.
    /// </summary>
    public class ProgramRulesTests
    {
        /// <summary>
        /// NonPublic is included so that Set can reach private counters and GetMethod can find
        /// private click handlers.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// Each call nests the name in a fresh GUID folder, so repeated runs never collide; the
        /// folder is not created here.
        /// </summary>
        static string Temp(string name) { return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), name); }
        /// <summary>
        /// Creating the folder lets each finally block delete it recursively with everything
        /// inside.
        /// </summary>
        static string TempFile(string name) { string path = Temp(name); Directory.CreateDirectory(Path.GetDirectoryName(path)); return path; }
        /// <summary>
        /// GetField returns null for a misspelled name, and then SetValue fails with a
        /// NullReferenceException instead of silently doing nothing.
        /// </summary>
        static void Set(MainFormHarness h, string field, object value) { typeof(MainForm).GetField(field, Any).SetValue(h.Form, value); }

        /// <summary>
        /// Checking a radio button unchecks the others in its container, as WinForms does, so one
        /// call picks the restriction mode.
        /// </summary>
        static void Choose(MainFormHarness h, bool noPing, bool antiSpoofing, string radio)
        {
            h.Get<CheckBox>("Nopingcheck").Checked = noPing;
            h.Get<CheckBox>("Antispoofingcheck").Checked = antiSpoofing;
            h.Get<RadioButton>(radio).Checked = true;
        }

        /// <summary>
        /// Each handle is looked up on the device, so the names come out in the same order as the
        /// policy's FilterCreationHandles.
        /// </summary>
        static string[] Names(AmtSystem system, uint[] handles)
        {
            return handles.Select(x => system.CircuitBreaker.GetCircuitBreakerFilter(x).Filter.FilterName).ToArray();
        }

        /// <summary>
        /// Names come back in the device's own order, and tests sort them wherever order is not
        /// part of the rule.
        /// </summary>
        static string[] DeviceFilters(AmtSystem system)
        {
            return system.CircuitBreaker.GetCircuitBreakerFilters().Select(f => f.Filter.FilterName).ToArray();
        }

        [Fact]
        public void GetPolicyBuildsTheFilterSlotsOfEachRestrictionInOrder()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                // AddConnected gives a tree node whose Tag holds the connected system.
                AmtSystem s = (AmtSystem)h.AddConnected().Tag;
                // With no check box ticked and no restriction chosen, GetPolicy returns null, and
                // so does allow-services when its lists are empty.
                Choose(h, false, false, "Norestrictionradio");
                Assert.Null(h.Form.GetPolicy(s));
                Choose(h, false, false, "Allowservicesradio");
                Assert.Null(h.Form.GetPolicy(s));
                // Anti-spoofing alone gives a policy whose anti-spoofing filter counts and raises
                // events, but it creates no filter handles.
                Choose(h, false, true, "Norestrictionradio");
                CircuitBreakerPolicyType p = h.Form.GetPolicy(s);
                Assert.True(p.AntiSpoofingFilter.ActionCount && p.AntiSpoofingFilter.ActionEventOnMatch);
                Assert.Null(p.FilterCreationHandles);
                // No-ping under allow-services adds one NoPing filter, and the default transmit
                // filter does not drop.
                Choose(h, true, false, "Allowservicesradio");
                p = h.Form.GetPolicy(s);
                Assert.Equal(new[] { "NoPing" }, Names(s, p.FilterCreationHandles));
                Assert.False(p.AntiSpoofingFilter.ActionCount || p.DefaultTXFilter.ActionDrop);

                // No-internet makes the default transmit filter drop and count, leaving only ping,
                // ARP and TCP allowed.
                Choose(h, false, false, "Nointernetradio");
                p = h.Form.GetPolicy(s);
                Assert.True(p.DefaultTXFilter.ActionDrop && p.DefaultTXFilter.ActionCount);
                Assert.Equal(new[] { "AllowPing", "AllowARP", "AllowTCP" }, Names(s, p.FilterCreationHandles));

                // Two ports and one range are written straight into the drop arrays, and the
                // private counts tell GetPolicy how many entries to read.
                h.Form.iDropFilters[0] = 80;
                h.Form.iDropFilters[1] = 3389;
                Set(h, "iDropFilterCount", 2);
                h.Form.ObjDropRange[0] = new MainForm.DropRange { min = 1000, max = 2000 };
                Set(h, "iDropRange", 1);
                // The block list yields NoPing, a TCP drop for each port, a UDP drop for 3389 but
                // not for 80, and then the range named from its min and max.
                Choose(h, true, false, "Blockservicesradio");
                p = h.Form.GetPolicy(s);
                Assert.False(p.DefaultTXFilter.ActionDrop);
                Assert.Equal(new object[] { "CommonPolicy", 1u }, new object[] { p.PolicyName, p.PolicyPrecedence });
                Assert.Equal(new[] { "NoPing", "FltDrpTCP80", "FltDrpTCP3389", "FltDrpUDP3389", "DrTcp1000-2000" }, Names(s, p.FilterCreationHandles));

                // iAllowRange is set to 1 while no allow range is written, and the expected
                // AlRan1000-2000 shows the range read from ObjDropRange[0], which is still
                // 1000-2000.
                h.Form.iAllowFilters[0] = 443;
                h.Form.iAllowFilters[1] = 8080;
                Set(h, "iAllowFilterCount", 2);
                Set(h, "iAllowRange", 1);
                Choose(h, false, false, "Allowservicesradio");
                p = h.Form.GetPolicy(s);
                Assert.True(p.DefaultTXFilter.ActionDrop);
                // The expected list puts the fixed ping, ARP, DNS, NetBIOS, SMB and DHCP entries
                // first, then a TCP filter for each port, a UDP filter for 8080 but not for 443,
                // and the range last.
                Assert.Equal(new[] { "AllowPing", "AllowARP", "FltAlwTCP53", "AlRan137-139", "FltAlwUDP", "FltAlwTCP445", "FltAlwUDP53", "AlRan67-68", "FltAlwUDP",
                    "FltAlwTCP443", "FltAlwTCP8080", "FltAlwUDP8080", "AlRan1000-2000" }, Names(s, p.FilterCreationHandles));
            }
        }

        [Fact]
        public void BlockListRefusesDhcpAndDnsPortsUnlessTheWarningIsAcceptedAndOrdersRanges()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                AmtSystem s = (AmtSystem)h.AddConnected().Tag;
                // The dialog is never shown here and serves only to carry strDropPorts into
                // boSetBlockLimitedServices.
                AMTServiceOptions options = new AMTServiceOptions(h.Form, s, h.Form.iDropFilters, 0, 0, true);
                Choose(h, false, false, "Blockservicesradio");
                // A list naming 53, a range covering 67 to 68, and the same range written in
                // reverse are all refused, and no policy is stored.
                foreach (string refused in new[] { "80,53", "67-90", "100-68" })
                {
                    options.strDropPorts = refused;
                    Assert.False(h.Form.boSetBlockLimitedServices(options, false), refused);
                }
                Assert.Empty(s.CircuitBreaker.GetCircuitBreakerPolicies());

                // A reversed range is stored min first, an empty trailing entry is skipped, and
                // 8080 gets both a TCP and a UDP drop.
                options.strDropPorts = "2000-1000,8080,";
                Assert.True(h.Form.boSetBlockLimitedServices(options, false));
                Assert.Equal(new[] { "DrTcp1000-2000", "FltDrpTCP8080", "FltDrpUDP8080" }, DeviceFilters(s).OrderBy(n => n));
                Assert.True(h.Get<RadioButton>("Blockservicesradio").Checked);

                string answer = "No";
                Form done = null;
                // When the services dialog opens, the callback clears its check boxes and types
                // 67. Submit_Click is posted with BeginInvoke so it runs inside the dialog's
                // message loop. The done guard leaves a second appearance of the same form
                // untouched, and any other dialog, such as the DHCP warning, gets the current
                // answer.
                h.Answer = f =>
                {
                    if (f is AMTServiceOptions)
                    {
                        if (done == f) return DialogResult.None;
                        done = f;
                        foreach (CheckBox box in MainFormHarness.All(f).OfType<CheckBox>()) box.Checked = false;
                        f.Controls.Find("BlockPorts", true)[0].Text = "67";
                        f.BeginInvoke((Action)(() => f.GetType().GetMethod("Submit_Click", Any).Invoke(f, new object[] { null, EventArgs.Empty })));
                        return DialogResult.None;
                    }
                    return answer == "No" ? DialogResult.No : DialogResult.Yes;
                };
                // Answering No to the DHCP warning keeps the filters that were already stored.
                h.Call("SelectDesiredAcess_Click");
                Assert.Equal(MainFormHarness.Res("DHCPwarningmsg"), h.Dialogs.Last());
                Assert.Contains("FltDrpTCP8080", DeviceFilters(s));
                // Answering Yes replaces every earlier filter with TCP and UDP drops for 67.
                answer = "Yes";
                h.Call("SelectDesiredAcess_Click");
                Assert.Equal(new[] { "FltDrpTCP67", "FltDrpUDP67" }, DeviceFilters(s).OrderBy(n => n));
                // Service dialogs left open are disposed so they cannot answer later tests.
                foreach (Form f in Application.OpenForms.OfType<AMTServiceOptions>().ToArray()) f.Dispose();
                options.Dispose();
            }
        }

        [Fact]
        public void AllowListAppliesSinglePortsAndOrderedRangesAndNoListClearsThePolicy()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                AmtSystem s = (AmtSystem)h.AddConnected().Tag;
                AMTServiceOptions options = new AMTServiceOptions(h.Form, s, h.Form.iDropFilters, 0, 0, false);
                Choose(h, false, false, "Allowservicesradio");
                // A single port, a reversed range, a normal range, an empty entry and 443 are
                // mixed, and the check below keeps only names containing 80 or 443.
                options.strDropPorts = "8080,90-80,100-110,,443";
                h.Form.SetAllowServices(options);
                string[] names = DeviceFilters(s);
                Assert.Equal(new[] { "AlRan80-90", "FltAlwTCP443", "FltAlwTCP8080", "FltAlwUDP8080" }, names.Where(n => n.Contains("80") || n.Contains("443")).OrderBy(n => n));
                // Exactly one policy is stored, and its default transmit filter drops everything
                // not allowed.
                Assert.True(s.CircuitBreaker.GetCircuitBreakerPolicies().Single().Policy.DefaultTXFilter.ActionDrop);
                Assert.True(h.Get<RadioButton>("Allowservicesradio").Checked);
                // Applying the policy rebuilds the allow ranges: both user ranges plus the DHCP
                // range 67-68, while the fixed 137-139 range is left out of the check.
                h.Call("applyPolicyButton_Click");
                Assert.Equal(new[] { "AlRan100-110", "AlRan67-68", "AlRan80-90" }, DeviceFilters(s).Where(n => n.StartsWith("AlRan") && n != "AlRan137-139").OrderBy(n => n));
                // The services dialog shows the policy's own ports and both ranges, comma-separated.
                string shown = null;
                // The callback reads the ports box and answers Cancel, so the stored policy stays
                // as it is.
                h.Answer = f => { if (f is AMTServiceOptions) shown = f.Controls.Find("BlockPorts", true)[0].Text; return DialogResult.Cancel; };
                h.Call("AllowSelectedService_Click");
                Assert.Equal("8080,100-110,80-90", shown);

                // A null port list under allow-services removes the policy and every filter from
                // the device.
                options.strDropPorts = null;
                h.Get<RadioButton>("Allowservicesradio").Checked = true;
                h.Form.SetAllowServices(options);
                Assert.Empty(s.CircuitBreaker.GetCircuitBreakerPolicies());
                Assert.Empty(DeviceFilters(s));
                options.Dispose();
            }
        }

        [Fact]
        public void NvramBlockHoldsNameLengthNameSizeLowByteFirstAndDataAndReadTakesThemBack()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                AmtSystem s = (AmtSystem)h.AddConnected().Tag;
                string source = TempFile("layout.bin"), copy = TempFile("copy.bin");
                // The 300 bytes run 0 to 255 and then wrap to 0 to 43, so any shift in the layout
                // changes the comparison.
                byte[] data = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
                File.WriteAllBytes(source, data);
                try
                {
                    h.Answer = f => MainFormHarness.FileAnswer(f, source);
                    ISDUUtils.WriteToNVRAM(s);
                    AmtStorageBlock block = s.Storage.GetStorageBlocks(s.Storage.LocateApplication("myEnterprise", "myVendor", "myApplication")).Single(b => b.Name == "myStorageBlock");
                    // The block is 4096 bytes no matter how small the file is.
                    Assert.Equal(4096u, block.Size);
                    byte[] stored = block.ReadBlock();
                    // Worked layout: the length byte 10, the ten ASCII name bytes, then 300 =
                    // 0x12C stored as 44, 1, 0, 0 with the low byte first, then the data.
                    byte[] header = new byte[] { 10 }.Concat(Encoding.ASCII.GetBytes("layout.bin")).Concat(new byte[] { 44, 1, 0, 0 }).ToArray();
                    Assert.Equal(header.Concat(data), stored.Take(header.Length + data.Length));

                    // The crafted block names x.bin with a size of 3, so only 7, 0, 9 may be read,
                    // and the two trailing 42s must be ignored.
                    byte[] crafted = new byte[] { 5 }.Concat(Encoding.ASCII.GetBytes("x.bin")).Concat(new byte[] { 3, 0, 0, 0, 7, 0, 9, 42, 42 }).ToArray();
                    Assert.True(block.WriteBlock(crafted));
                    string offered = null;
                    h.Answer = f =>
                    {
                        // The save dialog's editable combo box holds the suggested file name, and
                        // only the first value seen is kept.
                        ComboBox name = MainFormHarness.All(f).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                        if (offered == null && name != null) offered = name.Text;
                        return MainFormHarness.FileAnswer(f, copy);
                    };
                    ISDUUtils.ReadFromNVRAM(s);
                    Assert.Equal("x.bin", offered);
                    Assert.Equal(new byte[] { 7, 0, 9 }, File.ReadAllBytes(copy));
                }
                finally { Directory.Delete(Path.GetDirectoryName(source), true); Directory.Delete(Path.GetDirectoryName(copy), true); }
            }
        }

        [Fact]
        public void NvramWriteRefusesAnEmptyOrTooLargeFileAndKeepsTheStoredBlock()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                AmtSystem s = (AmtSystem)h.AddConnected().Tag;
                string kept = TempFile("k"), empty = TempFile("e"), large = TempFile("l");
                File.WriteAllText(kept, "kept");
                File.WriteAllBytes(empty, new byte[0]);
                // A file of 0x30000 - 5 bytes is refused as too large.
                File.WriteAllBytes(large, new byte[0x30000 - 5]);
                try
                {
                    // The kept file is written first, so the refused writes that follow must leave
                    // its block untouched.
                    foreach (string file in new[] { kept, empty, large })
                    {
                        h.Answer = f => MainFormHarness.FileAnswer(f, file);
                        ISDUUtils.WriteToNVRAM(s);
                    }
                    // Apart from the file dialog titles, only the empty-file message and then the
                    // error message appear.
                    Assert.Equal(new[] { MainFormHarness.Res("Fileemptymsg"), MainFormHarness.Res("Fileerrormsg") }, h.Dialogs.Where(d => d != "Load from File"));
                    byte[] stored = s.Storage.GetStorageBlocks(s.Storage.LocateApplication("myEnterprise", "myVendor", "myApplication")).Single().ReadBlock();
                    // The data starts after the length byte, the name and the four size bytes,
                    // giving 1 + stored[0] + 4.
                    Assert.Equal("kept", Encoding.ASCII.GetString(stored, 1 + stored[0] + 4, 4));
                }
                finally { foreach (string file in new[] { kept, empty, large }) Directory.Delete(Path.GetDirectoryName(file), true); }
            }
        }

        [Fact]
        public void ConfigAndSerialExportsAppendRowsToTheirSheetAndFallBackToTextWhenExcelFails()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                AmtSystem s = (AmtSystem)h.AddConnected().Tag;
                string config = TempFile("config.xls"), serials = TempFile("serials.xls"), text = TempFile("plain.txt");
                // This is the expected start of a system row: host name, then tab-separated CPU,
                // board maker, product, version and serial number.
                string host = s.HostName + "\tTS-2400 Dual Core TS-2400 Dual Core \tNorthwind Computers\tNW-Q965M\tA01\tBB0042317755\t";
                try
                {
                    // A new AmtSystem built from the same credentials makes the export return
                    // false, and no file is created.
                    Assert.False(ISDUUtils.ExportConfigToExcel(new AmtSystem(s.HostName, s.Port, s.Username, s.Password, false, false), config));
                    Assert.False(File.Exists(config));
                    // Two exports to the same file write the two header lines once and append one
                    // row for each call.
                    Assert.True(ISDUUtils.ExportConfigToExcel(s, config) && ISDUUtils.ExportConfigToExcel(s, config));
                    string[] lines = File.ReadAllLines(config);
                    Assert.Equal(new[] { "[System Info]", "Host Name\tCPU Info\tMB Manu\tMB Prod\tMB Version\tMB Serial No\tRAM\tHDD" }, lines.Take(2));
                    Assert.Equal(2, lines.Count(l => l.StartsWith(host)));

                    // iRowCount is static, so it is reset first; three calls then write one header
                    // and three serial rows.
                    ISDUUtils.iRowCount = 0;
                    for (int i = 0; i < 3; i++) Assert.True(ISDUUtils.ExportMBCofigToExcel(s, serials));
                    Assert.Equal(new[] { "[System Mother Board Serial No]", "BB0042317755", "BB0042317755", "BB0042317755" }, File.ReadAllLines(serials));

                    File.WriteAllText(text, "kept\n");
                    // For a plain text file, both exports append tab-separated rows after the
                    // existing text, without headers and without any dialog.
                    Assert.True(ISDUUtils.ExportConfigToExcel(s, text) && ISDUUtils.ExportMBCofigToExcel(s, text));
                    lines = File.ReadAllLines(text);
                    // The 21 characters after the host part are the two memory entries and a tab:
                    // 10 + 10 + 1.
                    Assert.Equal(new[] { "kept", host + "1-2048 MB 2-1024 MB \t", "BB0042317755\t" }, new[] { lines[0], lines[1].Substring(0, host.Length + 21), lines[2] });
                    Assert.Empty(h.Dialogs);
                }
                finally { foreach (string file in new[] { config, serials, text }) Directory.Delete(Path.GetDirectoryName(file), true); }
            }
        }

        [Fact]
        public void EventLogExportFallsBackToPlainTextWhenExcelFailsAndTellsWhenThatFailsToo()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                h.AddConnected();
                // The only event row has one column, and the export fails in both formats.
                h.Get<ListView>("lstviewEventLog").Items.Add(new ListViewItem("short"));
                string file = TempFile("EventLog.xls");
                try
                {
                    h.Answer = f => MainFormHarness.FileAnswer(f, file);
                    h.Call("ExportData_Click");
                    // The first dialog is the file chooser; after it come the Excel error and then
                    // the final failure message.
                    Assert.Equal(new[] { MainFormHarness.Res("Errorexportexcelmsg"), MainFormHarness.Res("Exportfailmsg") }, h.Dialogs.Skip(1));
                    Assert.DoesNotContain("[Log Events]", File.ReadAllText(file));
                }
                finally { Directory.Delete(Path.GetDirectoryName(file), true); }
            }
        }

        [Fact]
        public void StatisticsRequestPostsTheVersionAndAnErrorAnswerIsNoFailure()
        {
            HttpListener server = new HttpListener();
            // Binding to port 0 gets a free port from the system, and the listener is stopped so
            // HttpListener can take that port.
            System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            // Resource is static, so its old value is restored in finally for other tests.
            Uri resource = ISDUUtils.Resource;
            string posted = null;
            try
            {
                // One request is served: the body is read, then the response is closed with status
                // 500.
                server.BeginGetContext(r =>
                {
                    HttpListenerContext c = server.EndGetContext(r);
                    posted = new StreamReader(c.Request.InputStream).ReadToEnd();
                    c.Response.StatusCode = 500;
                    c.Response.Close();
                }, null);
                ISDUUtils.Resource = new Uri("http://127.0.0.1:" + port + "/ISDU/apptr.php");
                // The body is read before the response closes, so posted is set by the time the
                // call gets its answer, and the 500 status raises nothing.
                ISDUUtils.SendHTTPRequest();
                Assert.Equal("appid=ISDU&appver=1.7&appev=instantiation", posted);
            }
            finally { ISDUUtils.Resource = resource; server.Close(); }
        }

        [Fact]
        public void SavedComputersKeepThePasswordOnlyWhenRememberedAndLoadBackEveryEntry()
        {
            using (MainFormHarness h = new MainFormHarness())
            {
                // The fifth constructor argument is false for this entry and true for the next,
                // and only the true one keeps its password in the saved file.
                h.Call("AddComputer", new AmtSystem("127.0.0.2", 16999, "operator", "Op!secret", false, false));
                h.Call("AddComputer", new AmtSystem(h.Device.Host, h.Device.Port, h.Device.User, h.Device.Password, true, false));
                string file = TempFile("computers.xml");
                try
                {
                    h.Answer = f => MainFormHarness.FileAnswer(f, file);
                    h.Call("saveComputersToolStripMenuItem_Click");
                    XElement root = XElement.Load(file);
                    Assert.Equal("ArrayOfAmtSerialSystemSettings", root.Name.LocalName);
                    // Entries are sorted by Hostname, so the remembered device's password comes
                    // first and the other entry's password is empty.
                    Assert.Equal(new[] { h.Device.Password, "" }, root.Elements().OrderBy(e => (string)e.Element("Hostname")).Select(e => (string)e.Element("Password")));

                    // Clearing the tree before loading proves that every node shown comes from the
                    // file.
                    h.Form.rootNode.Nodes.Clear();
                    h.Call("loadComputersToolStripMenuItem_Click");
                    AmtSystem[] loaded = h.Form.rootNode.Nodes.Cast<TreeNode>().Select(n => (AmtSystem)n.Tag).OrderBy(x => x.HostName).ToArray();
                    Assert.Equal(new object[] { h.Device.Host, h.Device.Port, h.Device.Password, "127.0.0.2", 16999, "" },
                        loaded.SelectMany(x => new object[] { x.HostName, x.Port, x.Password }));
                }
                finally { Directory.Delete(Path.GetDirectoryName(file), true); }
            }
        }
    }
}
