namespace AMT_Info_Browser {
    using System;
    
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Language() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AMT_Info_Browser.Language", typeof(Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Abortconnection {
            get {
                return ResourceManager.GetString("Abortconnection", resourceCulture);
            }
        }
        
        internal static string aboutToolStripMenuItem {
            get {
                return ResourceManager.GetString("aboutToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string AccesscontrolGrp {
            get {
                return ResourceManager.GetString("AccesscontrolGrp", resourceCulture);
            }
        }
        
        internal static string AccessControlSetupForm {
            get {
                return ResourceManager.GetString("AccessControlSetupForm", resourceCulture);
            }
        }
        
        internal static string Addcomputerbutton {
            get {
                return ResourceManager.GetString("Addcomputerbutton", resourceCulture);
            }
        }
        
        internal static string Addcomputertooltip {
            get {
                return ResourceManager.GetString("Addcomputertooltip", resourceCulture);
            }
        }
        
        internal static string AddIntelAMTToolStripMenuItem {
            get {
                return ResourceManager.GetString("AddIntelAMTToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string Addnotelabel {
            get {
                return ResourceManager.GetString("Addnotelabel", resourceCulture);
            }
        }
        
        internal static string Addpcpasswordlabel {
            get {
                return ResourceManager.GetString("Addpcpasswordlabel", resourceCulture);
            }
        }
        
        internal static string Addpcusernamelabel {
            get {
                return ResourceManager.GetString("Addpcusernamelabel", resourceCulture);
            }
        }
        
        internal static string AddSystemForm {
            get {
                return ResourceManager.GetString("AddSystemForm", resourceCulture);
            }
        }
        
        internal static string AllowDHCPcheck {
            get {
                return ResourceManager.GetString("AllowDHCPcheck", resourceCulture);
            }
        }
        
        internal static string AllowDNScheck {
            get {
                return ResourceManager.GetString("AllowDNScheck", resourceCulture);
            }
        }
        
        internal static string AllowFTPcheck {
            get {
                return ResourceManager.GetString("AllowFTPcheck", resourceCulture);
            }
        }
        
        internal static string AllowHTTPcheck {
            get {
                return ResourceManager.GetString("AllowHTTPcheck", resourceCulture);
            }
        }
        
        internal static string AllowPorts {
            get {
                return ResourceManager.GetString("AllowPorts", resourceCulture);
            }
        }
        
        internal static string AllowRDAcheck {
            get {
                return ResourceManager.GetString("AllowRDAcheck", resourceCulture);
            }
        }
        
        internal static string Allowselectservicesbutton {
            get {
                return ResourceManager.GetString("Allowselectservicesbutton", resourceCulture);
            }
        }
        
        internal static string Allowselectservicesbuttontooltip {
            get {
                return ResourceManager.GetString("Allowselectservicesbuttontooltip", resourceCulture);
            }
        }
        
        internal static string Allowservicesradio {
            get {
                return ResourceManager.GetString("Allowservicesradio", resourceCulture);
            }
        }
        
        internal static string Allowservicesradiotooltip {
            get {
                return ResourceManager.GetString("Allowservicesradiotooltip", resourceCulture);
            }
        }
        
        internal static string AllowSMTPcheck {
            get {
                return ResourceManager.GetString("AllowSMTPcheck", resourceCulture);
            }
        }
        
        internal static string AllowSSLcheck {
            get {
                return ResourceManager.GetString("AllowSSLcheck", resourceCulture);
            }
        }
        
        internal static string AllowTelnetcheck {
            get {
                return ResourceManager.GetString("AllowTelnetcheck", resourceCulture);
            }
        }
        
        internal static string AMTServiceOptions {
            get {
                return ResourceManager.GetString("AMTServiceOptions", resourceCulture);
            }
        }
        
        internal static string AMTServiceOptions2 {
            get {
                return ResourceManager.GetString("AMTServiceOptions2", resourceCulture);
            }
        }
        
        internal static string Antispoofingcheck {
            get {
                return ResourceManager.GetString("Antispoofingcheck", resourceCulture);
            }
        }
        
        internal static string Antispoofingchecktooltip {
            get {
                return ResourceManager.GetString("Antispoofingchecktooltip", resourceCulture);
            }
        }
        
        internal static string Applychangesbutton {
            get {
                return ResourceManager.GetString("Applychangesbutton", resourceCulture);
            }
        }
        
        internal static string Applychangesbuttontooltip {
            get {
                return ResourceManager.GetString("Applychangesbuttontooltip", resourceCulture);
            }
        }
        
        internal static string Applypolicybutton {
            get {
                return ResourceManager.GetString("Applypolicybutton", resourceCulture);
            }
        }
        
        internal static string Applypolicybuttontooltip {
            get {
                return ResourceManager.GetString("Applypolicybuttontooltip", resourceCulture);
            }
        }
        
        internal static string Applysettingsbutton {
            get {
                return ResourceManager.GetString("Applysettingsbutton", resourceCulture);
            }
        }
        
        internal static string Applysettingsbuttontooltip {
            get {
                return ResourceManager.GetString("Applysettingsbuttontooltip", resourceCulture);
            }
        }
        
        internal static string AssetmngGrp {
            get {
                return ResourceManager.GetString("AssetmngGrp", resourceCulture);
            }
        }
        
        internal static string Assetmnghead {
            get {
                return ResourceManager.GetString("Assetmnghead", resourceCulture);
            }
        }
        
        internal static string AssetMngtab {
            get {
                return ResourceManager.GetString("AssetMngtab", resourceCulture);
            }
        }
        
        internal static string AuthenticationGrp {
            get {
                return ResourceManager.GetString("AuthenticationGrp", resourceCulture);
            }
        }
        
        internal static string AuthenticationGrp2 {
            get {
                return ResourceManager.GetString("AuthenticationGrp2", resourceCulture);
            }
        }
        
        internal static string Biosradio {
            get {
                return ResourceManager.GetString("Biosradio", resourceCulture);
            }
        }
        
        internal static string Biosversionlabel {
            get {
                return ResourceManager.GetString("Biosversionlabel", resourceCulture);
            }
        }
        
        internal static string BIOSversionunknownlabel {
            get {
                return ResourceManager.GetString("BIOSversionunknownlabel", resourceCulture);
            }
        }
        
        internal static string BlockDHCPcheck {
            get {
                return ResourceManager.GetString("BlockDHCPcheck", resourceCulture);
            }
        }
        
        internal static string BlockDNScheck {
            get {
                return ResourceManager.GetString("BlockDNScheck", resourceCulture);
            }
        }
        
        internal static string BlockFTPcheck {
            get {
                return ResourceManager.GetString("BlockFTPcheck", resourceCulture);
            }
        }
        
        internal static string BlockHTTPcheck {
            get {
                return ResourceManager.GetString("BlockHTTPcheck", resourceCulture);
            }
        }
        
        internal static string Blockports {
            get {
                return ResourceManager.GetString("Blockports", resourceCulture);
            }
        }
        
        internal static string BlockRDAcheck {
            get {
                return ResourceManager.GetString("BlockRDAcheck", resourceCulture);
            }
        }
        
        internal static string Blockservicesradio {
            get {
                return ResourceManager.GetString("Blockservicesradio", resourceCulture);
            }
        }
        
        internal static string Blockservicesradiotooltip {
            get {
                return ResourceManager.GetString("Blockservicesradiotooltip", resourceCulture);
            }
        }
        
        internal static string BlockSMTPcheck {
            get {
                return ResourceManager.GetString("BlockSMTPcheck", resourceCulture);
            }
        }
        
        internal static string BlockSSLcheck {
            get {
                return ResourceManager.GetString("BlockSSLcheck", resourceCulture);
            }
        }
        
        internal static string BlockTelnetcheck {
            get {
                return ResourceManager.GetString("BlockTelnetcheck", resourceCulture);
            }
        }
        
        internal static string Bootbiosconfirmation {
            get {
                return ResourceManager.GetString("Bootbiosconfirmation", resourceCulture);
            }
        }
        
        internal static string Bootbiosconfirmationtle {
            get {
                return ResourceManager.GetString("Bootbiosconfirmationtle", resourceCulture);
            }
        }
        
        internal static string Bootbiosfailmsg {
            get {
                return ResourceManager.GetString("Bootbiosfailmsg", resourceCulture);
            }
        }
        
        internal static string Bootbiosfailmsgtle {
            get {
                return ResourceManager.GetString("Bootbiosfailmsgtle", resourceCulture);
            }
        }
        
        internal static string Bootimagecheck {
            get {
                return ResourceManager.GetString("Bootimagecheck", resourceCulture);
            }
        }
        
        internal static string Bootimagechecktooltip {
            get {
                return ResourceManager.GetString("Bootimagechecktooltip", resourceCulture);
            }
        }
        
        internal static string BoottargetimageGrp {
            get {
                return ResourceManager.GetString("BoottargetimageGrp", resourceCulture);
            }
        }
        
        internal static string brazilianPortugueseToolStripMenuItem {
            get {
                return ResourceManager.GetString("brazilianPortugueseToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string cancelButton {
            get {
                return ResourceManager.GetString("cancelButton", resourceCulture);
            }
        }
        
        internal static string Cdisomsg {
            get {
                return ResourceManager.GetString("Cdisomsg", resourceCulture);
            }
        }
        
        internal static string CDradio {
            get {
                return ResourceManager.GetString("CDradio", resourceCulture);
            }
        }
        
        internal static string chineseToolStripMenuItem1 {
            get {
                return ResourceManager.GetString("chineseToolStripMenuItem1", resourceCulture);
            }
        }
        
        internal static string Chknwconfigmsg {
            get {
                return ResourceManager.GetString("Chknwconfigmsg", resourceCulture);
            }
        }
        
        internal static string Chknwconfigmsgtle {
            get {
                return ResourceManager.GetString("Chknwconfigmsgtle", resourceCulture);
            }
        }
        
        internal static string Clearlogbutton {
            get {
                return ResourceManager.GetString("Clearlogbutton", resourceCulture);
            }
        }
        
        internal static string Clearlogbuttontooltip {
            get {
                return ResourceManager.GetString("Clearlogbuttontooltip", resourceCulture);
            }
        }
        
        internal static string Clientpclabel {
            get {
                return ResourceManager.GetString("Clientpclabel", resourceCulture);
            }
        }
        
        internal static string Closebutton {
            get {
                return ResourceManager.GetString("Closebutton", resourceCulture);
            }
        }
        
        internal static string colDescription {
            get {
                return ResourceManager.GetString("colDescription", resourceCulture);
            }
        }
        
        internal static string colEvents {
            get {
                return ResourceManager.GetString("colEvents", resourceCulture);
            }
        }
        
        internal static string colSource {
            get {
                return ResourceManager.GetString("colSource", resourceCulture);
            }
        }
        
        internal static string colTime {
            get {
                return ResourceManager.GetString("colTime", resourceCulture);
            }
        }
        
        internal static string columnHeader1 {
            get {
                return ResourceManager.GetString("columnHeader1", resourceCulture);
            }
        }
        
        internal static string columnHeader2 {
            get {
                return ResourceManager.GetString("columnHeader2", resourceCulture);
            }
        }
        
        internal static string Connectbutton {
            get {
                return ResourceManager.GetString("Connectbutton", resourceCulture);
            }
        }
        
        internal static string Connectbuttontooltip {
            get {
                return ResourceManager.GetString("Connectbuttontooltip", resourceCulture);
            }
        }
        
        internal static string ConnectionGrp {
            get {
                return ResourceManager.GetString("ConnectionGrp", resourceCulture);
            }
        }
        
        internal static string ConnectionsettingsGrp {
            get {
                return ResourceManager.GetString("ConnectionsettingsGrp", resourceCulture);
            }
        }
        
        internal static string Connectionsettingshead {
            get {
                return ResourceManager.GetString("Connectionsettingshead", resourceCulture);
            }
        }
        
        internal static string Connectionsettingstab {
            get {
                return ResourceManager.GetString("Connectionsettingstab", resourceCulture);
            }
        }
        
        internal static string Connectionstatus1 {
            get {
                return ResourceManager.GetString("Connectionstatus1", resourceCulture);
            }
        }
        
        internal static string Connectionstatus2 {
            get {
                return ResourceManager.GetString("Connectionstatus2", resourceCulture);
            }
        }
        
        internal static string Connectionstatus3 {
            get {
                return ResourceManager.GetString("Connectionstatus3", resourceCulture);
            }
        }
        
        internal static string Connectiontab {
            get {
                return ResourceManager.GetString("Connectiontab", resourceCulture);
            }
        }
        
        internal static string Connectitemsbutton {
            get {
                return ResourceManager.GetString("Connectitemsbutton", resourceCulture);
            }
        }
        
        internal static string Connectitemsbuttontooltip {
            get {
                return ResourceManager.GetString("Connectitemsbuttontooltip", resourceCulture);
            }
        }
        
        internal static string connectToolStripMenuItem1 {
            get {
                return ResourceManager.GetString("connectToolStripMenuItem1", resourceCulture);
            }
        }
        
        internal static string contentsToolStripMenuItem {
            get {
                return ResourceManager.GetString("contentsToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string Controlallbutton {
            get {
                return ResourceManager.GetString("Controlallbutton", resourceCulture);
            }
        }
        
        internal static string Controlallbuttontooltip {
            get {
                return ResourceManager.GetString("Controlallbuttontooltip", resourceCulture);
            }
        }
        
        internal static string CtrlcommandsGrp {
            get {
                return ResourceManager.GetString("CtrlcommandsGrp", resourceCulture);
            }
        }
        
        internal static string CurrentstateGrp {
            get {
                return ResourceManager.GetString("CurrentstateGrp", resourceCulture);
            }
        }
        
        internal static string Currentstatelabel {
            get {
                return ResourceManager.GetString("Currentstatelabel", resourceCulture);
            }
        }
        
        internal static string customGroupBox1 {
            get {
                return ResourceManager.GetString("customGroupBox1", resourceCulture);
            }
        }
        
        internal static string Cyclepowerradio {
            get {
                return ResourceManager.GetString("Cyclepowerradio", resourceCulture);
            }
        }
        
        internal static string DHCPwarningmsg {
            get {
                return ResourceManager.GetString("DHCPwarningmsg", resourceCulture);
            }
        }
        
        internal static string DHCPwarningmsgtle {
            get {
                return ResourceManager.GetString("DHCPwarningmsgtle", resourceCulture);
            }
        }
        
        internal static string Disconnectbutton {
            get {
                return ResourceManager.GetString("Disconnectbutton", resourceCulture);
            }
        }
        
        internal static string Disconnectitemsbutton {
            get {
                return ResourceManager.GetString("Disconnectitemsbutton", resourceCulture);
            }
        }
        
        internal static string Disconnectitemsbuttontooltip {
            get {
                return ResourceManager.GetString("Disconnectitemsbuttontooltip", resourceCulture);
            }
        }
        
        internal static string disconnectToolStripMenuItem1 {
            get {
                return ResourceManager.GetString("disconnectToolStripMenuItem1", resourceCulture);
            }
        }
        
        internal static string DiscoverclientGrp {
            get {
                return ResourceManager.GetString("DiscoverclientGrp", resourceCulture);
            }
        }
        
        internal static string DiscoverCompCol1 {
            get {
                return ResourceManager.GetString("DiscoverCompCol1", resourceCulture);
            }
        }
        
        internal static string DiscoverCompCol2 {
            get {
                return ResourceManager.GetString("DiscoverCompCol2", resourceCulture);
            }
        }
        
        internal static string discoveryListViewtooltip {
            get {
                return ResourceManager.GetString("discoveryListViewtooltip", resourceCulture);
            }
        }
        
        internal static string Diskdriveslabel {
            get {
                return ResourceManager.GetString("Diskdriveslabel", resourceCulture);
            }
        }
        
        internal static string editToolStripMenuItem1 {
            get {
                return ResourceManager.GetString("editToolStripMenuItem1", resourceCulture);
            }
        }
        
        internal static string EnableAMTtitle {
            get {
                return ResourceManager.GetString("EnableAMTtitle", resourceCulture);
            }
        }
        
        internal static string englishToolStripMenuItem {
            get {
                return ResourceManager.GetString("englishToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string Enterhostnamemsg {
            get {
                return ResourceManager.GetString("Enterhostnamemsg", resourceCulture);
            }
        }
        
        internal static string Enterpasswordmsg {
            get {
                return ResourceManager.GetString("Enterpasswordmsg", resourceCulture);
            }
        }
        
        internal static string Enterusernamemsg {
            get {
                return ResourceManager.GetString("Enterusernamemsg", resourceCulture);
            }
        }
        
        internal static string Erasebuttton {
            get {
                return ResourceManager.GetString("Erasebuttton", resourceCulture);
            }
        }
        
        internal static string Erasebutttontooltip {
            get {
                return ResourceManager.GetString("Erasebutttontooltip", resourceCulture);
            }
        }
        
        internal static string Erasefailedmsg {
            get {
                return ResourceManager.GetString("Erasefailedmsg", resourceCulture);
            }
        }
        
        internal static string Erasefailtle {
            get {
                return ResourceManager.GetString("Erasefailtle", resourceCulture);
            }
        }
        
        internal static string Erasemsgtle {
            get {
                return ResourceManager.GetString("Erasemsgtle", resourceCulture);
            }
        }
        
        internal static string Erasesuccessmsg {
            get {
                return ResourceManager.GetString("Erasesuccessmsg", resourceCulture);
            }
        }
        
        internal static string ErrorcommunicatePC {
            get {
                return ResourceManager.GetString("ErrorcommunicatePC", resourceCulture);
            }
        }
        
        internal static string Errorexportexcelmsg {
            get {
                return ResourceManager.GetString("Errorexportexcelmsg", resourceCulture);
            }
        }
        
        internal static string Errorexportexcelmsgtle {
            get {
                return ResourceManager.GetString("Errorexportexcelmsgtle", resourceCulture);
            }
        }
        
        internal static string ErrorNVRAMmsg {
            get {
                return ResourceManager.GetString("ErrorNVRAMmsg", resourceCulture);
            }
        }
        
        internal static string ErrorNVRAMmsgtle {
            get {
                return ResourceManager.GetString("ErrorNVRAMmsgtle", resourceCulture);
            }
        }
        
        internal static string Eventlogclearfailmsg {
            get {
                return ResourceManager.GetString("Eventlogclearfailmsg", resourceCulture);
            }
        }
        
        internal static string EventlogGrp {
            get {
                return ResourceManager.GetString("EventlogGrp", resourceCulture);
            }
        }
        
        internal static string Eventloghead {
            get {
                return ResourceManager.GetString("Eventloghead", resourceCulture);
            }
        }
        
        internal static string Eventlogtag {
            get {
                return ResourceManager.GetString("Eventlogtag", resourceCulture);
            }
        }
        
        internal static string EventoperationGrp {
            get {
                return ResourceManager.GetString("EventoperationGrp", resourceCulture);
            }
        }
        
        internal static string Exception {
            get {
                return ResourceManager.GetString("Exception", resourceCulture);
            }
        }
        
        internal static string exitToolStripMenuItem {
            get {
                return ResourceManager.GetString("exitToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string Exportcompletedmsg {
            get {
                return ResourceManager.GetString("Exportcompletedmsg", resourceCulture);
            }
        }
        
        internal static string Exportcompletedmsgtle {
            get {
                return ResourceManager.GetString("Exportcompletedmsgtle", resourceCulture);
            }
        }
        
        internal static string exportConfigToolStripMenuItem {
            get {
                return ResourceManager.GetString("exportConfigToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string ExportDatabutton {
            get {
                return ResourceManager.GetString("ExportDatabutton", resourceCulture);
            }
        }
        
        internal static string ExportDatabuttontooltip {
            get {
                return ResourceManager.GetString("ExportDatabuttontooltip", resourceCulture);
            }
        }
        
        internal static string exportDataToolStripMenuItem {
            get {
                return ResourceManager.GetString("exportDataToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string Exportfailmsg {
            get {
                return ResourceManager.GetString("Exportfailmsg", resourceCulture);
            }
        }
        
        internal static string Exportfailmsgtle {
            get {
                return ResourceManager.GetString("Exportfailmsgtle", resourceCulture);
            }
        }
        
        internal static string exportMotherBoardSeriToolStripMenuItem {
            get {
                return ResourceManager.GetString("exportMotherBoardSeriToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string Fileemptymsg {
            get {
                return ResourceManager.GetString("Fileemptymsg", resourceCulture);
            }
        }
        
        internal static string Fileemptymsgtitle {
            get {
                return ResourceManager.GetString("Fileemptymsgtitle", resourceCulture);
            }
        }
        
        internal static string Fileerroemsgtle {
            get {
                return ResourceManager.GetString("Fileerroemsgtle", resourceCulture);
            }
        }
        
        internal static string Fileerrormsg {
            get {
                return ResourceManager.GetString("Fileerrormsg", resourceCulture);
            }
        }
        
        internal static string Filenameerroetle {
            get {
                return ResourceManager.GetString("Filenameerroetle", resourceCulture);
            }
        }
        
        internal static string Filenameerrormsg {
            get {
                return ResourceManager.GetString("Filenameerrormsg", resourceCulture);
            }
        }
        
        internal static string Filenotopenmsg {
            get {
                return ResourceManager.GetString("Filenotopenmsg", resourceCulture);
            }
        }
        
        internal static string Fileopenerror {
            get {
                return ResourceManager.GetString("Fileopenerror", resourceCulture);
            }
        }
        
        internal static string Fileopenerrortle {
            get {
                return ResourceManager.GetString("Fileopenerrortle", resourceCulture);
            }
        }
        
        internal static string fileToolStripMenuItem {
            get {
                return ResourceManager.GetString("fileToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string Filtercreationfailmsg {
            get {
                return ResourceManager.GetString("Filtercreationfailmsg", resourceCulture);
            }
        }
        
        internal static string FilteroperationsGrp {
            get {
                return ResourceManager.GetString("FilteroperationsGrp", resourceCulture);
            }
        }
        
        internal static string FiltersGrp {
            get {
                return ResourceManager.GetString("FiltersGrp", resourceCulture);
            }
        }
        
        internal static string Floppyimgmsg {
            get {
                return ResourceManager.GetString("Floppyimgmsg", resourceCulture);
            }
        }
        
        internal static string Floppyradio {
            get {
                return ResourceManager.GetString("Floppyradio", resourceCulture);
            }
        }
        
        internal static string franceToolStripMenuItem {
            get {
                return ResourceManager.GetString("franceToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string Gatewaylabel {
            get {
                return ResourceManager.GetString("Gatewaylabel", resourceCulture);
            }
        }
        
        internal static string GeneralinfoGrp {
            get {
                return ResourceManager.GetString("GeneralinfoGrp", resourceCulture);
            }
        }
        
        internal static string germanToolStripMenuItem {
            get {
                return ResourceManager.GetString("germanToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string gradientButton1 {
            get {
                return ResourceManager.GetString("gradientButton1", resourceCulture);
            }
        }
        
        internal static string helpToolStripMenuItem {
            get {
                return ResourceManager.GetString("helpToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string Hostnamelabel {
            get {
                return ResourceManager.GetString("Hostnamelabel", resourceCulture);
            }
        }
        
        internal static string Imageradio {
            get {
                return ResourceManager.GetString("Imageradio", resourceCulture);
            }
        }
        
        internal static string Imageselect {
            get {
                return ResourceManager.GetString("Imageselect", resourceCulture);
            }
        }
        
        internal static string Imageselecttitle {
            get {
                return ResourceManager.GetString("Imageselecttitle", resourceCulture);
            }
        }
        
        internal static string Ipaddresslabel {
            get {
                return ResourceManager.GetString("Ipaddresslabel", resourceCulture);
            }
        }
        
        internal static string italianToolStripMenuItem {
            get {
                return ResourceManager.GetString("italianToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string japaneseToolStripMenuItem {
            get {
                return ResourceManager.GetString("japaneseToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string languageToolStripMenuItem {
            get {
                return ResourceManager.GetString("languageToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string lblMBSerialNo {
            get {
                return ResourceManager.GetString("lblMBSerialNo", resourceCulture);
            }
        }
        
        internal static string linkHTTPInterface {
            get {
                return ResourceManager.GetString("linkHTTPInterface", resourceCulture);
            }
        }
        
        internal static string loadComputersToolStripMenuItem {
            get {
                return ResourceManager.GetString("loadComputersToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string LocalinternetGrp {
            get {
                return ResourceManager.GetString("LocalinternetGrp", resourceCulture);
            }
        }
        
        internal static string Lookupbutton {
            get {
                return ResourceManager.GetString("Lookupbutton", resourceCulture);
            }
        }
        
        internal static string Manufacturercol {
            get {
                return ResourceManager.GetString("Manufacturercol", resourceCulture);
            }
        }
        
        internal static string Manufacturerlabel {
            get {
                return ResourceManager.GetString("Manufacturerlabel", resourceCulture);
            }
        }
        
        internal static string Modelcol {
            get {
                return ResourceManager.GetString("Modelcol", resourceCulture);
            }
        }
        
        internal static string MotherboardGrp {
            get {
                return ResourceManager.GetString("MotherboardGrp", resourceCulture);
            }
        }
        
        internal static string NetworkdiscoveryGrp {
            get {
                return ResourceManager.GetString("NetworkdiscoveryGrp", resourceCulture);
            }
        }
        
        internal static string Networkdiscoveryhead {
            get {
                return ResourceManager.GetString("Networkdiscoveryhead", resourceCulture);
            }
        }
        
        internal static string NetworkDiscoveryLabel {
            get {
                return ResourceManager.GetString("NetworkDiscoveryLabel", resourceCulture);
            }
        }
        
        internal static string Networkerrormsg {
            get {
                return ResourceManager.GetString("Networkerrormsg", resourceCulture);
            }
        }
        
        internal static string Networkerrormsgtle {
            get {
                return ResourceManager.GetString("Networkerrormsgtle", resourceCulture);
            }
        }
        
        internal static string Networkradio1 {
            get {
                return ResourceManager.GetString("Networkradio1", resourceCulture);
            }
        }
        
        internal static string Networkradio2 {
            get {
                return ResourceManager.GetString("Networkradio2", resourceCulture);
            }
        }
        
        internal static string NetworkSettingDHCPPrompt {
            get {
                return ResourceManager.GetString("NetworkSettingDHCPPrompt", resourceCulture);
            }
        }
        
        internal static string NetworksettingsGrp {
            get {
                return ResourceManager.GetString("NetworksettingsGrp", resourceCulture);
            }
        }
        
        internal static string Noadaptererrormsg {
            get {
                return ResourceManager.GetString("Noadaptererrormsg", resourceCulture);
            }
        }
        
        internal static string Noadaptererrormsgtle {
            get {
                return ResourceManager.GetString("Noadaptererrormsgtle", resourceCulture);
            }
        }
        
        internal static string Nodatamsg {
            get {
                return ResourceManager.GetString("Nodatamsg", resourceCulture);
            }
        }
        
        internal static string Nodatamsgtle {
            get {
                return ResourceManager.GetString("Nodatamsgtle", resourceCulture);
            }
        }
        
        internal static string NodataNVRAM {
            get {
                return ResourceManager.GetString("NodataNVRAM", resourceCulture);
            }
        }
        
        internal static string NOdatatle {
            get {
                return ResourceManager.GetString("NOdatatle", resourceCulture);
            }
        }
        
        internal static string Nointernetradio {
            get {
                return ResourceManager.GetString("Nointernetradio", resourceCulture);
            }
        }
        
        internal static string Nointernetradiotooltip {
            get {
                return ResourceManager.GetString("Nointernetradiotooltip", resourceCulture);
            }
        }
        
        internal static string Nopingcheck {
            get {
                return ResourceManager.GetString("Nopingcheck", resourceCulture);
            }
        }
        
        internal static string Nopingchecktooltip {
            get {
                return ResourceManager.GetString("Nopingchecktooltip", resourceCulture);
            }
        }
        
        internal static string Norestrictionradio {
            get {
                return ResourceManager.GetString("Norestrictionradio", resourceCulture);
            }
        }
        
        internal static string Norestrictionradiotooltip {
            get {
                return ResourceManager.GetString("Norestrictionradiotooltip", resourceCulture);
            }
        }
        
        internal static string Notelabel {
            get {
                return ResourceManager.GetString("Notelabel", resourceCulture);
            }
        }
        
        internal static string NVRAMaccessGrp {
            get {
                return ResourceManager.GetString("NVRAMaccessGrp", resourceCulture);
            }
        }
        
        internal static string NVRAMfullmsg {
            get {
                return ResourceManager.GetString("NVRAMfullmsg", resourceCulture);
            }
        }
        
        internal static string NVRAMfullmsgtle {
            get {
                return ResourceManager.GetString("NVRAMfullmsgtle", resourceCulture);
            }
        }
        
        internal static string NVRAMwriteerrormsg {
            get {
                return ResourceManager.GetString("NVRAMwriteerrormsg", resourceCulture);
            }
        }
        
        internal static string NVRAMwriteerrormsg2 {
            get {
                return ResourceManager.GetString("NVRAMwriteerrormsg2", resourceCulture);
            }
        }
        
        internal static string NVRAMwriteerrormsgtle {
            get {
                return ResourceManager.GetString("NVRAMwriteerrormsgtle", resourceCulture);
            }
        }
        
        internal static string NWsettingerrormsg {
            get {
                return ResourceManager.GetString("NWsettingerrormsg", resourceCulture);
            }
        }
        
        internal static string NWsettingerrormsgtle {
            get {
                return ResourceManager.GetString("NWsettingerrormsgtle", resourceCulture);
            }
        }
        
        internal static string NWsettingfail {
            get {
                return ResourceManager.GetString("NWsettingfail", resourceCulture);
            }
        }
        
        internal static string NWsettingstab {
            get {
                return ResourceManager.GetString("NWsettingstab", resourceCulture);
            }
        }
        
        internal static string okButton {
            get {
                return ResourceManager.GetString("okButton", resourceCulture);
            }
        }
        
        internal static string Opernotpermittle {
            get {
                return ResourceManager.GetString("Opernotpermittle", resourceCulture);
            }
        }
        
        internal static string Opernotpremitmsg {
            get {
                return ResourceManager.GetString("Opernotpremitmsg", resourceCulture);
            }
        }
        
        internal static string Origerrormsg {
            get {
                return ResourceManager.GetString("Origerrormsg", resourceCulture);
            }
        }
        
        internal static string Passwordlabel {
            get {
                return ResourceManager.GetString("Passwordlabel", resourceCulture);
            }
        }
        
        internal static string Passwrdlabel2 {
            get {
                return ResourceManager.GetString("Passwrdlabel2", resourceCulture);
            }
        }
        
        internal static string Powercycleconfirmation {
            get {
                return ResourceManager.GetString("Powercycleconfirmation", resourceCulture);
            }
        }
        
        internal static string Powercycleconfirmation2 {
            get {
                return ResourceManager.GetString("Powercycleconfirmation2", resourceCulture);
            }
        }
        
        internal static string Powercycleconfirmationtle {
            get {
                return ResourceManager.GetString("Powercycleconfirmationtle", resourceCulture);
            }
        }
        
        internal static string Powercyclefail {
            get {
                return ResourceManager.GetString("Powercyclefail", resourceCulture);
            }
        }
        
        internal static string Powerdownconfirmation {
            get {
                return ResourceManager.GetString("Powerdownconfirmation", resourceCulture);
            }
        }
        
        internal static string Powerdownconfirmationtle {
            get {
                return ResourceManager.GetString("Powerdownconfirmationtle", resourceCulture);
            }
        }
        
        internal static string Powerdownfailmsg {
            get {
                return ResourceManager.GetString("Powerdownfailmsg", resourceCulture);
            }
        }
        
        internal static string Powerdowntconfirmationmsg2 {
            get {
                return ResourceManager.GetString("Powerdowntconfirmationmsg2", resourceCulture);
            }
        }
        
        internal static string Powerupconfirmationmsg {
            get {
                return ResourceManager.GetString("Powerupconfirmationmsg", resourceCulture);
            }
        }
        
        internal static string Powerupconfirmationmsg2 {
            get {
                return ResourceManager.GetString("Powerupconfirmationmsg2", resourceCulture);
            }
        }
        
        internal static string Powerupconfirmationmsgtle {
            get {
                return ResourceManager.GetString("Powerupconfirmationmsgtle", resourceCulture);
            }
        }
        
        internal static string Powerupfailmsg {
            get {
                return ResourceManager.GetString("Powerupfailmsg", resourceCulture);
            }
        }
        
        internal static string Primarylabel {
            get {
                return ResourceManager.GetString("Primarylabel", resourceCulture);
            }
        }
        
        internal static string PrintAssetsPoliciesToolStripMenuItem {
            get {
                return ResourceManager.GetString("PrintAssetsPoliciesToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string PrintAssetsToolStripMenuItem {
            get {
                return ResourceManager.GetString("PrintAssetsToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string PrintPoliciesToolStripMenuItem {
            get {
                return ResourceManager.GetString("PrintPoliciesToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string PrintToolStripMenuItem {
            get {
                return ResourceManager.GetString("PrintToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string Processorinfolabel {
            get {
                return ResourceManager.GetString("Processorinfolabel", resourceCulture);
            }
        }
        
        internal static string Productlabel {
            get {
                return ResourceManager.GetString("Productlabel", resourceCulture);
            }
        }
        
        internal static string RAMinfolabel {
            get {
                return ResourceManager.GetString("RAMinfolabel", resourceCulture);
            }
        }
        
        internal static string RAMSizecol {
            get {
                return ResourceManager.GetString("RAMSizecol", resourceCulture);
            }
        }
        
        internal static string RAMSpeedcol {
            get {
                return ResourceManager.GetString("RAMSpeedcol", resourceCulture);
            }
        }
        
        internal static string RAMTypecol {
            get {
                return ResourceManager.GetString("RAMTypecol", resourceCulture);
            }
        }
        
        internal static string Readbutton {
            get {
                return ResourceManager.GetString("Readbutton", resourceCulture);
            }
        }
        
        internal static string Readbuttontooltip {
            get {
                return ResourceManager.GetString("Readbuttontooltip", resourceCulture);
            }
        }
        
        internal static string Readerrormsg {
            get {
                return ResourceManager.GetString("Readerrormsg", resourceCulture);
            }
        }
        
        internal static string Readerrormsgtle {
            get {
                return ResourceManager.GetString("Readerrormsgtle", resourceCulture);
            }
        }
        
        internal static string Reconnectsystempromt {
            get {
                return ResourceManager.GetString("Reconnectsystempromt", resourceCulture);
            }
        }
        
        internal static string Reconnectsystemtitle {
            get {
                return ResourceManager.GetString("Reconnectsystemtitle", resourceCulture);
            }
        }
        
        internal static string Redirectfilemsg {
            get {
                return ResourceManager.GetString("Redirectfilemsg", resourceCulture);
            }
        }
        
        internal static string Refreshbutton {
            get {
                return ResourceManager.GetString("Refreshbutton", resourceCulture);
            }
        }
        
        internal static string Refreshbutton1 {
            get {
                return ResourceManager.GetString("Refreshbutton1", resourceCulture);
            }
        }
        
        internal static string Refreshbutton1tooltip {
            get {
                return ResourceManager.GetString("Refreshbutton1tooltip", resourceCulture);
            }
        }
        
        internal static string Refreshbuttontooltip {
            get {
                return ResourceManager.GetString("Refreshbuttontooltip", resourceCulture);
            }
        }
        
        internal static string Remembercheck {
            get {
                return ResourceManager.GetString("Remembercheck", resourceCulture);
            }
        }
        
        internal static string RemotecontrolGrp {
            get {
                return ResourceManager.GetString("RemotecontrolGrp", resourceCulture);
            }
        }
        
        internal static string Remotecontrolhead {
            get {
                return ResourceManager.GetString("Remotecontrolhead", resourceCulture);
            }
        }
        
        internal static string Remotecontroltab {
            get {
                return ResourceManager.GetString("Remotecontroltab", resourceCulture);
            }
        }
        
        internal static string Remotectrlbutton {
            get {
                return ResourceManager.GetString("Remotectrlbutton", resourceCulture);
            }
        }
        
        internal static string Remotectrlbuttontooltip {
            get {
                return ResourceManager.GetString("Remotectrlbuttontooltip", resourceCulture);
            }
        }
        
        internal static string Remoterefreshbutton {
            get {
                return ResourceManager.GetString("Remoterefreshbutton", resourceCulture);
            }
        }
        
        internal static string Remoterefreshbuttontooltip {
            get {
                return ResourceManager.GetString("Remoterefreshbuttontooltip", resourceCulture);
            }
        }
        
        internal static string removeComputerToolStripMenuItem {
            get {
                return ResourceManager.GetString("removeComputerToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string Removeselectitemmsg {
            get {
                return ResourceManager.GetString("Removeselectitemmsg", resourceCulture);
            }
        }
        
        internal static string Removeselectitemmsgtle {
            get {
                return ResourceManager.GetString("Removeselectitemmsgtle", resourceCulture);
            }
        }
        
        internal static string Resetconfirmationmsg {
            get {
                return ResourceManager.GetString("Resetconfirmationmsg", resourceCulture);
            }
        }
        
        internal static string Resetconfirmationmsg2 {
            get {
                return ResourceManager.GetString("Resetconfirmationmsg2", resourceCulture);
            }
        }
        
        internal static string Resetconfirmationmsgtle {
            get {
                return ResourceManager.GetString("Resetconfirmationmsgtle", resourceCulture);
            }
        }
        
        internal static string Resetfailmsg {
            get {
                return ResourceManager.GetString("Resetfailmsg", resourceCulture);
            }
        }
        
        internal static string Resetradio {
            get {
                return ResourceManager.GetString("Resetradio", resourceCulture);
            }
        }
        
        internal static string russianToolStripMenuItem {
            get {
                return ResourceManager.GetString("russianToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string saveComputersToolStripMenuItem {
            get {
                return ResourceManager.GetString("saveComputersToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string ScanGrp {
            get {
                return ResourceManager.GetString("ScanGrp", resourceCulture);
            }
        }
        
        internal static string SDremoveandtryagainmsg {
            get {
                return ResourceManager.GetString("SDremoveandtryagainmsg", resourceCulture);
            }
        }
        
        internal static string Secondarylabel {
            get {
                return ResourceManager.GetString("Secondarylabel", resourceCulture);
            }
        }
        
        internal static string Selectimagepromt {
            get {
                return ResourceManager.GetString("Selectimagepromt", resourceCulture);
            }
        }
        
        internal static string Selectservicesbutton {
            get {
                return ResourceManager.GetString("Selectservicesbutton", resourceCulture);
            }
        }
        
        internal static string Selectservicesbuttontooltip {
            get {
                return ResourceManager.GetString("Selectservicesbuttontooltip", resourceCulture);
            }
        }
        
        internal static string Selectserviceslabel {
            get {
                return ResourceManager.GetString("Selectserviceslabel", resourceCulture);
            }
        }
        
        internal static string Serialcol {
            get {
                return ResourceManager.GetString("Serialcol", resourceCulture);
            }
        }
        
        internal static string SettargetimageGrp {
            get {
                return ResourceManager.GetString("SettargetimageGrp", resourceCulture);
            }
        }
        
        internal static string Sizecol {
            get {
                return ResourceManager.GetString("Sizecol", resourceCulture);
            }
        }
        
        internal static string Slotcol {
            get {
                return ResourceManager.GetString("Slotcol", resourceCulture);
            }
        }
        
        internal static string spanishToolStripMenuItem {
            get {
                return ResourceManager.GetString("spanishToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string Speedcol {
            get {
                return ResourceManager.GetString("Speedcol", resourceCulture);
            }
        }
        
        internal static string Startscanbutton {
            get {
                return ResourceManager.GetString("Startscanbutton", resourceCulture);
            }
        }
        
        internal static string Startscanbuttontooltip {
            get {
                return ResourceManager.GetString("Startscanbuttontooltip", resourceCulture);
            }
        }
        
        internal static string Stoplogbutton {
            get {
                return ResourceManager.GetString("Stoplogbutton", resourceCulture);
            }
        }
        
        internal static string Stoplogbuttontooltip {
            get {
                return ResourceManager.GetString("Stoplogbuttontooltip", resourceCulture);
            }
        }
        
        internal static string Stopscanbtton {
            get {
                return ResourceManager.GetString("Stopscanbtton", resourceCulture);
            }
        }
        
        internal static string Submit {
            get {
                return ResourceManager.GetString("Submit", resourceCulture);
            }
        }
        
        internal static string Subnetmasklabel {
            get {
                return ResourceManager.GetString("Subnetmasklabel", resourceCulture);
            }
        }
        
        internal static string SystemdefenseGrp {
            get {
                return ResourceManager.GetString("SystemdefenseGrp", resourceCulture);
            }
        }
        
        internal static string Systemdefensehead {
            get {
                return ResourceManager.GetString("Systemdefensehead", resourceCulture);
            }
        }
        
        internal static string Systemdefensetab {
            get {
                return ResourceManager.GetString("Systemdefensetab", resourceCulture);
            }
        }
        
        internal static string Turnoffradio {
            get {
                return ResourceManager.GetString("Turnoffradio", resourceCulture);
            }
        }
        
        internal static string Turnonradio {
            get {
                return ResourceManager.GetString("Turnonradio", resourceCulture);
            }
        }
        
        internal static string Typecol {
            get {
                return ResourceManager.GetString("Typecol", resourceCulture);
            }
        }
        
        internal static string UseraccountsGrp {
            get {
                return ResourceManager.GetString("UseraccountsGrp", resourceCulture);
            }
        }
        
        internal static string Useraccountslabel {
            get {
                return ResourceManager.GetString("Useraccountslabel", resourceCulture);
            }
        }
        
        internal static string Useraccunknownlabel {
            get {
                return ResourceManager.GetString("Useraccunknownlabel", resourceCulture);
            }
        }
        
        internal static string Usernamelabel {
            get {
                return ResourceManager.GetString("Usernamelabel", resourceCulture);
            }
        }
        
        internal static string Usernamelabel2 {
            get {
                return ResourceManager.GetString("Usernamelabel2", resourceCulture);
            }
        }
        
        internal static string Verifyconnchkmsg {
            get {
                return ResourceManager.GetString("Verifyconnchkmsg", resourceCulture);
            }
        }
        
        internal static string Verifyconnchkmsgtle {
            get {
                return ResourceManager.GetString("Verifyconnchkmsgtle", resourceCulture);
            }
        }
        
        internal static string Versioncol {
            get {
                return ResourceManager.GetString("Versioncol", resourceCulture);
            }
        }
        
        internal static string Versionlabel {
            get {
                return ResourceManager.GetString("Versionlabel", resourceCulture);
            }
        }
        
        internal static string Versionlabel2 {
            get {
                return ResourceManager.GetString("Versionlabel2", resourceCulture);
            }
        }
        
        internal static string Versionunknownlbl {
            get {
                return ResourceManager.GetString("Versionunknownlbl", resourceCulture);
            }
        }
        
        internal static string Viewaccountsbutton {
            get {
                return ResourceManager.GetString("Viewaccountsbutton", resourceCulture);
            }
        }
        
        internal static string Viewaccountsbuttontooltip {
            get {
                return ResourceManager.GetString("Viewaccountsbuttontooltip", resourceCulture);
            }
        }
        
        internal static string ViewPermissionbutton {
            get {
                return ResourceManager.GetString("ViewPermissionbutton", resourceCulture);
            }
        }
        
        internal static string Webinterfacelabel {
            get {
                return ResourceManager.GetString("Webinterfacelabel", resourceCulture);
            }
        }
        
        internal static string Writebutton {
            get {
                return ResourceManager.GetString("Writebutton", resourceCulture);
            }
        }
        
        internal static string Writebuttontooltip {
            get {
                return ResourceManager.GetString("Writebuttontooltip", resourceCulture);
            }
        }
    }
}
