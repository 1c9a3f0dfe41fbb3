namespace IAMTRemoteStack.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IAMTRemoteStack.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string EventManager_EGetETTType_0 {
            get {
                return ResourceManager.GetString("EventManager_EGetETTType_0", resourceCulture);
            }
        }
        
        internal static string EventManager_EGetETTType_1 {
            get {
                return ResourceManager.GetString("EventManager_EGetETTType_1", resourceCulture);
            }
        }
        
        internal static string EventManager_EGetEvtType {
            get {
                return ResourceManager.GetString("EventManager_EGetEvtType", resourceCulture);
            }
        }
        
        internal static string EventManager_EGetSensorType_0 {
            get {
                return ResourceManager.GetString("EventManager_EGetSensorType_0", resourceCulture);
            }
        }
        
        internal static string EventManager_EGetSensorType_1 {
            get {
                return ResourceManager.GetString("EventManager_EGetSensorType_1", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_0 {
            get {
                return ResourceManager.GetString("EventManager_EnType_0", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_1 {
            get {
                return ResourceManager.GetString("EventManager_EnType_1", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_10 {
            get {
                return ResourceManager.GetString("EventManager_EnType_10", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_11 {
            get {
                return ResourceManager.GetString("EventManager_EnType_11", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_12 {
            get {
                return ResourceManager.GetString("EventManager_EnType_12", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_13 {
            get {
                return ResourceManager.GetString("EventManager_EnType_13", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_14 {
            get {
                return ResourceManager.GetString("EventManager_EnType_14", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_15 {
            get {
                return ResourceManager.GetString("EventManager_EnType_15", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_16 {
            get {
                return ResourceManager.GetString("EventManager_EnType_16", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_17 {
            get {
                return ResourceManager.GetString("EventManager_EnType_17", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_18 {
            get {
                return ResourceManager.GetString("EventManager_EnType_18", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_19 {
            get {
                return ResourceManager.GetString("EventManager_EnType_19", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_2 {
            get {
                return ResourceManager.GetString("EventManager_EnType_2", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_20 {
            get {
                return ResourceManager.GetString("EventManager_EnType_20", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_21 {
            get {
                return ResourceManager.GetString("EventManager_EnType_21", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_22 {
            get {
                return ResourceManager.GetString("EventManager_EnType_22", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_23 {
            get {
                return ResourceManager.GetString("EventManager_EnType_23", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_24 {
            get {
                return ResourceManager.GetString("EventManager_EnType_24", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_25 {
            get {
                return ResourceManager.GetString("EventManager_EnType_25", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_26 {
            get {
                return ResourceManager.GetString("EventManager_EnType_26", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_27 {
            get {
                return ResourceManager.GetString("EventManager_EnType_27", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_28 {
            get {
                return ResourceManager.GetString("EventManager_EnType_28", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_29 {
            get {
                return ResourceManager.GetString("EventManager_EnType_29", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_3 {
            get {
                return ResourceManager.GetString("EventManager_EnType_3", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_30 {
            get {
                return ResourceManager.GetString("EventManager_EnType_30", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_31 {
            get {
                return ResourceManager.GetString("EventManager_EnType_31", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_32 {
            get {
                return ResourceManager.GetString("EventManager_EnType_32", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_33 {
            get {
                return ResourceManager.GetString("EventManager_EnType_33", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_34 {
            get {
                return ResourceManager.GetString("EventManager_EnType_34", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_35 {
            get {
                return ResourceManager.GetString("EventManager_EnType_35", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_36 {
            get {
                return ResourceManager.GetString("EventManager_EnType_36", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_37 {
            get {
                return ResourceManager.GetString("EventManager_EnType_37", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_38 {
            get {
                return ResourceManager.GetString("EventManager_EnType_38", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_39 {
            get {
                return ResourceManager.GetString("EventManager_EnType_39", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_4 {
            get {
                return ResourceManager.GetString("EventManager_EnType_4", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_40 {
            get {
                return ResourceManager.GetString("EventManager_EnType_40", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_41 {
            get {
                return ResourceManager.GetString("EventManager_EnType_41", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_42 {
            get {
                return ResourceManager.GetString("EventManager_EnType_42", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_43 {
            get {
                return ResourceManager.GetString("EventManager_EnType_43", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_44 {
            get {
                return ResourceManager.GetString("EventManager_EnType_44", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_45 {
            get {
                return ResourceManager.GetString("EventManager_EnType_45", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_46 {
            get {
                return ResourceManager.GetString("EventManager_EnType_46", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_47 {
            get {
                return ResourceManager.GetString("EventManager_EnType_47", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_48 {
            get {
                return ResourceManager.GetString("EventManager_EnType_48", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_49 {
            get {
                return ResourceManager.GetString("EventManager_EnType_49", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_5 {
            get {
                return ResourceManager.GetString("EventManager_EnType_5", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_50 {
            get {
                return ResourceManager.GetString("EventManager_EnType_50", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_51 {
            get {
                return ResourceManager.GetString("EventManager_EnType_51", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_52 {
            get {
                return ResourceManager.GetString("EventManager_EnType_52", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_6 {
            get {
                return ResourceManager.GetString("EventManager_EnType_6", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_7 {
            get {
                return ResourceManager.GetString("EventManager_EnType_7", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_8 {
            get {
                return ResourceManager.GetString("EventManager_EnType_8", resourceCulture);
            }
        }
        
        internal static string EventManager_EnType_9 {
            get {
                return ResourceManager.GetString("EventManager_EnType_9", resourceCulture);
            }
        }
        
        internal static string EventManager_EOLmt_0 {
            get {
                return ResourceManager.GetString("EventManager_EOLmt_0", resourceCulture);
            }
        }
        
        internal static string EventManager_EOLmt_1 {
            get {
                return ResourceManager.GetString("EventManager_EOLmt_1", resourceCulture);
            }
        }
        
        internal static string EventManager_EOPfm_0 {
            get {
                return ResourceManager.GetString("EventManager_EOPfm_0", resourceCulture);
            }
        }
        
        internal static string EventManager_EOPfm_1 {
            get {
                return ResourceManager.GetString("EventManager_EOPfm_1", resourceCulture);
            }
        }
        
        internal static string EventManager_EOPrf_0 {
            get {
                return ResourceManager.GetString("EventManager_EOPrf_0", resourceCulture);
            }
        }
        
        internal static string EventManager_EOPrf_1 {
            get {
                return ResourceManager.GetString("EventManager_EOPrf_1", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSAva_0 {
            get {
                return ResourceManager.GetString("EventManager_EOSAva_0", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSAva_1 {
            get {
                return ResourceManager.GetString("EventManager_EOSAva_1", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSAva_2 {
            get {
                return ResourceManager.GetString("EventManager_EOSAva_2", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSAva_3 {
            get {
                return ResourceManager.GetString("EventManager_EOSAva_3", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSAva_4 {
            get {
                return ResourceManager.GetString("EventManager_EOSAva_4", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSAva_5 {
            get {
                return ResourceManager.GetString("EventManager_EOSAva_5", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSAva_6 {
            get {
                return ResourceManager.GetString("EventManager_EOSAva_6", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSAva_7 {
            get {
                return ResourceManager.GetString("EventManager_EOSAva_7", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSAva_8 {
            get {
                return ResourceManager.GetString("EventManager_EOSAva_8", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSDen_0 {
            get {
                return ResourceManager.GetString("EventManager_EOSDen_0", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSDpr_0 {
            get {
                return ResourceManager.GetString("EventManager_EOSDpr_0", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSPwr_0 {
            get {
                return ResourceManager.GetString("EventManager_EOSPwr_0", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSPwr_1 {
            get {
                return ResourceManager.GetString("EventManager_EOSPwr_1", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSPwr_2 {
            get {
                return ResourceManager.GetString("EventManager_EOSPwr_2", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSPwr_3 {
            get {
                return ResourceManager.GetString("EventManager_EOSPwr_3", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSRdd_0 {
            get {
                return ResourceManager.GetString("EventManager_EOSRdd_0", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSRdd_1 {
            get {
                return ResourceManager.GetString("EventManager_EOSRdd_1", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSRdd_2 {
            get {
                return ResourceManager.GetString("EventManager_EOSRdd_2", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSSpc {
            get {
                return ResourceManager.GetString("EventManager_EOSSpc", resourceCulture);
            }
        }
        
        internal static string EventManager_EOStt_0 {
            get {
                return ResourceManager.GetString("EventManager_EOStt_0", resourceCulture);
            }
        }
        
        internal static string EventManager_EOStt_1 {
            get {
                return ResourceManager.GetString("EventManager_EOStt_1", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSvt_0 {
            get {
                return ResourceManager.GetString("EventManager_EOSvt_0", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSvt_1 {
            get {
                return ResourceManager.GetString("EventManager_EOSvt_1", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSvt_2 {
            get {
                return ResourceManager.GetString("EventManager_EOSvt_2", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSvt_3 {
            get {
                return ResourceManager.GetString("EventManager_EOSvt_3", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSvt_4 {
            get {
                return ResourceManager.GetString("EventManager_EOSvt_4", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSvt_5 {
            get {
                return ResourceManager.GetString("EventManager_EOSvt_5", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSvt_6 {
            get {
                return ResourceManager.GetString("EventManager_EOSvt_6", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSvt_7 {
            get {
                return ResourceManager.GetString("EventManager_EOSvt_7", resourceCulture);
            }
        }
        
        internal static string EventManager_EOSvt_8 {
            get {
                return ResourceManager.GetString("EventManager_EOSvt_8", resourceCulture);
            }
        }
        
        internal static string EventManager_EOThr_0 {
            get {
                return ResourceManager.GetString("EventManager_EOThr_0", resourceCulture);
            }
        }
        
        internal static string EventManager_EOThr_1 {
            get {
                return ResourceManager.GetString("EventManager_EOThr_1", resourceCulture);
            }
        }
        
        internal static string EventManager_EOThr_10 {
            get {
                return ResourceManager.GetString("EventManager_EOThr_10", resourceCulture);
            }
        }
        
        internal static string EventManager_EOThr_11 {
            get {
                return ResourceManager.GetString("EventManager_EOThr_11", resourceCulture);
            }
        }
        
        internal static string EventManager_EOThr_2 {
            get {
                return ResourceManager.GetString("EventManager_EOThr_2", resourceCulture);
            }
        }
        
        internal static string EventManager_EOThr_3 {
            get {
                return ResourceManager.GetString("EventManager_EOThr_3", resourceCulture);
            }
        }
        
        internal static string EventManager_EOThr_4 {
            get {
                return ResourceManager.GetString("EventManager_EOThr_4", resourceCulture);
            }
        }
        
        internal static string EventManager_EOThr_5 {
            get {
                return ResourceManager.GetString("EventManager_EOThr_5", resourceCulture);
            }
        }
        
        internal static string EventManager_EOThr_6 {
            get {
                return ResourceManager.GetString("EventManager_EOThr_6", resourceCulture);
            }
        }
        
        internal static string EventManager_EOThr_7 {
            get {
                return ResourceManager.GetString("EventManager_EOThr_7", resourceCulture);
            }
        }
        
        internal static string EventManager_EOThr_8 {
            get {
                return ResourceManager.GetString("EventManager_EOThr_8", resourceCulture);
            }
        }
        
        internal static string EventManager_EOThr_9 {
            get {
                return ResourceManager.GetString("EventManager_EOThr_9", resourceCulture);
            }
        }
        
        internal static string EventManager_EOUsg_0 {
            get {
                return ResourceManager.GetString("EventManager_EOUsg_0", resourceCulture);
            }
        }
        
        internal static string EventManager_EOUsg_1 {
            get {
                return ResourceManager.GetString("EventManager_EOUsg_1", resourceCulture);
            }
        }
        
        internal static string EventManager_EOUsg_2 {
            get {
                return ResourceManager.GetString("EventManager_EOUsg_2", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_0 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_0", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_1 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_1", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_10 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_10", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_11 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_11", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_12 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_12", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_13 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_13", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_14 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_14", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_15 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_15", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_16 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_16", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_17 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_17", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_18 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_18", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_19 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_19", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_2 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_2", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_20 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_20", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_21 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_21", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_22 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_22", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_23 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_23", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_24 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_24", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_25 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_25", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_26 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_26", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_27 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_27", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_28 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_28", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_29 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_29", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_3 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_3", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_30 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_30", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_31 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_31", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_32 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_32", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_33 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_33", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_34 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_34", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_35 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_35", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_36 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_36", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_37 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_37", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_38 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_38", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_39 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_39", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_4 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_4", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_40 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_40", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_41 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_41", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_5 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_5", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_6 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_6", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_7 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_7", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_8 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_8", resourceCulture);
            }
        }
        
        internal static string EventManager_ESensorType_9 {
            get {
                return ResourceManager.GetString("EventManager_ESensorType_9", resourceCulture);
            }
        }
        
        internal static string EventManager_ESvt_0 {
            get {
                return ResourceManager.GetString("EventManager_ESvt_0", resourceCulture);
            }
        }
        
        internal static string EventManager_ESvt_1 {
            get {
                return ResourceManager.GetString("EventManager_ESvt_1", resourceCulture);
            }
        }
        
        internal static string EventManager_ESvt_2 {
            get {
                return ResourceManager.GetString("EventManager_ESvt_2", resourceCulture);
            }
        }
        
        internal static string EventManager_ESvt_3 {
            get {
                return ResourceManager.GetString("EventManager_ESvt_3", resourceCulture);
            }
        }
        
        internal static string EventManager_ESvt_4 {
            get {
                return ResourceManager.GetString("EventManager_ESvt_4", resourceCulture);
            }
        }
        
        internal static string EventManager_ESvt_5 {
            get {
                return ResourceManager.GetString("EventManager_ESvt_5", resourceCulture);
            }
        }
        
        internal static string EventManager_ESvt_6 {
            get {
                return ResourceManager.GetString("EventManager_ESvt_6", resourceCulture);
            }
        }
        
        internal static string EventManager_ETrapSrc_0 {
            get {
                return ResourceManager.GetString("EventManager_ETrapSrc_0", resourceCulture);
            }
        }
        
        internal static string EventManager_ETrapSrc_1 {
            get {
                return ResourceManager.GetString("EventManager_ETrapSrc_1", resourceCulture);
            }
        }
        
        internal static string EventManager_ETrapSrcType_0 {
            get {
                return ResourceManager.GetString("EventManager_ETrapSrcType_0", resourceCulture);
            }
        }
        
        internal static string EventManager_EvtType_0 {
            get {
                return ResourceManager.GetString("EventManager_EvtType_0", resourceCulture);
            }
        }
        
        internal static string EventManager_EvtType_1 {
            get {
                return ResourceManager.GetString("EventManager_EvtType_1", resourceCulture);
            }
        }
        
        internal static string EventManager_EvtType_10 {
            get {
                return ResourceManager.GetString("EventManager_EvtType_10", resourceCulture);
            }
        }
        
        internal static string EventManager_EvtType_11 {
            get {
                return ResourceManager.GetString("EventManager_EvtType_11", resourceCulture);
            }
        }
        
        internal static string EventManager_EvtType_12 {
            get {
                return ResourceManager.GetString("EventManager_EvtType_12", resourceCulture);
            }
        }
        
        internal static string EventManager_EvtType_13 {
            get {
                return ResourceManager.GetString("EventManager_EvtType_13", resourceCulture);
            }
        }
        
        internal static string EventManager_EvtType_2 {
            get {
                return ResourceManager.GetString("EventManager_EvtType_2", resourceCulture);
            }
        }
        
        internal static string EventManager_EvtType_3 {
            get {
                return ResourceManager.GetString("EventManager_EvtType_3", resourceCulture);
            }
        }
        
        internal static string EventManager_EvtType_4 {
            get {
                return ResourceManager.GetString("EventManager_EvtType_4", resourceCulture);
            }
        }
        
        internal static string EventManager_EvtType_5 {
            get {
                return ResourceManager.GetString("EventManager_EvtType_5", resourceCulture);
            }
        }
        
        internal static string EventManager_EvtType_6 {
            get {
                return ResourceManager.GetString("EventManager_EvtType_6", resourceCulture);
            }
        }
        
        internal static string EventManager_EvtType_7 {
            get {
                return ResourceManager.GetString("EventManager_EvtType_7", resourceCulture);
            }
        }
        
        internal static string EventManager_EvtType_8 {
            get {
                return ResourceManager.GetString("EventManager_EvtType_8", resourceCulture);
            }
        }
        
        internal static string EventManager_EvtType_9 {
            get {
                return ResourceManager.GetString("EventManager_EvtType_9", resourceCulture);
            }
        }
        
        internal static string HW_BB_ToString {
            get {
                return ResourceManager.GetString("HW_BB_ToString", resourceCulture);
            }
        }
        
        internal static string HW_BIOS_ToString {
            get {
                return ResourceManager.GetString("HW_BIOS_ToString", resourceCulture);
            }
        }
        
        internal static string HW_CS_ToString_0 {
            get {
                return ResourceManager.GetString("HW_CS_ToString_0", resourceCulture);
            }
        }
        
        internal static string HW_CS_ToString_1 {
            get {
                return ResourceManager.GetString("HW_CS_ToString_1", resourceCulture);
            }
        }
        
        internal static string HW_Memory_LString_GB {
            get {
                return ResourceManager.GetString("HW_Memory_LString_GB", resourceCulture);
            }
        }
        
        internal static string HW_Memory_LString_KB {
            get {
                return ResourceManager.GetString("HW_Memory_LString_KB", resourceCulture);
            }
        }
        
        internal static string HW_Memory_LString_MB {
            get {
                return ResourceManager.GetString("HW_Memory_LString_MB", resourceCulture);
            }
        }
        
        internal static string HW_Memory_LString_NONE {
            get {
                return ResourceManager.GetString("HW_Memory_LString_NONE", resourceCulture);
            }
        }
        
        internal static string HW_Memory_LString_TB {
            get {
                return ResourceManager.GetString("HW_Memory_LString_TB", resourceCulture);
            }
        }
        
        internal static string HW_Memory_SString_GB {
            get {
                return ResourceManager.GetString("HW_Memory_SString_GB", resourceCulture);
            }
        }
        
        internal static string HW_Memory_SString_KB {
            get {
                return ResourceManager.GetString("HW_Memory_SString_KB", resourceCulture);
            }
        }
        
        internal static string HW_Memory_SString_MB {
            get {
                return ResourceManager.GetString("HW_Memory_SString_MB", resourceCulture);
            }
        }
        
        internal static string HW_Memory_SString_NONE {
            get {
                return ResourceManager.GetString("HW_Memory_SString_NONE", resourceCulture);
            }
        }
        
        internal static string HW_Memory_SString_TB {
            get {
                return ResourceManager.GetString("HW_Memory_SString_TB", resourceCulture);
            }
        }
        
        internal static string HW_Memory_ToString_0 {
            get {
                return ResourceManager.GetString("HW_Memory_ToString_0", resourceCulture);
            }
        }
        
        internal static string HW_Memory_ToString_1 {
            get {
                return ResourceManager.GetString("HW_Memory_ToString_1", resourceCulture);
            }
        }
        
        internal static string HW_Processor_ToString {
            get {
                return ResourceManager.GetString("HW_Processor_ToString", resourceCulture);
            }
        }
    }
}
