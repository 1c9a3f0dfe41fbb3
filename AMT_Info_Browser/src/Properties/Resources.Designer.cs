namespace AMT_Info_Browser.Properties {
    using System;
    
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AMT_Info_Browser.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string Account_Num_Multiple {
            get {
                return ResourceManager.GetString("Account_Num_Multiple", resourceCulture);
            }
        }
        
        internal static string Account_Num_None {
            get {
                return ResourceManager.GetString("Account_Num_None", resourceCulture);
            }
        }
        
        internal static string Account_Num_One {
            get {
                return ResourceManager.GetString("Account_Num_One", resourceCulture);
            }
        }
        
        internal static string ACL_Access_Any {
            get {
                return ResourceManager.GetString("ACL_Access_Any", resourceCulture);
            }
        }
        
        internal static string ACL_Access_Local {
            get {
                return ResourceManager.GetString("ACL_Access_Local", resourceCulture);
            }
        }
        
        internal static string ACL_Access_Network {
            get {
                return ResourceManager.GetString("ACL_Access_Network", resourceCulture);
            }
        }
        
        internal static string ACL_Realm_All {
            get {
                return ResourceManager.GetString("ACL_Realm_All", resourceCulture);
            }
        }
        
        internal static string ACL_Realm_Multiple {
            get {
                return ResourceManager.GetString("ACL_Realm_Multiple", resourceCulture);
            }
        }
        
        internal static string ACL_Realm_None {
            get {
                return ResourceManager.GetString("ACL_Realm_None", resourceCulture);
            }
        }
        
        internal static string ACL_Realm_One {
            get {
                return ResourceManager.GetString("ACL_Realm_One", resourceCulture);
            }
        }
        
        internal static string Exception_Sink {
            get {
                return ResourceManager.GetString("Exception_Sink", resourceCulture);
            }
        }
        
        internal static string MainForm_DiscoveryBtn_Start {
            get {
                return ResourceManager.GetString("MainForm_DiscoveryBtn_Start", resourceCulture);
            }
        }
        
        internal static string MainForm_Reg_ErrStr {
            get {
                return ResourceManager.GetString("MainForm_Reg_ErrStr", resourceCulture);
            }
        }
        
        internal static string MainForm_RegSetting {
            get {
                return ResourceManager.GetString("MainForm_RegSetting", resourceCulture);
            }
        }
        
        internal static string Permission_Add {
            get {
                return ResourceManager.GetString("Permission_Add", resourceCulture);
            }
        }
        
        internal static string Permission_Update {
            get {
                return ResourceManager.GetString("Permission_Update", resourceCulture);
            }
        }
    }
}
