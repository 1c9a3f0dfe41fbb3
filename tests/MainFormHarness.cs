using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IAMTRemoteStack;
using Microsoft.Win32;
using Xunit;

namespace AMT_Info_Browser.Tests
{
    /// <summary>
    /// The main window shown beside a device stand-in, with the program's registry values kept apart
    /// (the saved systems are set aside and the first-run flag set, both restored on Dispose).
    /// Modal dialogs are answered by <see cref="Answer"/> (default: Cancel) and listed in Dialogs;
    /// one still open after <see cref="DialogSeconds"/> is closed with Cancel and fails the test.
    /// </summary>
    public sealed class MainFormHarness : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        public readonly AmtDeviceProcess Device;
        public readonly MainForm Form;
        public readonly List<string> Dialogs = new List<string>();
        public Func<Form, DialogResult> Answer = f => DialogResult.Cancel;
        readonly System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer();
        static readonly string[] Values = { "SystemDefenceSystems", "AddSystemDefaultHost", "AddSystemDefaultUser", "AddSystemDefaultPass", "CdromRedirect", "FloppyRedirect", ISDUUtils.AppVersion };
        readonly object[] saved;
        readonly Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();
        readonly List<string> unanswered = new List<string>();
        public const int DialogSeconds = 20;

        public MainFormHarness(int port = 0)
        {
            RegistryKey key = Application.UserAppDataRegistry;
            saved = Values.Select(v => key.GetValue(v)).ToArray();
            key.DeleteValue("SystemDefenceSystems", false);
            key.SetValue(ISDUUtils.AppVersion, "1");
            // Mono's file dialog opens in the folder it used last (~/.mono/mwf_config), which an
            // earlier run may have removed (it then takes no path), or which may hold a stale pipe
            // that blocks its listing (the temp folder): it opens in an empty folder of the tests.
            string folder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "AMT_Info_Browser.Tests")).FullName;
            Type config = typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig");
            if (config != null) config.GetMethod("SetValue", Any).Invoke(null, new object[] { "FileDialog", "LastFolder", folder });
            Device = new AmtDeviceProcess(port: port);
            Form = new MainForm();
            watcher.Interval = 100;
            watcher.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Modal).ToArray())
                {
                    FieldInfo message = dialog.GetType().GetField("msgbox_text", Any);
                    string title = message != null ? (string)message.GetValue(dialog) : dialog.Text;
                    if (!seen.ContainsKey(dialog)) { seen[dialog] = DateTime.Now; Dialogs.Add(title); }
                    if (DateTime.Now - seen[dialog] > TimeSpan.FromSeconds(DialogSeconds))
                    {
                        unanswered.Add(title);
                        dialog.DialogResult = DialogResult.Cancel;
                        continue;
                    }
                    DialogResult answer = Answer(dialog);
                    if (answer != DialogResult.None) dialog.DialogResult = answer;
                }
            };
            watcher.Start();
            Form.Show();
        }

        public T Get<T>(string field) { return (T)typeof(MainForm).GetField(field, Any).GetValue(Form); }
        public static string Res(string key) { return Language.GetString(key); }
        static readonly System.Resources.ResourceManager Language = new System.Resources.ResourceManager("AMT_Info_Browser.Language", typeof(MainForm).Assembly);

        /// <summary>Answers a file dialog of the program with the given path (typed into the name box, then its OK button).</summary>
        public static DialogResult FileAnswer(Form dialog, string path)
        {
            ComboBox name = All(dialog).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
            if (name == null) return DialogResult.Cancel;
            if (name.Text == path) return DialogResult.None;
            name.Text = path;
            Button ok = All(dialog).OfType<Button>().First(b => b.Text.Contains("Save") || b.Text.Contains("Open"));
            dialog.BeginInvoke((Action)ok.PerformClick);
            return DialogResult.None;
        }

        public static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        public TreeView Tree { get { return Get<TreeView>("treeView1"); } }
        public ListView DiscoveryList { get { return Get<ListView>("discoveryListView"); } }
        public string Text(string control) { return Get<Control>(control).Text; }

        /// <summary>Calls a handler of the form (private methods too) and lets the window process its messages.</summary>
        public object Call(string method, params object[] args)
        {
            MethodInfo m = typeof(MainForm).GetMethods(Any).Single(x => x.Name == method && x.GetParameters().Length == (args.Length == 0 ? 2 : args.Length));
            object result = m.Invoke(Form, args.Length == 0 ? new object[] { null, EventArgs.Empty } : args);
            Application.DoEvents();
            return result;
        }

        public void WaitFor(Func<bool> done, string what, int ms = 30000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.True(done(), what);
        }

        /// <summary>Adds the stand-in as the program adds a computer and selects its node.</summary>
        public TreeNode AddSystem(string password = null, string host = null, bool remember = false)
        {
            AmtSystem system = new AmtSystem(host ?? Device.Host, Device.Port, Device.User, password ?? Device.Password, remember, false);
            Call("AddComputer", system);
            TreeNode node = Form.rootNode.Nodes.Cast<TreeNode>().Single(n => n.Tag == system);
            Tree.SelectedNode = node;
            Application.DoEvents();
            return node;
        }

        /// <summary>Connects the selected node by the connection tab's button, until the attempt ends.</summary>
        public AmtSystem Connect()
        {
            TreeNode node = Tree.SelectedNode;
            Call("btnConnect_Click");
            WaitFor(() => ((AmtSystem)node.Tag).state != AmtSystemObjState.Connecting && Text("Connectbutton") != Res("Abortconnection"), "connection attempt ended");
            return (AmtSystem)node.Tag;
        }

        /// <summary>Adds the stand-in and connects it through the library (the program's buttons connect to port 16992 only).</summary>
        public TreeNode AddConnected()
        {
            TreeNode node = AddSystem();
            ((AmtSystem)node.Tag).Connect();
            WaitFor(() => Text("Connectbutton") == Res("Disconnectbutton"), "connected");
            return node;
        }

        public void Dispose()
        {
            watcher.Stop();
            Answer = f => DialogResult.Cancel;
            if (!Form.IsDisposed) Form.Close();
            Form.Dispose();
            Device.Dispose();
            RegistryKey key = Application.UserAppDataRegistry;
            for (int i = 0; i < Values.Length; i++)
                if (saved[i] != null) key.SetValue(Values[i], saved[i]); else key.DeleteValue(Values[i], false);
            Assert.True(unanswered.Count == 0, "not answered within " + DialogSeconds + " s: " + string.Join(", ", unanswered));
        }
    }
}
