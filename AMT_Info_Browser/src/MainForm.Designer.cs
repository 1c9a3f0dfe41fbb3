using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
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
        private System.ComponentModel.IContainer components = null;
        private ToolTip toolTip1;
        private SaveFileDialog saveFileDialog;
        private OpenFileDialog openFileDialog;
        private OpenFileDialog ofdBootImage;
        private ImageList treeImageList;
        private ImageList eventImageList;
        private ImageList tabBackgroundImageList;
        private ImageList connectionTabImageList;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem AddIntelAMTToolStripMenuItem;
        private ToolStripMenuItem loadComputersToolStripMenuItem;
        private ToolStripMenuItem saveComputersToolStripMenuItem;
        private ToolStripMenuItem PrintToolStripMenuItem;
        private ToolStripMenuItem PrintAssetsToolStripMenuItem;
        private ToolStripMenuItem PrintPoliciesToolStripMenuItem;
        private ToolStripMenuItem PrintAssetsPoliciesToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem1;
        private ToolStripMenuItem exportConfigToolStripMenuItem;
        private ToolStripMenuItem exportMotherBoardSerialNoToolStripMenuItem;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem franceToolStripMenuItem;
        private ToolStripMenuItem germanToolStripMenuItem;
        private ToolStripMenuItem spanishToolStripMenuItem;
        private ToolStripMenuItem italianToolStripMenuItem;
        private ToolStripMenuItem russianToolStripMenuItem;
        private ToolStripMenuItem japaneseToolStripMenuItem;
        private ToolStripMenuItem chineseToolStripMenuItem1;
        private ToolStripMenuItem brazilianPortugueseToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem contentsToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private SplitContainer splitContainer1;
        private Panel NetWorkDiscoveryPanel;
        private Label NetworkDiscoveryLabel;
        private CustomGroupBox.CustomGroupBox NetworkdiscoveryGrp;
        private CustomGroupBox.CustomGroupBox ScanGrp;
        private Button Startscanbutton;
        private ProgressBar discoveryProgressBar;
        private Button Addcomputerbutton;
        private CustomGroupBox.CustomGroupBox DiscoverclientGrp;
        private CustomGroupBox.CustomGroupBox AuthenticationGrp;
        private Label Usernamelabel;
        private TextBox usernameTextBox;
        private Label Passwordlabel;
        private TextBox passwordTextBox;
        private ColumnHeader DiscoverCompCol1;
        private ColumnHeader DiscoverCompCol2;
        private Button Connectitemsbutton;
        private Button Disconnectitemsbutton;
        private TabControl Tabcontrol;
        private TabPage Connectionsettingshead;
        private TabPage Systemdefensehead;
        private TabPage Remotecontrolhead;
        private TabPage Assetmnghead;
        private TabPage Eventloghead;
        private TabPage Networkdiscoveryhead;
        private Label Connectionsettingstab;
        private CustomGroupBox.CustomGroupBox ConnectionsettingsGrp;
        private TabControl tabcontrol2;
        private TabPage Connectiontab;
        private CustomGroupBox.CustomGroupBox ConnectionGrp;
        private Label Hostnamelabel;
        private TextBox txtHostName;
        private Label Usernamelabel2;
        private TextBox txtUserName;
        private Label Passwrdlabel2;
        private TextBox txtPassword;
        private Button Connectbutton;
        private CustomGroupBox.CustomGroupBox GeneralinfoGrp;
        private Label Versionlabel2;
        private Label Versionunknownlbl;
        private Label Biosversionlabel;
        private Label BIOSversionunknownlabel;
        private Label Useraccountslabel;
        private Label Useraccunknownlabel;
        private Button Viewaccountsbutton;
        private Label Webinterfacelabel;
        private LinkLabel linkHTTPInterface;
        private TabPage NWsettingstab;
        private CustomGroupBox.CustomGroupBox NetworksettingsGrp;
        private RadioButton Networkradio1;
        private RadioButton Networkradio2;
        private Label Ipaddresslabel;
        private IPAddressControlLib.IPAddressControl txtIPAddr;
        private Label Subnetmasklabel;
        private IPAddressControlLib.IPAddressControl txtSubnetMask;
        private Label Gatewaylabel;
        private IPAddressControlLib.IPAddressControl txtGateway;
        private Label Primarylabel;
        private IPAddressControlLib.IPAddressControl txtPrimaryDNS;
        private Label Secondarylabel;
        private IPAddressControlLib.IPAddressControl txtSecondaryDNS;
        private Button Applysettingsbutton;
        private Label Systemdefensetab;
        private CustomGroupBox.CustomGroupBox SystemdefenseGrp;
        private CustomGroupBox.CustomGroupBox FiltersGrp;
        private CheckBox Nopingcheck;
        private CheckBox Antispoofingcheck;
        private CustomGroupBox.CustomGroupBox LocalinternetGrp;
        private RadioButton Nointernetradio;
        private RadioButton Blockservicesradio;
        private Button Selectservicesbutton;
        private RadioButton Allowservicesradio;
        private Button Allowselectservicesbutton;
        private RadioButton Norestrictionradio;
        private CustomGroupBox.CustomGroupBox FilteroperationsGrp;
        private Button Refreshbutton;
        private Button Applychangesbutton;
        private Button Applypolicybutton;
        private Label Remotecontroltab;
        private CustomGroupBox.CustomGroupBox RemotecontrolGrp;
        private CustomGroupBox.CustomGroupBox BoottargetimageGrp;
        private Button btnImageSelect;
        private CustomGroupBox.CustomGroupBox CurrentstateGrp;
        private Label Currentstatelabel;
        private Button Remoterefreshbutton;
        private Label Notelabel;
        private Button Remotectrlbutton;
        private Button Controlallbutton;
        private Label AssetMngtab;
        private CustomGroupBox.CustomGroupBox AssetmngGrp;
        private CustomGroupBox.CustomGroupBox MotherboardGrp;
        private Label Manufacturerlabel;
        private TextBox txtMBManu;
        private Label Productlabel;
        private TextBox txtMBProduct;
        private Label Versionlabel;
        private TextBox txtMBVersion;
        private Label lblMBSerialNo;
        private TextBox txtMBSerialNo;
        private Label Processorinfolabel;
        private ListView lstviewCPUConfig;
        private ColumnHeader Typecol;
        private ColumnHeader Manufacturercol;
        private ColumnHeader Versioncol;
        private ColumnHeader Speedcol;
        private Label RAMinfolabel;
        private ListView lstviewMemory;
        private ColumnHeader Slotcol;
        private ColumnHeader RAMTypecol;
        private ColumnHeader RAMSizecol;
        private ColumnHeader RAMSpeedcol;
        private Label Diskdriveslabel;
        private ListView DiskListView;
        private ColumnHeader Modelcol;
        private ColumnHeader Serialcol;
        private ColumnHeader Sizecol;
        private CustomGroupBox.CustomGroupBox NVRAMaccessGrp;
        private Button Readbutton;
        private Button Writebutton;
        private Button Erasebuttton;
        private Label Eventlogtag;
        private CustomGroupBox.CustomGroupBox EventlogGrp;
        private ListView lstviewEventLog;
        private ColumnHeader colEvents;
        private ColumnHeader colTime;
        private ColumnHeader colSource;
        private ColumnHeader colDescription;
        private CustomGroupBox.CustomGroupBox EventoperationGrp;
        private Button Refreshbutton1;
        private Button Clearlogbutton;
        private Button Stoplogbutton;
        private Button ExportDatabutton;

        private const string TREE_VIEW_ROOT_NODE_TEXT = "Network";
        private const string OFFICE_EXCEL_LOCATION = @"SOFTWARE\Microsoft\Office\12.0\Excel";
        private const string ASSETS_SUMM_HEADER = "Assets Summary\n\n";
        private const string POLICIES_SUMM_HEADER = "Policies Summary\n\n";
        private const string ASSETS_AND_POLICIES_SUMM_HEADER = "Assets and Policies Summary\n\n";
        // Option indexes of SetRemoteControlTabOptions
        private const uint INDEX_BOOT_WITH_BIOS_CHECKED = 10;
        private const uint INDEX_CYCLE_POWER_CHECKED = 11;
        private const uint INDEX_WARM_RESET_CHECKED = 12;
        private const uint INDEX_SHOW_CONSOLE_ENABLED = 13;
        private const uint INDEX_GRP_BOX_TARGET_IMAGE_ENABLED = 15;
        private const uint INDEX_GRP_BOX_NETWORK_PORT_ENABLED = 16;
        private const uint INDEX_GRP_BOX_REMOTE_CTRL_CMD_ENABLED = 17;

        // Image indexes of treeImageList
        private enum Icons : byte
        {
            Status_CommError = 21
        }

        // Remote control commands and their context
        private enum SCRIPT_SENT_VALUES : uint
        {
            ResetValue = 16,
            TurnOnValue = 17,
            TurnOffValue = 18,
            CyclePowerValue = 19,
            CommandContext = 0x157
        }

        private int iDropFilterCount;
        private int iAllowFilterCount;
        private int iDropRange;
        private int iAllowRange;
        private string hostname;
        private string usrname;
        private string pwd;
        private AmtNetworkAdmin NwSettings;
        private System.Threading.Thread DiscoveryThread;
        private bool bConnectionFlag;
        private bool disposing;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.ofdBootImage = new System.Windows.Forms.OpenFileDialog();
            this.treeImageList = new System.Windows.Forms.ImageList(this.components);
            this.eventImageList = new System.Windows.Forms.ImageList(this.components);
            this.tabBackgroundImageList = new System.Windows.Forms.ImageList(this.components);
            this.connectionTabImageList = new System.Windows.Forms.ImageList(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddIntelAMTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadComputersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveComputersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintAssetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintPoliciesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintAssetsPoliciesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.exportConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMotherBoardSerialNoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.franceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.germanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spanishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.italianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.russianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.japaneseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chineseToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.brazilianPortugueseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeviewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.connectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.removeComputerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.Tabcontrol = new System.Windows.Forms.TabControl();
            this.Connectionsettingshead = new System.Windows.Forms.TabPage();
            this.Connectionsettingstab = new System.Windows.Forms.Label();
            this.ConnectionsettingsGrp = new CustomGroupBox.CustomGroupBox();
            this.tabcontrol2 = new System.Windows.Forms.TabControl();
            this.Connectiontab = new System.Windows.Forms.TabPage();
            this.ConnectionGrp = new CustomGroupBox.CustomGroupBox();
            this.Hostnamelabel = new System.Windows.Forms.Label();
            this.txtHostName = new System.Windows.Forms.TextBox();
            this.Usernamelabel2 = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.Passwrdlabel2 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.Connectbutton = new System.Windows.Forms.Button();
            this.GeneralinfoGrp = new CustomGroupBox.CustomGroupBox();
            this.Versionlabel2 = new System.Windows.Forms.Label();
            this.Versionunknownlbl = new System.Windows.Forms.Label();
            this.Biosversionlabel = new System.Windows.Forms.Label();
            this.BIOSversionunknownlabel = new System.Windows.Forms.Label();
            this.Useraccountslabel = new System.Windows.Forms.Label();
            this.Useraccunknownlabel = new System.Windows.Forms.Label();
            this.Viewaccountsbutton = new System.Windows.Forms.Button();
            this.Webinterfacelabel = new System.Windows.Forms.Label();
            this.linkHTTPInterface = new System.Windows.Forms.LinkLabel();
            this.NWsettingstab = new System.Windows.Forms.TabPage();
            this.NetworksettingsGrp = new CustomGroupBox.CustomGroupBox();
            this.Networkradio1 = new System.Windows.Forms.RadioButton();
            this.Networkradio2 = new System.Windows.Forms.RadioButton();
            this.Ipaddresslabel = new System.Windows.Forms.Label();
            this.txtIPAddr = new IPAddressControlLib.IPAddressControl();
            this.Subnetmasklabel = new System.Windows.Forms.Label();
            this.txtSubnetMask = new IPAddressControlLib.IPAddressControl();
            this.Gatewaylabel = new System.Windows.Forms.Label();
            this.txtGateway = new IPAddressControlLib.IPAddressControl();
            this.Primarylabel = new System.Windows.Forms.Label();
            this.txtPrimaryDNS = new IPAddressControlLib.IPAddressControl();
            this.Secondarylabel = new System.Windows.Forms.Label();
            this.txtSecondaryDNS = new IPAddressControlLib.IPAddressControl();
            this.Applysettingsbutton = new System.Windows.Forms.Button();
            this.Systemdefensehead = new System.Windows.Forms.TabPage();
            this.Systemdefensetab = new System.Windows.Forms.Label();
            this.SystemdefenseGrp = new CustomGroupBox.CustomGroupBox();
            this.FiltersGrp = new CustomGroupBox.CustomGroupBox();
            this.Nopingcheck = new System.Windows.Forms.CheckBox();
            this.Antispoofingcheck = new System.Windows.Forms.CheckBox();
            this.LocalinternetGrp = new CustomGroupBox.CustomGroupBox();
            this.Nointernetradio = new System.Windows.Forms.RadioButton();
            this.Blockservicesradio = new System.Windows.Forms.RadioButton();
            this.Selectservicesbutton = new System.Windows.Forms.Button();
            this.Allowservicesradio = new System.Windows.Forms.RadioButton();
            this.Allowselectservicesbutton = new System.Windows.Forms.Button();
            this.Norestrictionradio = new System.Windows.Forms.RadioButton();
            this.FilteroperationsGrp = new CustomGroupBox.CustomGroupBox();
            this.Refreshbutton = new System.Windows.Forms.Button();
            this.Applychangesbutton = new System.Windows.Forms.Button();
            this.Applypolicybutton = new System.Windows.Forms.Button();
            this.Remotecontrolhead = new System.Windows.Forms.TabPage();
            this.Remotecontroltab = new System.Windows.Forms.Label();
            this.RemotecontrolGrp = new CustomGroupBox.CustomGroupBox();
            this.BoottargetimageGrp = new CustomGroupBox.CustomGroupBox();
            this.Bootimagecheck = new System.Windows.Forms.CheckBox();
            this.SettargetimageGrp = new CustomGroupBox.CustomGroupBox();
            this.Floppyradio = new System.Windows.Forms.RadioButton();
            this.CDradio = new System.Windows.Forms.RadioButton();
            this.Imageradio = new System.Windows.Forms.RadioButton();
            this.btnImageSelect = new System.Windows.Forms.Button();
            this.SetnetworkportGrp = new CustomGroupBox.CustomGroupBox();
            this.TCPradio = new System.Windows.Forms.RadioButton();
            this.TLSradio = new System.Windows.Forms.RadioButton();
            this.CtrlcommandsGrp = new CustomGroupBox.CustomGroupBox();
            this.Turnonradio = new System.Windows.Forms.RadioButton();
            this.Turnoffradio = new System.Windows.Forms.RadioButton();
            this.Biosradio = new System.Windows.Forms.RadioButton();
            this.Cyclepowerradio = new System.Windows.Forms.RadioButton();
            this.Resetradio = new System.Windows.Forms.RadioButton();
            this.checkConsoleNeeded = new System.Windows.Forms.CheckBox();
            this.CurrentstateGrp = new CustomGroupBox.CustomGroupBox();
            this.Currentstatelabel = new System.Windows.Forms.Label();
            this.Remoterefreshbutton = new System.Windows.Forms.Button();
            this.Notelabel = new System.Windows.Forms.Label();
            this.Remotectrlbutton = new System.Windows.Forms.Button();
            this.Controlallbutton = new System.Windows.Forms.Button();
            this.Assetmnghead = new System.Windows.Forms.TabPage();
            this.AssetMngtab = new System.Windows.Forms.Label();
            this.AssetmngGrp = new CustomGroupBox.CustomGroupBox();
            this.MotherboardGrp = new CustomGroupBox.CustomGroupBox();
            this.Manufacturerlabel = new System.Windows.Forms.Label();
            this.txtMBManu = new System.Windows.Forms.TextBox();
            this.Productlabel = new System.Windows.Forms.Label();
            this.txtMBProduct = new System.Windows.Forms.TextBox();
            this.Versionlabel = new System.Windows.Forms.Label();
            this.txtMBVersion = new System.Windows.Forms.TextBox();
            this.lblMBSerialNo = new System.Windows.Forms.Label();
            this.txtMBSerialNo = new System.Windows.Forms.TextBox();
            this.Processorinfolabel = new System.Windows.Forms.Label();
            this.lstviewCPUConfig = new System.Windows.Forms.ListView();
            this.Typecol = new System.Windows.Forms.ColumnHeader();
            this.Manufacturercol = new System.Windows.Forms.ColumnHeader();
            this.Versioncol = new System.Windows.Forms.ColumnHeader();
            this.Speedcol = new System.Windows.Forms.ColumnHeader();
            this.RAMinfolabel = new System.Windows.Forms.Label();
            this.lstviewMemory = new System.Windows.Forms.ListView();
            this.Slotcol = new System.Windows.Forms.ColumnHeader();
            this.RAMTypecol = new System.Windows.Forms.ColumnHeader();
            this.RAMSizecol = new System.Windows.Forms.ColumnHeader();
            this.RAMSpeedcol = new System.Windows.Forms.ColumnHeader();
            this.Diskdriveslabel = new System.Windows.Forms.Label();
            this.DiskListView = new System.Windows.Forms.ListView();
            this.Modelcol = new System.Windows.Forms.ColumnHeader();
            this.Serialcol = new System.Windows.Forms.ColumnHeader();
            this.Sizecol = new System.Windows.Forms.ColumnHeader();
            this.NVRAMaccessGrp = new CustomGroupBox.CustomGroupBox();
            this.Readbutton = new System.Windows.Forms.Button();
            this.Writebutton = new System.Windows.Forms.Button();
            this.Erasebuttton = new System.Windows.Forms.Button();
            this.Eventloghead = new System.Windows.Forms.TabPage();
            this.Eventlogtag = new System.Windows.Forms.Label();
            this.EventlogGrp = new CustomGroupBox.CustomGroupBox();
            this.lstviewEventLog = new System.Windows.Forms.ListView();
            this.colEvents = new System.Windows.Forms.ColumnHeader();
            this.colTime = new System.Windows.Forms.ColumnHeader();
            this.colSource = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.EventoperationGrp = new CustomGroupBox.CustomGroupBox();
            this.Refreshbutton1 = new System.Windows.Forms.Button();
            this.Clearlogbutton = new System.Windows.Forms.Button();
            this.Stoplogbutton = new System.Windows.Forms.Button();
            this.ExportDatabutton = new System.Windows.Forms.Button();
            this.Networkdiscoveryhead = new System.Windows.Forms.TabPage();
            this.NetWorkDiscoveryPanel = new System.Windows.Forms.Panel();
            this.NetworkDiscoveryLabel = new System.Windows.Forms.Label();
            this.NetworkdiscoveryGrp = new CustomGroupBox.CustomGroupBox();
            this.ScanGrp = new CustomGroupBox.CustomGroupBox();
            this.Startscanbutton = new System.Windows.Forms.Button();
            this.discoveryProgressBar = new System.Windows.Forms.ProgressBar();
            this.Addcomputerbutton = new System.Windows.Forms.Button();
            this.DiscoverclientGrp = new CustomGroupBox.CustomGroupBox();
            this.AuthenticationGrp = new CustomGroupBox.CustomGroupBox();
            this.Usernamelabel = new System.Windows.Forms.Label();
            this.usernameTextBox = new System.Windows.Forms.TextBox();
            this.Passwordlabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.discoveryListView = new System.Windows.Forms.ListView();
            this.DiscoverCompCol1 = new System.Windows.Forms.ColumnHeader();
            this.DiscoverCompCol2 = new System.Windows.Forms.ColumnHeader();
            this.Connectitemsbutton = new System.Windows.Forms.Button();
            this.Disconnectitemsbutton = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.treeviewContextMenuStrip.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.Tabcontrol.SuspendLayout();
            this.tabcontrol2.SuspendLayout();
            this.NetWorkDiscoveryPanel.SuspendLayout();
            this.SuspendLayout();
            // toolTip1
            // saveFileDialog
            // openFileDialog
            // ofdBootImage
            // treeImageList
            this.treeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeImageList.ImageStream")));
            // eventImageList
            this.eventImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("eventImageList.ImageStream")));
            // tabBackgroundImageList
            this.tabBackgroundImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("tabBackgroundImageList.ImageStream")));
            // connectionTabImageList
            this.connectionTabImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("connectionTabImageList.ImageStream")));
            // menuStrip1
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.fileToolStripMenuItem, this.editToolStripMenuItem1, this.languageToolStripMenuItem, this.helpToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
            // fileToolStripMenuItem
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.AddIntelAMTToolStripMenuItem, this.loadComputersToolStripMenuItem, this.saveComputersToolStripMenuItem, this.PrintToolStripMenuItem, this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // AddIntelAMTToolStripMenuItem
            this.AddIntelAMTToolStripMenuItem.Name = "AddIntelAMTToolStripMenuItem";
            this.AddIntelAMTToolStripMenuItem.Text = "&Add Computer...";
            this.AddIntelAMTToolStripMenuItem.Click += new System.EventHandler(this.AddIntelAMTToolStripMenuItem_Click);
            // loadComputersToolStripMenuItem
            this.loadComputersToolStripMenuItem.Name = "loadComputersToolStripMenuItem";
            this.loadComputersToolStripMenuItem.Text = "&Load Computers...";
            this.loadComputersToolStripMenuItem.Click += new System.EventHandler(this.loadComputersToolStripMenuItem_Click);
            // saveComputersToolStripMenuItem
            this.saveComputersToolStripMenuItem.Name = "saveComputersToolStripMenuItem";
            this.saveComputersToolStripMenuItem.Text = "&Save Computers...";
            this.saveComputersToolStripMenuItem.Click += new System.EventHandler(this.saveComputersToolStripMenuItem_Click);
            // PrintToolStripMenuItem
            this.PrintToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.PrintAssetsToolStripMenuItem, this.PrintPoliciesToolStripMenuItem, this.PrintAssetsPoliciesToolStripMenuItem});
            this.PrintToolStripMenuItem.Name = "PrintToolStripMenuItem";
            this.PrintToolStripMenuItem.Text = "&Print";
            // PrintAssetsToolStripMenuItem
            this.PrintAssetsToolStripMenuItem.Name = "PrintAssetsToolStripMenuItem";
            this.PrintAssetsToolStripMenuItem.Text = "Assets";
            this.PrintAssetsToolStripMenuItem.Click += new System.EventHandler(this.PrintAssetsToolStripMenuItem_Click);
            // PrintPoliciesToolStripMenuItem
            this.PrintPoliciesToolStripMenuItem.Name = "PrintPoliciesToolStripMenuItem";
            this.PrintPoliciesToolStripMenuItem.Text = "Policies";
            this.PrintPoliciesToolStripMenuItem.Click += new System.EventHandler(this.PrintPoliciesToolStripMenuItem_Click);
            // PrintAssetsPoliciesToolStripMenuItem
            this.PrintAssetsPoliciesToolStripMenuItem.Name = "PrintAssetsPoliciesToolStripMenuItem";
            this.PrintAssetsPoliciesToolStripMenuItem.Text = "Assets and Policies";
            this.PrintAssetsPoliciesToolStripMenuItem.Click += new System.EventHandler(this.PrintAssetsPoliciesToolStripMenuItem_Click);
            // exitToolStripMenuItem
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // editToolStripMenuItem1
            this.editToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.exportConfigToolStripMenuItem, this.exportMotherBoardSerialNoToolStripMenuItem});
            this.editToolStripMenuItem1.Name = "editToolStripMenuItem1";
            this.editToolStripMenuItem1.Text = "&Edit";
            // exportConfigToolStripMenuItem
            this.exportConfigToolStripMenuItem.Enabled = false;
            this.exportConfigToolStripMenuItem.Name = "exportConfigToolStripMenuItem";
            this.exportConfigToolStripMenuItem.Text = "Export &Configuration...";
            this.exportConfigToolStripMenuItem.Click += new System.EventHandler(this.exportConfigToolStripMenuItem_Click);
            // exportMotherBoardSerialNoToolStripMenuItem
            this.exportMotherBoardSerialNoToolStripMenuItem.Enabled = false;
            this.exportMotherBoardSerialNoToolStripMenuItem.Name = "exportMotherBoardSerialNoToolStripMenuItem";
            this.exportMotherBoardSerialNoToolStripMenuItem.Text = "Export &Motherboard Serial Numbers...";
            this.exportMotherBoardSerialNoToolStripMenuItem.Click += new System.EventHandler(this.exportMotherBoardSeriToolStripMenuItem_Click);
            // languageToolStripMenuItem
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.englishToolStripMenuItem, this.franceToolStripMenuItem, this.germanToolStripMenuItem, this.spanishToolStripMenuItem, this.italianToolStripMenuItem, this.russianToolStripMenuItem, this.japaneseToolStripMenuItem, this.chineseToolStripMenuItem1, this.brazilianPortugueseToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Text = "&Language";
            // englishToolStripMenuItem
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Text = "English";
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // franceToolStripMenuItem
            this.franceToolStripMenuItem.Name = "franceToolStripMenuItem";
            this.franceToolStripMenuItem.Text = "Français";
            this.franceToolStripMenuItem.Click += new System.EventHandler(this.franceToolStripMenuItem_Click);
            // germanToolStripMenuItem
            this.germanToolStripMenuItem.Name = "germanToolStripMenuItem";
            this.germanToolStripMenuItem.Text = "Deutsch";
            this.germanToolStripMenuItem.Click += new System.EventHandler(this.germanToolStripMenuItem_Click);
            // spanishToolStripMenuItem
            this.spanishToolStripMenuItem.Name = "spanishToolStripMenuItem";
            this.spanishToolStripMenuItem.Text = "Español";
            this.spanishToolStripMenuItem.Click += new System.EventHandler(this.spanishToolStripMenuItem_Click);
            // italianToolStripMenuItem
            this.italianToolStripMenuItem.Name = "italianToolStripMenuItem";
            this.italianToolStripMenuItem.Text = "Italiano";
            this.italianToolStripMenuItem.Click += new System.EventHandler(this.italianToolStripMenuItem_Click);
            // russianToolStripMenuItem
            this.russianToolStripMenuItem.Name = "russianToolStripMenuItem";
            this.russianToolStripMenuItem.Text = "Русский";
            this.russianToolStripMenuItem.Click += new System.EventHandler(this.russianToolStripMenuItem_Click);
            // japaneseToolStripMenuItem
            this.japaneseToolStripMenuItem.Name = "japaneseToolStripMenuItem";
            this.japaneseToolStripMenuItem.Text = "日本語";
            this.japaneseToolStripMenuItem.Click += new System.EventHandler(this.japaneseToolStripMenuItem_Click);
            // chineseToolStripMenuItem1
            this.chineseToolStripMenuItem1.Name = "chineseToolStripMenuItem1";
            this.chineseToolStripMenuItem1.Text = "中文(简体)";
            this.chineseToolStripMenuItem1.Click += new System.EventHandler(this.chineseToolStripMenuItem1_Click);
            // brazilianPortugueseToolStripMenuItem
            this.brazilianPortugueseToolStripMenuItem.Name = "brazilianPortugueseToolStripMenuItem";
            this.brazilianPortugueseToolStripMenuItem.Text = "Português (Brasil)";
            this.brazilianPortugueseToolStripMenuItem.Click += new System.EventHandler(this.brazilianPortugueseToolStripMenuItem_Click);
            // helpToolStripMenuItem
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.contentsToolStripMenuItem, this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // contentsToolStripMenuItem
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.Text = "&Contents";
            this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            // aboutToolStripMenuItem
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // contextMenuStrip1
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.connectToolStripMenuItem, this.disconnectToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // connectToolStripMenuItem
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // disconnectToolStripMenuItem
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Text = "Disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
            // treeviewContextMenuStrip
            this.treeviewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.connectToolStripMenuItem1, this.disconnectToolStripMenuItem1, this.removeComputerToolStripMenuItem, this.exportDataToolStripMenuItem});
            this.treeviewContextMenuStrip.Name = "treeviewContextMenuStrip";
            // connectToolStripMenuItem1
            this.connectToolStripMenuItem1.Name = "connectToolStripMenuItem1";
            this.connectToolStripMenuItem1.Text = "Connect";
            this.connectToolStripMenuItem1.Click += new System.EventHandler(this.connectToolStripMenuItem1_Click);
            // disconnectToolStripMenuItem1
            this.disconnectToolStripMenuItem1.Name = "disconnectToolStripMenuItem1";
            this.disconnectToolStripMenuItem1.Text = "Disconnect";
            this.disconnectToolStripMenuItem1.Click += new System.EventHandler(this.disconnectToolStripMenuItem1_Click);
            // removeComputerToolStripMenuItem
            this.removeComputerToolStripMenuItem.Name = "removeComputerToolStripMenuItem";
            this.removeComputerToolStripMenuItem.Text = "Remove Computer";
            this.removeComputerToolStripMenuItem.Click += new System.EventHandler(this.removeComputerToolStripMenuItem_Click);
            // exportDataToolStripMenuItem
            this.exportDataToolStripMenuItem.Name = "exportDataToolStripMenuItem";
            this.exportDataToolStripMenuItem.Text = "Export Configuration...";
            this.exportDataToolStripMenuItem.Click += new System.EventHandler(this.exportDataToolStripMenuItem_Click);
            // splitContainer1
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel2.Controls.Add(this.Tabcontrol);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Size = new System.Drawing.Size(1000, 676);
            this.splitContainer1.SplitterDistance = 230;
            // treeView1
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ContextMenuStrip = this.treeviewContextMenuStrip;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageList = this.treeImageList;
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(230, 676);
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            // Tabcontrol
            this.Tabcontrol.Controls.Add(this.Connectionsettingshead);
            this.Tabcontrol.Controls.Add(this.Systemdefensehead);
            this.Tabcontrol.Controls.Add(this.Remotecontrolhead);
            this.Tabcontrol.Controls.Add(this.Assetmnghead);
            this.Tabcontrol.Controls.Add(this.Eventloghead);
            this.Tabcontrol.Controls.Add(this.Networkdiscoveryhead);
            this.Tabcontrol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tabcontrol.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.Tabcontrol.ItemSize = new System.Drawing.Size(127, 37);
            this.Tabcontrol.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.Tabcontrol.Name = "Tabcontrol";
            this.Tabcontrol.Size = new System.Drawing.Size(766, 676);
            this.Tabcontrol.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabAMTControl_DrawItem);
            this.Tabcontrol.SelectedIndexChanged += new System.EventHandler(this.tabAMTControl_SelectedIndexChanged);
            // Connectionsettingshead
            this.Connectionsettingshead.Controls.Add(this.Connectionsettingstab);
            this.Connectionsettingshead.Controls.Add(this.ConnectionsettingsGrp);
            this.Connectionsettingshead.Location = new System.Drawing.Point(4, 41);
            this.Connectionsettingshead.Name = "Connectionsettingshead";
            this.Connectionsettingshead.Size = new System.Drawing.Size(758, 631);
            this.Connectionsettingshead.Text = "Connection";
            // Connectionsettingstab
            this.Connectionsettingstab.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.Connectionsettingstab.Location = new System.Drawing.Point(8, 8);
            this.Connectionsettingstab.Name = "Connectionsettingstab";
            this.Connectionsettingstab.Size = new System.Drawing.Size(740, 22);
            this.Connectionsettingstab.Text = "Connection Settings";
            // ConnectionsettingsGrp
            this.ConnectionsettingsGrp.Controls.Add(this.tabcontrol2);
            this.ConnectionsettingsGrp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ConnectionsettingsGrp.Location = new System.Drawing.Point(8, 36);
            this.ConnectionsettingsGrp.Name = "ConnectionsettingsGrp";
            this.ConnectionsettingsGrp.Size = new System.Drawing.Size(740, 586);
            this.ConnectionsettingsGrp.Text = "Connection Settings";
            // tabcontrol2
            this.tabcontrol2.Controls.Add(this.Connectiontab);
            this.tabcontrol2.Controls.Add(this.NWsettingstab);
            this.tabcontrol2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabcontrol2.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabcontrol2.ItemSize = new System.Drawing.Size(119, 33);
            this.tabcontrol2.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabcontrol2.Location = new System.Drawing.Point(10, 22);
            this.tabcontrol2.Name = "tabcontrol2";
            this.tabcontrol2.Size = new System.Drawing.Size(720, 554);
            this.tabcontrol2.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabcontrol2_DrawItem);
            // Connectiontab
            this.Connectiontab.Controls.Add(this.ConnectionGrp);
            this.Connectiontab.Controls.Add(this.GeneralinfoGrp);
            this.Connectiontab.Location = new System.Drawing.Point(4, 37);
            this.Connectiontab.Name = "Connectiontab";
            this.Connectiontab.Size = new System.Drawing.Size(712, 513);
            this.Connectiontab.Text = "Connection";
            // ConnectionGrp
            this.ConnectionGrp.Controls.Add(this.Hostnamelabel);
            this.ConnectionGrp.Controls.Add(this.txtHostName);
            this.ConnectionGrp.Controls.Add(this.Usernamelabel2);
            this.ConnectionGrp.Controls.Add(this.txtUserName);
            this.ConnectionGrp.Controls.Add(this.Passwrdlabel2);
            this.ConnectionGrp.Controls.Add(this.txtPassword);
            this.ConnectionGrp.Controls.Add(this.Connectbutton);
            this.ConnectionGrp.Location = new System.Drawing.Point(10, 10);
            this.ConnectionGrp.Name = "ConnectionGrp";
            this.ConnectionGrp.Size = new System.Drawing.Size(690, 130);
            this.ConnectionGrp.Text = "Connection";
            // Hostnamelabel
            this.Hostnamelabel.Location = new System.Drawing.Point(15, 28);
            this.Hostnamelabel.Name = "Hostnamelabel";
            this.Hostnamelabel.Size = new System.Drawing.Size(140, 20);
            this.Hostnamelabel.Text = "Host name:";
            // txtHostName
            this.txtHostName.Location = new System.Drawing.Point(160, 25);
            this.txtHostName.Name = "txtHostName";
            this.txtHostName.Size = new System.Drawing.Size(250, 20);
            // Usernamelabel2
            this.Usernamelabel2.Location = new System.Drawing.Point(15, 58);
            this.Usernamelabel2.Name = "Usernamelabel2";
            this.Usernamelabel2.Size = new System.Drawing.Size(140, 20);
            this.Usernamelabel2.Text = "User name:";
            // txtUserName
            this.txtUserName.Location = new System.Drawing.Point(160, 55);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(250, 20);
            // Passwrdlabel2
            this.Passwrdlabel2.Location = new System.Drawing.Point(15, 88);
            this.Passwrdlabel2.Name = "Passwrdlabel2";
            this.Passwrdlabel2.Size = new System.Drawing.Size(140, 20);
            this.Passwrdlabel2.Text = "Password:";
            // txtPassword
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Location = new System.Drawing.Point(160, 85);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(250, 20);
            // Connectbutton
            this.Connectbutton.Location = new System.Drawing.Point(440, 83);
            this.Connectbutton.Name = "Connectbutton";
            this.Connectbutton.Size = new System.Drawing.Size(140, 26);
            this.Connectbutton.Text = "Connect";
            this.Connectbutton.Click += new System.EventHandler(this.btnConnect_Click);
            // GeneralinfoGrp
            this.GeneralinfoGrp.Controls.Add(this.Versionlabel2);
            this.GeneralinfoGrp.Controls.Add(this.Versionunknownlbl);
            this.GeneralinfoGrp.Controls.Add(this.Biosversionlabel);
            this.GeneralinfoGrp.Controls.Add(this.BIOSversionunknownlabel);
            this.GeneralinfoGrp.Controls.Add(this.Useraccountslabel);
            this.GeneralinfoGrp.Controls.Add(this.Useraccunknownlabel);
            this.GeneralinfoGrp.Controls.Add(this.Viewaccountsbutton);
            this.GeneralinfoGrp.Controls.Add(this.Webinterfacelabel);
            this.GeneralinfoGrp.Controls.Add(this.linkHTTPInterface);
            this.GeneralinfoGrp.Location = new System.Drawing.Point(10, 150);
            this.GeneralinfoGrp.Name = "GeneralinfoGrp";
            this.GeneralinfoGrp.Size = new System.Drawing.Size(690, 160);
            this.GeneralinfoGrp.Text = "General Information";
            this.GeneralinfoGrp.Enter += new System.EventHandler(this.GeneralinfoGrp_Enter);
            // Versionlabel2
            this.Versionlabel2.Location = new System.Drawing.Point(15, 28);
            this.Versionlabel2.Name = "Versionlabel2";
            this.Versionlabel2.Size = new System.Drawing.Size(140, 20);
            this.Versionlabel2.Text = "AMT version:";
            // Versionunknownlbl
            this.Versionunknownlbl.Location = new System.Drawing.Point(160, 28);
            this.Versionunknownlbl.Name = "Versionunknownlbl";
            this.Versionunknownlbl.Size = new System.Drawing.Size(270, 20);
            this.Versionunknownlbl.Text = "Unknown";
            // Biosversionlabel
            this.Biosversionlabel.Location = new System.Drawing.Point(15, 58);
            this.Biosversionlabel.Name = "Biosversionlabel";
            this.Biosversionlabel.Size = new System.Drawing.Size(140, 20);
            this.Biosversionlabel.Text = "BIOS version:";
            // BIOSversionunknownlabel
            this.BIOSversionunknownlabel.Location = new System.Drawing.Point(160, 58);
            this.BIOSversionunknownlabel.Name = "BIOSversionunknownlabel";
            this.BIOSversionunknownlabel.Size = new System.Drawing.Size(270, 20);
            this.BIOSversionunknownlabel.Text = "Unknown";
            // Useraccountslabel
            this.Useraccountslabel.Location = new System.Drawing.Point(15, 88);
            this.Useraccountslabel.Name = "Useraccountslabel";
            this.Useraccountslabel.Size = new System.Drawing.Size(140, 20);
            this.Useraccountslabel.Text = "User accounts:";
            // Useraccunknownlabel
            this.Useraccunknownlabel.Location = new System.Drawing.Point(160, 88);
            this.Useraccunknownlabel.Name = "Useraccunknownlabel";
            this.Useraccunknownlabel.Size = new System.Drawing.Size(270, 20);
            this.Useraccunknownlabel.Text = "Unknown";
            // Viewaccountsbutton
            this.Viewaccountsbutton.Enabled = false;
            this.Viewaccountsbutton.Location = new System.Drawing.Point(440, 83);
            this.Viewaccountsbutton.Name = "Viewaccountsbutton";
            this.Viewaccountsbutton.Size = new System.Drawing.Size(140, 26);
            this.Viewaccountsbutton.Text = "User Accounts...";
            this.Viewaccountsbutton.Click += new System.EventHandler(this.btnViewUsrAcc_Click);
            // Webinterfacelabel
            this.Webinterfacelabel.Location = new System.Drawing.Point(15, 118);
            this.Webinterfacelabel.Name = "Webinterfacelabel";
            this.Webinterfacelabel.Size = new System.Drawing.Size(140, 20);
            this.Webinterfacelabel.Text = "Web interface:";
            // linkHTTPInterface
            this.linkHTTPInterface.Location = new System.Drawing.Point(160, 118);
            this.linkHTTPInterface.Name = "linkHTTPInterface";
            this.linkHTTPInterface.Size = new System.Drawing.Size(380, 20);
            this.linkHTTPInterface.Text = "Not available";
            this.linkHTTPInterface.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHTTPInterface_LinkClicked);
            // NWsettingstab
            this.NWsettingstab.Controls.Add(this.NetworksettingsGrp);
            this.NWsettingstab.Location = new System.Drawing.Point(4, 37);
            this.NWsettingstab.Name = "NWsettingstab";
            this.NWsettingstab.Size = new System.Drawing.Size(712, 513);
            this.NWsettingstab.Text = "Network";
            // NetworksettingsGrp
            this.NetworksettingsGrp.Controls.Add(this.Networkradio1);
            this.NetworksettingsGrp.Controls.Add(this.Networkradio2);
            this.NetworksettingsGrp.Controls.Add(this.Ipaddresslabel);
            this.NetworksettingsGrp.Controls.Add(this.txtIPAddr);
            this.NetworksettingsGrp.Controls.Add(this.Subnetmasklabel);
            this.NetworksettingsGrp.Controls.Add(this.txtSubnetMask);
            this.NetworksettingsGrp.Controls.Add(this.Gatewaylabel);
            this.NetworksettingsGrp.Controls.Add(this.txtGateway);
            this.NetworksettingsGrp.Controls.Add(this.Primarylabel);
            this.NetworksettingsGrp.Controls.Add(this.txtPrimaryDNS);
            this.NetworksettingsGrp.Controls.Add(this.Secondarylabel);
            this.NetworksettingsGrp.Controls.Add(this.txtSecondaryDNS);
            this.NetworksettingsGrp.Controls.Add(this.Applysettingsbutton);
            this.NetworksettingsGrp.Location = new System.Drawing.Point(10, 10);
            this.NetworksettingsGrp.Name = "NetworksettingsGrp";
            this.NetworksettingsGrp.Size = new System.Drawing.Size(690, 250);
            this.NetworksettingsGrp.Text = "Network Settings";
            // Networkradio1
            this.Networkradio1.Checked = true;
            this.Networkradio1.Location = new System.Drawing.Point(15, 25);
            this.Networkradio1.Name = "Networkradio1";
            this.Networkradio1.Size = new System.Drawing.Size(400, 20);
            this.Networkradio1.Text = "Obtain an address automatically (DHCP)";
            this.Networkradio1.CheckedChanged += new System.EventHandler(this.radDHCP_CheckedChanged);
            // Networkradio2
            this.Networkradio2.Location = new System.Drawing.Point(15, 50);
            this.Networkradio2.Name = "Networkradio2";
            this.Networkradio2.Size = new System.Drawing.Size(400, 20);
            this.Networkradio2.Text = "Use the following address";
            this.Networkradio2.CheckedChanged += new System.EventHandler(this.radStaticIP_CheckedChanged);
            // Ipaddresslabel
            this.Ipaddresslabel.Location = new System.Drawing.Point(35, 85);
            this.Ipaddresslabel.Name = "Ipaddresslabel";
            this.Ipaddresslabel.Size = new System.Drawing.Size(160, 20);
            this.Ipaddresslabel.Text = "IP address:";
            // txtIPAddr
            this.txtIPAddr.Enabled = false;
            this.txtIPAddr.Location = new System.Drawing.Point(200, 82);
            this.txtIPAddr.Name = "txtIPAddr";
            this.txtIPAddr.Size = new System.Drawing.Size(150, 20);
            // Subnetmasklabel
            this.Subnetmasklabel.Location = new System.Drawing.Point(35, 115);
            this.Subnetmasklabel.Name = "Subnetmasklabel";
            this.Subnetmasklabel.Size = new System.Drawing.Size(160, 20);
            this.Subnetmasklabel.Text = "Subnet mask:";
            // txtSubnetMask
            this.txtSubnetMask.Enabled = false;
            this.txtSubnetMask.Location = new System.Drawing.Point(200, 112);
            this.txtSubnetMask.Name = "txtSubnetMask";
            this.txtSubnetMask.Size = new System.Drawing.Size(150, 20);
            // Gatewaylabel
            this.Gatewaylabel.Location = new System.Drawing.Point(35, 145);
            this.Gatewaylabel.Name = "Gatewaylabel";
            this.Gatewaylabel.Size = new System.Drawing.Size(160, 20);
            this.Gatewaylabel.Text = "Default gateway:";
            // txtGateway
            this.txtGateway.Enabled = false;
            this.txtGateway.Location = new System.Drawing.Point(200, 142);
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.Size = new System.Drawing.Size(150, 20);
            // Primarylabel
            this.Primarylabel.Location = new System.Drawing.Point(35, 175);
            this.Primarylabel.Name = "Primarylabel";
            this.Primarylabel.Size = new System.Drawing.Size(160, 20);
            this.Primarylabel.Text = "Preferred DNS server:";
            // txtPrimaryDNS
            this.txtPrimaryDNS.Enabled = false;
            this.txtPrimaryDNS.Location = new System.Drawing.Point(200, 172);
            this.txtPrimaryDNS.Name = "txtPrimaryDNS";
            this.txtPrimaryDNS.Size = new System.Drawing.Size(150, 20);
            // Secondarylabel
            this.Secondarylabel.Location = new System.Drawing.Point(35, 205);
            this.Secondarylabel.Name = "Secondarylabel";
            this.Secondarylabel.Size = new System.Drawing.Size(160, 20);
            this.Secondarylabel.Text = "Alternate DNS server:";
            // txtSecondaryDNS
            this.txtSecondaryDNS.Enabled = false;
            this.txtSecondaryDNS.Location = new System.Drawing.Point(200, 202);
            this.txtSecondaryDNS.Name = "txtSecondaryDNS";
            this.txtSecondaryDNS.Size = new System.Drawing.Size(150, 20);
            // Applysettingsbutton
            this.Applysettingsbutton.Enabled = false;
            this.Applysettingsbutton.Location = new System.Drawing.Point(440, 200);
            this.Applysettingsbutton.Name = "Applysettingsbutton";
            this.Applysettingsbutton.Size = new System.Drawing.Size(140, 26);
            this.Applysettingsbutton.Text = "Apply Settings";
            this.Applysettingsbutton.Click += new System.EventHandler(this.btnApplyNWSettings_Click);
            // Systemdefensehead
            this.Systemdefensehead.Controls.Add(this.Systemdefensetab);
            this.Systemdefensehead.Controls.Add(this.SystemdefenseGrp);
            this.Systemdefensehead.Location = new System.Drawing.Point(4, 41);
            this.Systemdefensehead.Name = "Systemdefensehead";
            this.Systemdefensehead.Size = new System.Drawing.Size(758, 631);
            this.Systemdefensehead.Text = "System Defense";
            // Systemdefensetab
            this.Systemdefensetab.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.Systemdefensetab.Location = new System.Drawing.Point(8, 8);
            this.Systemdefensetab.Name = "Systemdefensetab";
            this.Systemdefensetab.Size = new System.Drawing.Size(740, 22);
            this.Systemdefensetab.Text = "System Defense";
            // SystemdefenseGrp
            this.SystemdefenseGrp.Controls.Add(this.FiltersGrp);
            this.SystemdefenseGrp.Controls.Add(this.FilteroperationsGrp);
            this.SystemdefenseGrp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SystemdefenseGrp.Location = new System.Drawing.Point(8, 36);
            this.SystemdefenseGrp.Name = "SystemdefenseGrp";
            this.SystemdefenseGrp.Size = new System.Drawing.Size(740, 586);
            this.SystemdefenseGrp.Text = "System Defense";
            // FiltersGrp
            this.FiltersGrp.Controls.Add(this.Nopingcheck);
            this.FiltersGrp.Controls.Add(this.Antispoofingcheck);
            this.FiltersGrp.Controls.Add(this.LocalinternetGrp);
            this.FiltersGrp.Enabled = false;
            this.FiltersGrp.Location = new System.Drawing.Point(10, 22);
            this.FiltersGrp.Name = "FiltersGrp";
            this.FiltersGrp.Size = new System.Drawing.Size(720, 300);
            this.FiltersGrp.Text = "Filters";
            // Nopingcheck
            this.Nopingcheck.Location = new System.Drawing.Point(15, 25);
            this.Nopingcheck.Name = "Nopingcheck";
            this.Nopingcheck.Size = new System.Drawing.Size(400, 20);
            this.Nopingcheck.Text = "No ping";
            // Antispoofingcheck
            this.Antispoofingcheck.Location = new System.Drawing.Point(15, 50);
            this.Antispoofingcheck.Name = "Antispoofingcheck";
            this.Antispoofingcheck.Size = new System.Drawing.Size(400, 20);
            this.Antispoofingcheck.Text = "Anti-spoofing";
            // LocalinternetGrp
            this.LocalinternetGrp.Controls.Add(this.Nointernetradio);
            this.LocalinternetGrp.Controls.Add(this.Blockservicesradio);
            this.LocalinternetGrp.Controls.Add(this.Selectservicesbutton);
            this.LocalinternetGrp.Controls.Add(this.Allowservicesradio);
            this.LocalinternetGrp.Controls.Add(this.Allowselectservicesbutton);
            this.LocalinternetGrp.Controls.Add(this.Norestrictionradio);
            this.LocalinternetGrp.Location = new System.Drawing.Point(15, 80);
            this.LocalinternetGrp.Name = "LocalinternetGrp";
            this.LocalinternetGrp.Size = new System.Drawing.Size(690, 205);
            this.LocalinternetGrp.Text = "Network Traffic";
            // Nointernetradio
            this.Nointernetradio.Location = new System.Drawing.Point(15, 25);
            this.Nointernetradio.Name = "Nointernetradio";
            this.Nointernetradio.Size = new System.Drawing.Size(400, 20);
            this.Nointernetradio.Text = "No Internet access";
            // Blockservicesradio
            this.Blockservicesradio.Location = new System.Drawing.Point(15, 62);
            this.Blockservicesradio.Name = "Blockservicesradio";
            this.Blockservicesradio.Size = new System.Drawing.Size(300, 20);
            this.Blockservicesradio.Text = "Block selected services";
            this.Blockservicesradio.CheckedChanged += new System.EventHandler(this.CheckLimitedServices_CheckedChanged);
            // Selectservicesbutton
            this.Selectservicesbutton.Enabled = false;
            this.Selectservicesbutton.Location = new System.Drawing.Point(330, 59);
            this.Selectservicesbutton.Name = "Selectservicesbutton";
            this.Selectservicesbutton.Size = new System.Drawing.Size(160, 26);
            this.Selectservicesbutton.Text = "Services...";
            this.Selectservicesbutton.Click += new System.EventHandler(this.SelectDesiredAcess_Click);
            // Allowservicesradio
            this.Allowservicesradio.Location = new System.Drawing.Point(15, 102);
            this.Allowservicesradio.Name = "Allowservicesradio";
            this.Allowservicesradio.Size = new System.Drawing.Size(300, 20);
            this.Allowservicesradio.Text = "Allow only selected services";
            this.Allowservicesradio.CheckedChanged += new System.EventHandler(this.AllowLimitedServices_CheckedChanged);
            // Allowselectservicesbutton
            this.Allowselectservicesbutton.Enabled = false;
            this.Allowselectservicesbutton.Location = new System.Drawing.Point(330, 99);
            this.Allowselectservicesbutton.Name = "Allowselectservicesbutton";
            this.Allowselectservicesbutton.Size = new System.Drawing.Size(160, 26);
            this.Allowselectservicesbutton.Text = "Services...";
            this.Allowselectservicesbutton.Click += new System.EventHandler(this.AllowSelectedService_Click);
            // Norestrictionradio
            this.Norestrictionradio.Location = new System.Drawing.Point(15, 142);
            this.Norestrictionradio.Name = "Norestrictionradio";
            this.Norestrictionradio.Size = new System.Drawing.Size(400, 20);
            this.Norestrictionradio.Text = "No restriction";
            // FilteroperationsGrp
            this.FilteroperationsGrp.Controls.Add(this.Refreshbutton);
            this.FilteroperationsGrp.Controls.Add(this.Applychangesbutton);
            this.FilteroperationsGrp.Controls.Add(this.Applypolicybutton);
            this.FilteroperationsGrp.Enabled = false;
            this.FilteroperationsGrp.Location = new System.Drawing.Point(10, 332);
            this.FilteroperationsGrp.Name = "FilteroperationsGrp";
            this.FilteroperationsGrp.Size = new System.Drawing.Size(720, 70);
            this.FilteroperationsGrp.Text = "Policy";
            // Refreshbutton
            this.Refreshbutton.Enabled = false;
            this.Refreshbutton.Location = new System.Drawing.Point(15, 28);
            this.Refreshbutton.Name = "Refreshbutton";
            this.Refreshbutton.Size = new System.Drawing.Size(140, 26);
            this.Refreshbutton.Text = "Refresh";
            this.Refreshbutton.Click += new System.EventHandler(this.btnNwPolicyRefreshButton_Click);
            // Applychangesbutton
            this.Applychangesbutton.Enabled = false;
            this.Applychangesbutton.Location = new System.Drawing.Point(170, 28);
            this.Applychangesbutton.Name = "Applychangesbutton";
            this.Applychangesbutton.Size = new System.Drawing.Size(140, 26);
            this.Applychangesbutton.Text = "Apply";
            this.Applychangesbutton.Click += new System.EventHandler(this.applyPolicyButton_Click);
            // Applypolicybutton
            this.Applypolicybutton.Enabled = false;
            this.Applypolicybutton.Location = new System.Drawing.Point(325, 28);
            this.Applypolicybutton.Name = "Applypolicybutton";
            this.Applypolicybutton.Size = new System.Drawing.Size(180, 26);
            this.Applypolicybutton.Text = "Apply to Checked";
            this.Applypolicybutton.Click += new System.EventHandler(this.ApplyAllPolicy_Click);
            // Remotecontrolhead
            this.Remotecontrolhead.Controls.Add(this.Remotecontroltab);
            this.Remotecontrolhead.Controls.Add(this.RemotecontrolGrp);
            this.Remotecontrolhead.Location = new System.Drawing.Point(4, 41);
            this.Remotecontrolhead.Name = "Remotecontrolhead";
            this.Remotecontrolhead.Size = new System.Drawing.Size(758, 631);
            this.Remotecontrolhead.Text = "Remote Control";
            // Remotecontroltab
            this.Remotecontroltab.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.Remotecontroltab.Location = new System.Drawing.Point(8, 8);
            this.Remotecontroltab.Name = "Remotecontroltab";
            this.Remotecontroltab.Size = new System.Drawing.Size(740, 22);
            this.Remotecontroltab.Text = "Remote Control";
            // RemotecontrolGrp
            this.RemotecontrolGrp.Controls.Add(this.BoottargetimageGrp);
            this.RemotecontrolGrp.Controls.Add(this.CtrlcommandsGrp);
            this.RemotecontrolGrp.Controls.Add(this.CurrentstateGrp);
            this.RemotecontrolGrp.Controls.Add(this.Notelabel);
            this.RemotecontrolGrp.Controls.Add(this.Remotectrlbutton);
            this.RemotecontrolGrp.Controls.Add(this.Controlallbutton);
            this.RemotecontrolGrp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.RemotecontrolGrp.Location = new System.Drawing.Point(8, 36);
            this.RemotecontrolGrp.Name = "RemotecontrolGrp";
            this.RemotecontrolGrp.Size = new System.Drawing.Size(740, 586);
            this.RemotecontrolGrp.Text = "Remote Control";
            // BoottargetimageGrp
            this.BoottargetimageGrp.Controls.Add(this.Bootimagecheck);
            this.BoottargetimageGrp.Controls.Add(this.SettargetimageGrp);
            this.BoottargetimageGrp.Controls.Add(this.SetnetworkportGrp);
            this.BoottargetimageGrp.Location = new System.Drawing.Point(10, 22);
            this.BoottargetimageGrp.Name = "BoottargetimageGrp";
            this.BoottargetimageGrp.Size = new System.Drawing.Size(720, 190);
            this.BoottargetimageGrp.Text = "Boot Target";
            this.BoottargetimageGrp.Enter += new System.EventHandler(this.BoottargetimageGrp_Enter);
            // Bootimagecheck
            this.Bootimagecheck.Location = new System.Drawing.Point(15, 22);
            this.Bootimagecheck.Name = "Bootimagecheck";
            this.Bootimagecheck.Size = new System.Drawing.Size(400, 20);
            this.Bootimagecheck.Text = "Boot from a redirected drive";
            this.Bootimagecheck.CheckedChanged += new System.EventHandler(this.checkBootImage_CheckedChanged);
            this.Bootimagecheck.EnabledChanged += new System.EventHandler(this.checkBootImage_EnabledChanged);
            // SettargetimageGrp
            this.SettargetimageGrp.Controls.Add(this.Floppyradio);
            this.SettargetimageGrp.Controls.Add(this.CDradio);
            this.SettargetimageGrp.Controls.Add(this.Imageradio);
            this.SettargetimageGrp.Controls.Add(this.btnImageSelect);
            this.SettargetimageGrp.Location = new System.Drawing.Point(15, 48);
            this.SettargetimageGrp.Name = "SettargetimageGrp";
            this.SettargetimageGrp.Size = new System.Drawing.Size(340, 130);
            this.SettargetimageGrp.Text = "Boot Device";
            // Floppyradio
            this.Floppyradio.Location = new System.Drawing.Point(15, 25);
            this.Floppyradio.Name = "Floppyradio";
            this.Floppyradio.Size = new System.Drawing.Size(200, 20);
            this.Floppyradio.Text = "Floppy drive";
            this.Floppyradio.CheckedChanged += new System.EventHandler(this.RadioFloppy_CheckedChanged);
            // CDradio
            this.CDradio.Location = new System.Drawing.Point(15, 55);
            this.CDradio.Name = "CDradio";
            this.CDradio.Size = new System.Drawing.Size(200, 20);
            this.CDradio.Text = "CD-ROM drive";
            this.CDradio.CheckedChanged += new System.EventHandler(this.RadioCD_CheckedChanged);
            // Imageradio
            this.Imageradio.Location = new System.Drawing.Point(15, 85);
            this.Imageradio.Name = "Imageradio";
            this.Imageradio.Size = new System.Drawing.Size(200, 20);
            this.Imageradio.Text = "Image file";
            this.Imageradio.CheckedChanged += new System.EventHandler(this.radioImageFile_CheckedChanged);
            // btnImageSelect
            this.btnImageSelect.Enabled = false;
            this.btnImageSelect.Location = new System.Drawing.Point(225, 82);
            this.btnImageSelect.Name = "btnImageSelect";
            this.btnImageSelect.Size = new System.Drawing.Size(100, 26);
            this.btnImageSelect.Text = "Browse...";
            this.btnImageSelect.Click += new System.EventHandler(this.btnImageSelect_Click);
            // SetnetworkportGrp
            this.SetnetworkportGrp.Controls.Add(this.TCPradio);
            this.SetnetworkportGrp.Controls.Add(this.TLSradio);
            this.SetnetworkportGrp.Location = new System.Drawing.Point(365, 48);
            this.SetnetworkportGrp.Name = "SetnetworkportGrp";
            this.SetnetworkportGrp.Size = new System.Drawing.Size(340, 130);
            this.SetnetworkportGrp.Text = "Network Port";
            // TCPradio
            this.TCPradio.Location = new System.Drawing.Point(15, 25);
            this.TCPradio.Name = "TCPradio";
            this.TCPradio.Size = new System.Drawing.Size(200, 20);
            this.TCPradio.Text = "TCP";
            this.TCPradio.CheckedChanged += new System.EventHandler(this.radTCPPort_CheckedChanged);
            // TLSradio
            this.TLSradio.Location = new System.Drawing.Point(15, 55);
            this.TLSradio.Name = "TLSradio";
            this.TLSradio.Size = new System.Drawing.Size(200, 20);
            this.TLSradio.Text = "TLS";
            this.TLSradio.CheckedChanged += new System.EventHandler(this.radTLSPort_CheckedChanged);
            // CtrlcommandsGrp
            this.CtrlcommandsGrp.Controls.Add(this.Turnonradio);
            this.CtrlcommandsGrp.Controls.Add(this.Turnoffradio);
            this.CtrlcommandsGrp.Controls.Add(this.Biosradio);
            this.CtrlcommandsGrp.Controls.Add(this.Cyclepowerradio);
            this.CtrlcommandsGrp.Controls.Add(this.Resetradio);
            this.CtrlcommandsGrp.Controls.Add(this.checkConsoleNeeded);
            this.CtrlcommandsGrp.Enabled = false;
            this.CtrlcommandsGrp.Location = new System.Drawing.Point(10, 222);
            this.CtrlcommandsGrp.Name = "CtrlcommandsGrp";
            this.CtrlcommandsGrp.Size = new System.Drawing.Size(350, 200);
            this.CtrlcommandsGrp.Text = "Commands";
            // Turnonradio
            this.Turnonradio.Location = new System.Drawing.Point(15, 25);
            this.Turnonradio.Name = "Turnonradio";
            this.Turnonradio.Size = new System.Drawing.Size(300, 20);
            this.Turnonradio.Text = "Turn on";
            this.Turnonradio.CheckedChanged += new System.EventHandler(this.radPwrOn_CheckedChanged_1);
            // Turnoffradio
            this.Turnoffradio.Location = new System.Drawing.Point(15, 50);
            this.Turnoffradio.Name = "Turnoffradio";
            this.Turnoffradio.Size = new System.Drawing.Size(300, 20);
            this.Turnoffradio.Text = "Turn off";
            this.Turnoffradio.CheckedChanged += new System.EventHandler(this.radPwrOff_CheckedChanged);
            // Biosradio
            this.Biosradio.Location = new System.Drawing.Point(15, 75);
            this.Biosradio.Name = "Biosradio";
            this.Biosradio.Size = new System.Drawing.Size(300, 20);
            this.Biosradio.Text = "Boot to BIOS setup";
            this.Biosradio.CheckedChanged += new System.EventHandler(this.radioBIOS_CheckedChanged);
            // Cyclepowerradio
            this.Cyclepowerradio.Location = new System.Drawing.Point(15, 100);
            this.Cyclepowerradio.Name = "Cyclepowerradio";
            this.Cyclepowerradio.Size = new System.Drawing.Size(300, 20);
            this.Cyclepowerradio.Text = "Power cycle";
            this.Cyclepowerradio.CheckedChanged += new System.EventHandler(this.radCyclePwr_CheckedChanged);
            // Resetradio
            this.Resetradio.Location = new System.Drawing.Point(15, 125);
            this.Resetradio.Name = "Resetradio";
            this.Resetradio.Size = new System.Drawing.Size(300, 20);
            this.Resetradio.Text = "Reset";
            this.Resetradio.CheckedChanged += new System.EventHandler(this.radReset_CheckedChanged);
            // checkConsoleNeeded
            this.checkConsoleNeeded.Location = new System.Drawing.Point(15, 160);
            this.checkConsoleNeeded.Name = "checkConsoleNeeded";
            this.checkConsoleNeeded.Size = new System.Drawing.Size(300, 20);
            this.checkConsoleNeeded.Text = "Show console";
            // CurrentstateGrp
            this.CurrentstateGrp.Controls.Add(this.Currentstatelabel);
            this.CurrentstateGrp.Controls.Add(this.Remoterefreshbutton);
            this.CurrentstateGrp.Location = new System.Drawing.Point(370, 222);
            this.CurrentstateGrp.Name = "CurrentstateGrp";
            this.CurrentstateGrp.Size = new System.Drawing.Size(360, 110);
            this.CurrentstateGrp.Text = "Power State";
            // Currentstatelabel
            this.Currentstatelabel.Location = new System.Drawing.Point(15, 30);
            this.Currentstatelabel.Name = "Currentstatelabel";
            this.Currentstatelabel.Size = new System.Drawing.Size(330, 20);
            this.Currentstatelabel.Text = "Unknown";
            // Remoterefreshbutton
            this.Remoterefreshbutton.Enabled = false;
            this.Remoterefreshbutton.Location = new System.Drawing.Point(15, 65);
            this.Remoterefreshbutton.Name = "Remoterefreshbutton";
            this.Remoterefreshbutton.Size = new System.Drawing.Size(140, 26);
            this.Remoterefreshbutton.Text = "Refresh";
            this.Remoterefreshbutton.Click += new System.EventHandler(this.btnGetState_Click);
            // Notelabel
            this.Notelabel.Location = new System.Drawing.Point(10, 432);
            this.Notelabel.Name = "Notelabel";
            this.Notelabel.Size = new System.Drawing.Size(720, 40);
            this.Notelabel.Text = "Note: a power command ends the programs running on the system.";
            // Remotectrlbutton
            this.Remotectrlbutton.Enabled = false;
            this.Remotectrlbutton.Location = new System.Drawing.Point(10, 480);
            this.Remotectrlbutton.Name = "Remotectrlbutton";
            this.Remotectrlbutton.Size = new System.Drawing.Size(160, 26);
            this.Remotectrlbutton.Text = "Send";
            this.Remotectrlbutton.Click += new System.EventHandler(this.btnRemoteControl_Click);
            // Controlallbutton
            this.Controlallbutton.Enabled = false;
            this.Controlallbutton.Location = new System.Drawing.Point(185, 480);
            this.Controlallbutton.Name = "Controlallbutton";
            this.Controlallbutton.Size = new System.Drawing.Size(200, 26);
            this.Controlallbutton.Text = "Control Checked";
            this.Controlallbutton.Click += new System.EventHandler(this.btnControlSelected_Click);
            // Assetmnghead
            this.Assetmnghead.Controls.Add(this.AssetMngtab);
            this.Assetmnghead.Controls.Add(this.AssetmngGrp);
            this.Assetmnghead.Location = new System.Drawing.Point(4, 41);
            this.Assetmnghead.Name = "Assetmnghead";
            this.Assetmnghead.Size = new System.Drawing.Size(758, 631);
            this.Assetmnghead.Text = "Assets";
            // AssetMngtab
            this.AssetMngtab.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.AssetMngtab.Location = new System.Drawing.Point(8, 8);
            this.AssetMngtab.Name = "AssetMngtab";
            this.AssetMngtab.Size = new System.Drawing.Size(740, 22);
            this.AssetMngtab.Text = "Asset Management";
            // AssetmngGrp
            this.AssetmngGrp.Controls.Add(this.MotherboardGrp);
            this.AssetmngGrp.Controls.Add(this.Processorinfolabel);
            this.AssetmngGrp.Controls.Add(this.lstviewCPUConfig);
            this.AssetmngGrp.Controls.Add(this.RAMinfolabel);
            this.AssetmngGrp.Controls.Add(this.lstviewMemory);
            this.AssetmngGrp.Controls.Add(this.Diskdriveslabel);
            this.AssetmngGrp.Controls.Add(this.DiskListView);
            this.AssetmngGrp.Controls.Add(this.NVRAMaccessGrp);
            this.AssetmngGrp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.AssetmngGrp.Location = new System.Drawing.Point(8, 36);
            this.AssetmngGrp.Name = "AssetmngGrp";
            this.AssetmngGrp.Size = new System.Drawing.Size(740, 586);
            this.AssetmngGrp.Text = "Hardware Assets";
            // MotherboardGrp
            this.MotherboardGrp.Controls.Add(this.Manufacturerlabel);
            this.MotherboardGrp.Controls.Add(this.txtMBManu);
            this.MotherboardGrp.Controls.Add(this.Productlabel);
            this.MotherboardGrp.Controls.Add(this.txtMBProduct);
            this.MotherboardGrp.Controls.Add(this.Versionlabel);
            this.MotherboardGrp.Controls.Add(this.txtMBVersion);
            this.MotherboardGrp.Controls.Add(this.lblMBSerialNo);
            this.MotherboardGrp.Controls.Add(this.txtMBSerialNo);
            this.MotherboardGrp.Location = new System.Drawing.Point(10, 22);
            this.MotherboardGrp.Name = "MotherboardGrp";
            this.MotherboardGrp.Size = new System.Drawing.Size(720, 100);
            this.MotherboardGrp.Text = "Motherboard";
            // Manufacturerlabel
            this.Manufacturerlabel.Location = new System.Drawing.Point(15, 28);
            this.Manufacturerlabel.Name = "Manufacturerlabel";
            this.Manufacturerlabel.Size = new System.Drawing.Size(100, 20);
            this.Manufacturerlabel.Text = "Manufacturer:";
            // txtMBManu
            this.txtMBManu.ReadOnly = true;
            this.txtMBManu.Location = new System.Drawing.Point(120, 25);
            this.txtMBManu.Name = "txtMBManu";
            this.txtMBManu.Size = new System.Drawing.Size(220, 20);
            // Productlabel
            this.Productlabel.Location = new System.Drawing.Point(370, 28);
            this.Productlabel.Name = "Productlabel";
            this.Productlabel.Size = new System.Drawing.Size(100, 20);
            this.Productlabel.Text = "Product:";
            // txtMBProduct
            this.txtMBProduct.ReadOnly = true;
            this.txtMBProduct.Location = new System.Drawing.Point(475, 25);
            this.txtMBProduct.Name = "txtMBProduct";
            this.txtMBProduct.Size = new System.Drawing.Size(220, 20);
            // Versionlabel
            this.Versionlabel.Location = new System.Drawing.Point(15, 63);
            this.Versionlabel.Name = "Versionlabel";
            this.Versionlabel.Size = new System.Drawing.Size(100, 20);
            this.Versionlabel.Text = "Version:";
            // txtMBVersion
            this.txtMBVersion.ReadOnly = true;
            this.txtMBVersion.Location = new System.Drawing.Point(120, 60);
            this.txtMBVersion.Name = "txtMBVersion";
            this.txtMBVersion.Size = new System.Drawing.Size(220, 20);
            // lblMBSerialNo
            this.lblMBSerialNo.Location = new System.Drawing.Point(370, 63);
            this.lblMBSerialNo.Name = "lblMBSerialNo";
            this.lblMBSerialNo.Size = new System.Drawing.Size(100, 20);
            this.lblMBSerialNo.Text = "Serial number:";
            // txtMBSerialNo
            this.txtMBSerialNo.ReadOnly = true;
            this.txtMBSerialNo.Location = new System.Drawing.Point(475, 60);
            this.txtMBSerialNo.Name = "txtMBSerialNo";
            this.txtMBSerialNo.Size = new System.Drawing.Size(220, 20);
            // Processorinfolabel
            this.Processorinfolabel.Location = new System.Drawing.Point(10, 130);
            this.Processorinfolabel.Name = "Processorinfolabel";
            this.Processorinfolabel.Size = new System.Drawing.Size(300, 18);
            this.Processorinfolabel.Text = "Processors";
            // lstviewCPUConfig
            this.lstviewCPUConfig.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.Typecol, this.Manufacturercol, this.Versioncol, this.Speedcol});
            this.lstviewCPUConfig.FullRowSelect = true;
            this.lstviewCPUConfig.View = System.Windows.Forms.View.Details;
            this.lstviewCPUConfig.OwnerDraw = true;
            this.lstviewCPUConfig.Location = new System.Drawing.Point(10, 150);
            this.lstviewCPUConfig.Name = "lstviewCPUConfig";
            this.lstviewCPUConfig.Size = new System.Drawing.Size(720, 90);
            this.lstviewCPUConfig.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lstviewCPUConfig_DrawColumnHeader);
            this.lstviewCPUConfig.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lstviewCPUConfig_DrawSubItem);
            // Typecol
            this.Typecol.Width = 180;
            this.Typecol.Text = "Type";
            // Manufacturercol
            this.Manufacturercol.Width = 180;
            this.Manufacturercol.Text = "Manufacturer";
            // Versioncol
            this.Versioncol.Width = 230;
            this.Versioncol.Text = "Version";
            // Speedcol
            this.Speedcol.Width = 110;
            this.Speedcol.Text = "Speed";
            // RAMinfolabel
            this.RAMinfolabel.Location = new System.Drawing.Point(10, 248);
            this.RAMinfolabel.Name = "RAMinfolabel";
            this.RAMinfolabel.Size = new System.Drawing.Size(300, 18);
            this.RAMinfolabel.Text = "Memory";
            // lstviewMemory
            this.lstviewMemory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.Slotcol, this.RAMTypecol, this.RAMSizecol, this.RAMSpeedcol});
            this.lstviewMemory.FullRowSelect = true;
            this.lstviewMemory.View = System.Windows.Forms.View.Details;
            this.lstviewMemory.OwnerDraw = true;
            this.lstviewMemory.Location = new System.Drawing.Point(10, 268);
            this.lstviewMemory.Name = "lstviewMemory";
            this.lstviewMemory.Size = new System.Drawing.Size(720, 90);
            this.lstviewMemory.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lstviewMemory_DrawColumnHeader);
            this.lstviewMemory.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lstviewMemory_DrawSubItem);
            // Slotcol
            this.Slotcol.Width = 100;
            this.Slotcol.Text = "Slot";
            // RAMTypecol
            this.RAMTypecol.Width = 210;
            this.RAMTypecol.Text = "Type";
            // RAMSizecol
            this.RAMSizecol.Width = 200;
            this.RAMSizecol.Text = "Size";
            // RAMSpeedcol
            this.RAMSpeedcol.Width = 190;
            this.RAMSpeedcol.Text = "Speed";
            // Diskdriveslabel
            this.Diskdriveslabel.Location = new System.Drawing.Point(10, 366);
            this.Diskdriveslabel.Name = "Diskdriveslabel";
            this.Diskdriveslabel.Size = new System.Drawing.Size(300, 18);
            this.Diskdriveslabel.Text = "Disk drives";
            // DiskListView
            this.DiskListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.Modelcol, this.Serialcol, this.Sizecol});
            this.DiskListView.FullRowSelect = true;
            this.DiskListView.View = System.Windows.Forms.View.Details;
            this.DiskListView.OwnerDraw = true;
            this.DiskListView.Location = new System.Drawing.Point(10, 386);
            this.DiskListView.Name = "DiskListView";
            this.DiskListView.Size = new System.Drawing.Size(720, 90);
            this.DiskListView.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.DiskListView_DrawColumnHeader);
            this.DiskListView.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.DiskListView_DrawSubItem);
            // Modelcol
            this.Modelcol.Width = 320;
            this.Modelcol.Text = "Model";
            // Serialcol
            this.Serialcol.Width = 240;
            this.Serialcol.Text = "Serial Number";
            // Sizecol
            this.Sizecol.Width = 140;
            this.Sizecol.Text = "Size";
            // NVRAMaccessGrp
            this.NVRAMaccessGrp.Controls.Add(this.Readbutton);
            this.NVRAMaccessGrp.Controls.Add(this.Writebutton);
            this.NVRAMaccessGrp.Controls.Add(this.Erasebuttton);
            this.NVRAMaccessGrp.Location = new System.Drawing.Point(10, 490);
            this.NVRAMaccessGrp.Name = "NVRAMaccessGrp";
            this.NVRAMaccessGrp.Size = new System.Drawing.Size(720, 70);
            this.NVRAMaccessGrp.Text = "Non-Volatile Memory";
            // Readbutton
            this.Readbutton.Enabled = false;
            this.Readbutton.Location = new System.Drawing.Point(15, 28);
            this.Readbutton.Name = "Readbutton";
            this.Readbutton.Size = new System.Drawing.Size(140, 26);
            this.Readbutton.Text = "Read";
            this.Readbutton.Click += new System.EventHandler(this.btnReadNVRAM_Click);
            // Writebutton
            this.Writebutton.Enabled = false;
            this.Writebutton.Location = new System.Drawing.Point(170, 28);
            this.Writebutton.Name = "Writebutton";
            this.Writebutton.Size = new System.Drawing.Size(140, 26);
            this.Writebutton.Text = "Write";
            this.Writebutton.Click += new System.EventHandler(this.btnWriteNVRAM_Click);
            // Erasebuttton
            this.Erasebuttton.Enabled = false;
            this.Erasebuttton.Location = new System.Drawing.Point(325, 28);
            this.Erasebuttton.Name = "Erasebuttton";
            this.Erasebuttton.Size = new System.Drawing.Size(140, 26);
            this.Erasebuttton.Text = "Erase";
            this.Erasebuttton.Click += new System.EventHandler(this.btnEraseNVRAM_Click);
            // Eventloghead
            this.Eventloghead.Controls.Add(this.Eventlogtag);
            this.Eventloghead.Controls.Add(this.EventlogGrp);
            this.Eventloghead.Location = new System.Drawing.Point(4, 41);
            this.Eventloghead.Name = "Eventloghead";
            this.Eventloghead.Size = new System.Drawing.Size(758, 631);
            this.Eventloghead.Text = "Event Log";
            // Eventlogtag
            this.Eventlogtag.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.Eventlogtag.Location = new System.Drawing.Point(8, 8);
            this.Eventlogtag.Name = "Eventlogtag";
            this.Eventlogtag.Size = new System.Drawing.Size(740, 22);
            this.Eventlogtag.Text = "Event Log";
            // EventlogGrp
            this.EventlogGrp.Controls.Add(this.lstviewEventLog);
            this.EventlogGrp.Controls.Add(this.EventoperationGrp);
            this.EventlogGrp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.EventlogGrp.Location = new System.Drawing.Point(8, 36);
            this.EventlogGrp.Name = "EventlogGrp";
            this.EventlogGrp.Size = new System.Drawing.Size(740, 586);
            this.EventlogGrp.Text = "Event Log";
            // lstviewEventLog
            this.lstviewEventLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.colEvents, this.colTime, this.colSource, this.colDescription});
            this.lstviewEventLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstviewEventLog.FullRowSelect = true;
            this.lstviewEventLog.View = System.Windows.Forms.View.Details;
            this.lstviewEventLog.OwnerDraw = true;
            this.lstviewEventLog.SmallImageList = this.eventImageList;
            this.lstviewEventLog.Location = new System.Drawing.Point(10, 22);
            this.lstviewEventLog.Name = "lstviewEventLog";
            this.lstviewEventLog.Size = new System.Drawing.Size(720, 470);
            this.lstviewEventLog.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lstviewEventLog_DrawColumnHeader);
            this.lstviewEventLog.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lstviewEventLog_DrawSubItem);
            this.lstviewEventLog.SelectedIndexChanged += new System.EventHandler(this.lstviewEventLog_SelectedIndexChanged);
            // colEvents
            this.colEvents.Width = 70;
            this.colEvents.Text = "Event";
            // colTime
            this.colTime.Width = 150;
            this.colTime.Text = "Time";
            // colSource
            this.colSource.Width = 170;
            this.colSource.Text = "Source";
            // colDescription
            this.colDescription.Width = 310;
            this.colDescription.Text = "Description";
            // EventoperationGrp
            this.EventoperationGrp.Controls.Add(this.Refreshbutton1);
            this.EventoperationGrp.Controls.Add(this.Clearlogbutton);
            this.EventoperationGrp.Controls.Add(this.Stoplogbutton);
            this.EventoperationGrp.Controls.Add(this.ExportDatabutton);
            this.EventoperationGrp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.EventoperationGrp.Location = new System.Drawing.Point(10, 500);
            this.EventoperationGrp.Name = "EventoperationGrp";
            this.EventoperationGrp.Size = new System.Drawing.Size(720, 70);
            this.EventoperationGrp.Text = "Operations";
            this.EventoperationGrp.Enter += new System.EventHandler(this.EventoperationGrp_Enter);
            // Refreshbutton1
            this.Refreshbutton1.Enabled = false;
            this.Refreshbutton1.Location = new System.Drawing.Point(15, 28);
            this.Refreshbutton1.Name = "Refreshbutton1";
            this.Refreshbutton1.Size = new System.Drawing.Size(140, 26);
            this.Refreshbutton1.Text = "Refresh";
            this.Refreshbutton1.Click += new System.EventHandler(this.btnRefresh_Click);
            // Clearlogbutton
            this.Clearlogbutton.Enabled = false;
            this.Clearlogbutton.Location = new System.Drawing.Point(170, 28);
            this.Clearlogbutton.Name = "Clearlogbutton";
            this.Clearlogbutton.Size = new System.Drawing.Size(140, 26);
            this.Clearlogbutton.Text = "Clear";
            this.Clearlogbutton.Click += new System.EventHandler(this.btnClear_Click);
            // Stoplogbutton
            this.Stoplogbutton.Enabled = false;
            this.Stoplogbutton.Location = new System.Drawing.Point(325, 28);
            this.Stoplogbutton.Name = "Stoplogbutton";
            this.Stoplogbutton.Size = new System.Drawing.Size(140, 26);
            this.Stoplogbutton.Text = "Freeze";
            this.Stoplogbutton.Click += new System.EventHandler(this.btnStop_Click);
            // ExportDatabutton
            this.ExportDatabutton.Enabled = false;
            this.ExportDatabutton.Location = new System.Drawing.Point(480, 28);
            this.ExportDatabutton.Name = "ExportDatabutton";
            this.ExportDatabutton.Size = new System.Drawing.Size(140, 26);
            this.ExportDatabutton.Text = "Export";
            this.ExportDatabutton.Click += new System.EventHandler(this.ExportData_Click);
            // Networkdiscoveryhead
            this.Networkdiscoveryhead.Controls.Add(this.NetWorkDiscoveryPanel);
            this.Networkdiscoveryhead.Location = new System.Drawing.Point(4, 41);
            this.Networkdiscoveryhead.Name = "Networkdiscoveryhead";
            this.Networkdiscoveryhead.Size = new System.Drawing.Size(758, 631);
            this.Networkdiscoveryhead.Text = "Discovery";
            // NetWorkDiscoveryPanel
            this.NetWorkDiscoveryPanel.Controls.Add(this.NetworkDiscoveryLabel);
            this.NetWorkDiscoveryPanel.Controls.Add(this.NetworkdiscoveryGrp);
            this.NetWorkDiscoveryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NetWorkDiscoveryPanel.Name = "NetWorkDiscoveryPanel";
            this.NetWorkDiscoveryPanel.Size = new System.Drawing.Size(758, 631);
            // NetworkDiscoveryLabel
            this.NetworkDiscoveryLabel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.NetworkDiscoveryLabel.Location = new System.Drawing.Point(8, 8);
            this.NetworkDiscoveryLabel.Name = "NetworkDiscoveryLabel";
            this.NetworkDiscoveryLabel.Size = new System.Drawing.Size(740, 22);
            this.NetworkDiscoveryLabel.Text = "Network Discovery";
            // NetworkdiscoveryGrp
            this.NetworkdiscoveryGrp.Controls.Add(this.ScanGrp);
            this.NetworkdiscoveryGrp.Controls.Add(this.DiscoverclientGrp);
            this.NetworkdiscoveryGrp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.NetworkdiscoveryGrp.Location = new System.Drawing.Point(8, 36);
            this.NetworkdiscoveryGrp.Name = "NetworkdiscoveryGrp";
            this.NetworkdiscoveryGrp.Size = new System.Drawing.Size(740, 586);
            this.NetworkdiscoveryGrp.Text = "Network Discovery";
            // ScanGrp
            this.ScanGrp.Controls.Add(this.Startscanbutton);
            this.ScanGrp.Controls.Add(this.discoveryProgressBar);
            this.ScanGrp.Controls.Add(this.Addcomputerbutton);
            this.ScanGrp.Location = new System.Drawing.Point(10, 22);
            this.ScanGrp.Name = "ScanGrp";
            this.ScanGrp.Size = new System.Drawing.Size(720, 70);
            this.ScanGrp.Text = "Scan";
            // Startscanbutton
            this.Startscanbutton.Location = new System.Drawing.Point(15, 28);
            this.Startscanbutton.Name = "Startscanbutton";
            this.Startscanbutton.Size = new System.Drawing.Size(140, 26);
            this.Startscanbutton.Text = "Start Scan";
            this.Startscanbutton.Click += new System.EventHandler(this.startDiscoveryButton_Click);
            // discoveryProgressBar
            this.discoveryProgressBar.Visible = false;
            this.discoveryProgressBar.Location = new System.Drawing.Point(170, 30);
            this.discoveryProgressBar.Name = "discoveryProgressBar";
            this.discoveryProgressBar.Size = new System.Drawing.Size(360, 22);
            // Addcomputerbutton
            this.Addcomputerbutton.Location = new System.Drawing.Point(560, 28);
            this.Addcomputerbutton.Name = "Addcomputerbutton";
            this.Addcomputerbutton.Size = new System.Drawing.Size(140, 26);
            this.Addcomputerbutton.Text = "Add Computer";
            this.Addcomputerbutton.Click += new System.EventHandler(this.manualAddButton_Click);
            // DiscoverclientGrp
            this.DiscoverclientGrp.Controls.Add(this.AuthenticationGrp);
            this.DiscoverclientGrp.Controls.Add(this.discoveryListView);
            this.DiscoverclientGrp.Controls.Add(this.Connectitemsbutton);
            this.DiscoverclientGrp.Controls.Add(this.Disconnectitemsbutton);
            this.DiscoverclientGrp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DiscoverclientGrp.Location = new System.Drawing.Point(10, 102);
            this.DiscoverclientGrp.Name = "DiscoverclientGrp";
            this.DiscoverclientGrp.Size = new System.Drawing.Size(720, 474);
            this.DiscoverclientGrp.Text = "Discovered Systems";
            // AuthenticationGrp
            this.AuthenticationGrp.Controls.Add(this.Usernamelabel);
            this.AuthenticationGrp.Controls.Add(this.usernameTextBox);
            this.AuthenticationGrp.Controls.Add(this.Passwordlabel);
            this.AuthenticationGrp.Controls.Add(this.passwordTextBox);
            this.AuthenticationGrp.Location = new System.Drawing.Point(10, 20);
            this.AuthenticationGrp.Name = "AuthenticationGrp";
            this.AuthenticationGrp.Size = new System.Drawing.Size(700, 60);
            this.AuthenticationGrp.Text = "Authentication";
            // Usernamelabel
            this.Usernamelabel.Location = new System.Drawing.Point(15, 27);
            this.Usernamelabel.Name = "Usernamelabel";
            this.Usernamelabel.Size = new System.Drawing.Size(90, 20);
            this.Usernamelabel.Text = "User name:";
            // usernameTextBox
            this.usernameTextBox.Location = new System.Drawing.Point(110, 24);
            this.usernameTextBox.Name = "usernameTextBox";
            this.usernameTextBox.Size = new System.Drawing.Size(200, 20);
            // Passwordlabel
            this.Passwordlabel.Location = new System.Drawing.Point(340, 27);
            this.Passwordlabel.Name = "Passwordlabel";
            this.Passwordlabel.Size = new System.Drawing.Size(90, 20);
            this.Passwordlabel.Text = "Password:";
            // passwordTextBox
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Location = new System.Drawing.Point(435, 24);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(200, 20);
            // discoveryListView
            this.discoveryListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.DiscoverCompCol1, this.DiscoverCompCol2});
            this.discoveryListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.discoveryListView.ContextMenuStrip = this.contextMenuStrip1;
            this.discoveryListView.FullRowSelect = true;
            this.discoveryListView.View = System.Windows.Forms.View.Details;
            this.discoveryListView.SmallImageList = this.treeImageList;
            this.discoveryListView.Location = new System.Drawing.Point(10, 90);
            this.discoveryListView.Name = "discoveryListView";
            this.discoveryListView.Size = new System.Drawing.Size(700, 336);
            this.discoveryListView.DoubleClick += new System.EventHandler(this.discoveryListView_DoubleClick);
            this.discoveryListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.discoveryListView_MouseDown);
            this.discoveryListView.SelectedIndexChanged += new System.EventHandler(this.discoveryListView_SelectedIndexChanged);
            // DiscoverCompCol1
            this.DiscoverCompCol1.Width = 480;
            this.DiscoverCompCol1.Text = "Computer";
            // DiscoverCompCol2
            this.DiscoverCompCol2.Width = 200;
            this.DiscoverCompCol2.Text = "Status";
            // Connectitemsbutton
            this.Connectitemsbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Connectitemsbutton.Enabled = false;
            this.Connectitemsbutton.Location = new System.Drawing.Point(10, 436);
            this.Connectitemsbutton.Name = "Connectitemsbutton";
            this.Connectitemsbutton.Size = new System.Drawing.Size(140, 26);
            this.Connectitemsbutton.Text = "Connect";
            this.Connectitemsbutton.Click += new System.EventHandler(this.ConnectALL_Click);
            // Disconnectitemsbutton
            this.Disconnectitemsbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Disconnectitemsbutton.Enabled = false;
            this.Disconnectitemsbutton.Location = new System.Drawing.Point(165, 436);
            this.Disconnectitemsbutton.Name = "Disconnectitemsbutton";
            this.Disconnectitemsbutton.Size = new System.Drawing.Size(140, 26);
            this.Disconnectitemsbutton.Text = "Disconnect";
            this.Disconnectitemsbutton.Click += new System.EventHandler(this.DisconnectALL_Click);
            // MainForm
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "AMT Info Browser";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AMTForm_FormClosing);
            this.Load += new System.EventHandler(this.AMTForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.treeviewContextMenuStrip.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.Tabcontrol.ResumeLayout(false);
            this.tabcontrol2.ResumeLayout(false);
            this.NetWorkDiscoveryPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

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
            ListViewItem selectedItem = discoveryListView.GetItemAt(e.X, e.Y);

            int i;

            if (selectedItem == null)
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


            AmtSystem computer = (AmtSystem)selectedItem.Tag;
            if (computer != null)
            {
                if (computer.state == AmtSystemObjState.Connected)
                {
                    connectToolStripMenuItem.Visible = false;
                    return;
                }
                else if (computer.state == AmtSystemObjState.Listening)
                {
                    connectToolStripMenuItem.Visible = false;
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
            AmtSystem computer = (AmtSystem)treeView1.SelectedNode?.Tag;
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
                case INDEX_BOOT_WITH_BIOS_CHECKED:
                    if (Biosradio.Checked)
                    {
                        computer.RemoteControlOptionSelected = AmtRemoteControlOptionSelected.BOOT_TO_BIOS;
                    }
                    break;
                case INDEX_CYCLE_POWER_CHECKED:
                    if (Cyclepowerradio.Checked)
                    {
                        computer.RemoteControlOptionSelected = AmtRemoteControlOptionSelected.REMOTE_CYCLE;
                    }
                    break;
                case INDEX_WARM_RESET_CHECKED:
                    if (Resetradio.Checked)
                    {
                        computer.RemoteControlOptionSelected = AmtRemoteControlOptionSelected.REMOTE_RESET;
                    }
                    break;
                case INDEX_GRP_BOX_TARGET_IMAGE_ENABLED:
                    computer.IsTargetImageGrpBoxEnabled = SettargetimageGrp.Enabled;
                    break;
                case INDEX_GRP_BOX_NETWORK_PORT_ENABLED:
                    computer.IsNetworkPortGrpBoxEnabled = SetnetworkportGrp.Enabled;
                    break;
                case INDEX_GRP_BOX_REMOTE_CTRL_CMD_ENABLED:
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
                // Mono throws for a letter that names no drive, where Windows answers NoRootDirectory.
                DriveInfo di; try { di = new DriveInfo(ch.ToString()); } catch (ArgumentException) { continue; }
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
            // The list holds remembered passwords, so it is kept encrypted for the current user.
            byte[] bytes = System.Security.Cryptography.ProtectedData.Protect(Utils.SerializeBinary(serObjs), null, System.Security.Cryptography.DataProtectionScope.CurrentUser);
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
                treeView1.SelectedNode = treeView1.SelectedNode ?? rootNode; // Mono selects no node after the last one is removed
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
