#pragma warning disable 1591

namespace ESMConfigurator.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ESMConfigurator.Properties.Resources", typeof(Resources).Assembly);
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
        
        private static byte[] GetBytes(string name) {
            object obj = ResourceManager.GetObject(name, resourceCulture);
            return ((byte[])(obj));
        }
        
        private static string GetText(string name) {
            return ResourceManager.GetString(name, resourceCulture);
        }
        
        private static global::System.Drawing.Bitmap GetBitmap(string name) {
            object obj = ResourceManager.GetObject(name, resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static byte[] _valmetia_CL_1_Camaro_esmlt_enc {
            get {
                return GetBytes("_valmetia_CL_1_Camaro_esmlt_enc");
            }
        }
        
        internal static string _valmetia_CL_1_Camaro_esmlt_enc_xml {
            get {
                return GetText("_valmetia_CL_1_Camaro_esmlt_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_FM_2_MZ6_enc {
            get {
                return GetBytes("_valmetia_FM_2_MZ6_enc");
            }
        }
        
        internal static string _valmetia_FM_2_MZ6_enc_xml {
            get {
                return GetText("_valmetia_FM_2_MZ6_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_GD_enc {
            get {
                return GetBytes("_valmetia_GD_enc");
            }
        }
        
        internal static string _valmetia_GD_enc_xml {
            get {
                return GetText("_valmetia_GD_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_HK_2_Getz_enc {
            get {
                return GetBytes("_valmetia_HK_2_Getz_enc");
            }
        }
        
        internal static string _valmetia_HK_2_Getz_enc_xml {
            get {
                return GetText("_valmetia_HK_2_Getz_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_HK_2_ix35_11_15_enc {
            get {
                return GetBytes("_valmetia_HK_2_ix35_11_15_enc");
            }
        }
        
        internal static string _valmetia_HK_2_ix35_11_15_enc_xml {
            get {
                return GetText("_valmetia_HK_2_ix35_11_15_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_HK_2_NoCAN_enc {
            get {
                return GetBytes("_valmetia_HK_2_NoCAN_enc");
            }
        }
        
        internal static string _valmetia_HK_2_NoCAN_enc_xml {
            get {
                return GetText("_valmetia_HK_2_NoCAN_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_HK_2_SantaFe_06_12_enc {
            get {
                return GetBytes("_valmetia_HK_2_SantaFe_06_12_enc");
            }
        }
        
        internal static string _valmetia_HK_2_SantaFe_06_12_enc_xml {
            get {
                return GetText("_valmetia_HK_2_SantaFe_06_12_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_HK_2_Solaris_enc {
            get {
                return GetBytes("_valmetia_HK_2_Solaris_enc");
            }
        }
        
        internal static string _valmetia_HK_2_Solaris_enc_xml {
            get {
                return GetText("_valmetia_HK_2_Solaris_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_HK_3_Creta_enc {
            get {
                return GetBytes("_valmetia_HK_3_Creta_enc");
            }
        }
        
        internal static string _valmetia_HK_3_Creta_enc_xml {
            get {
                return GetText("_valmetia_HK_3_Creta_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_HK_3_Elantra_IV_enc {
            get {
                return GetBytes("_valmetia_HK_3_Elantra_IV_enc");
            }
        }
        
        internal static string _valmetia_HK_3_Elantra_IV_enc_xml {
            get {
                return GetText("_valmetia_HK_3_Elantra_IV_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_HK_3_i30_enc {
            get {
                return GetBytes("_valmetia_HK_3_i30_enc");
            }
        }
        
        internal static string _valmetia_HK_3_i30_enc_xml {
            get {
                return GetText("_valmetia_HK_3_i30_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_HK_3_NoCAN_enc {
            get {
                return GetBytes("_valmetia_HK_3_NoCAN_enc");
            }
        }
        
        internal static string _valmetia_HK_3_NoCAN_enc_xml {
            get {
                return GetText("_valmetia_HK_3_NoCAN_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_HK_3_Rio_III_enc {
            get {
                return GetBytes("_valmetia_HK_3_Rio_III_enc");
            }
        }
        
        internal static string _valmetia_HK_3_Rio_III_enc_xml {
            get {
                return GetText("_valmetia_HK_3_Rio_III_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_HK_3_Rio_IV_enc {
            get {
                return GetBytes("_valmetia_HK_3_Rio_IV_enc");
            }
        }
        
        internal static string _valmetia_HK_3_Rio_IV_enc_xml {
            get {
                return GetText("_valmetia_HK_3_Rio_IV_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_HK_3_Solaris_enc {
            get {
                return GetBytes("_valmetia_HK_3_Solaris_enc");
            }
        }
        
        internal static string _valmetia_HK_3_Solaris_enc_xml {
            get {
                return GetText("_valmetia_HK_3_Solaris_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_HK_3_Solaris_II_enc {
            get {
                return GetBytes("_valmetia_HK_3_Solaris_II_enc");
            }
        }
        
        internal static string _valmetia_HK_3_Solaris_II_enc_xml {
            get {
                return GetText("_valmetia_HK_3_Solaris_II_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_HK_3_Sorento_enc {
            get {
                return GetBytes("_valmetia_HK_3_Sorento_enc");
            }
        }
        
        internal static string _valmetia_HK_3_Sorento_enc_xml {
            get {
                return GetText("_valmetia_HK_3_Sorento_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_HK_3_Sportage_IV_enc {
            get {
                return GetBytes("_valmetia_HK_3_Sportage_IV_enc");
            }
        }
        
        internal static string _valmetia_HK_3_Sportage_IV_enc_xml {
            get {
                return GetText("_valmetia_HK_3_Sportage_IV_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_LD_1_enc {
            get {
                return GetBytes("_valmetia_LD_1_enc");
            }
        }
        
        internal static string _valmetia_LD_1_enc_xml {
            get {
                return GetText("_valmetia_LD_1_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_LD_1_NoCentralLock_enc {
            get {
                return GetBytes("_valmetia_LD_1_NoCentralLock_enc");
            }
        }
        
        internal static string _valmetia_LD_1_NoCentralLock_enc_xml {
            get {
                return GetText("_valmetia_LD_1_NoCentralLock_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_LN_Navigator_05_enc {
            get {
                return GetBytes("_valmetia_LN_Navigator_05_enc");
            }
        }
        
        internal static string _valmetia_LN_Navigator_05_enc_xml {
            get {
                return GetText("_valmetia_LN_Navigator_05_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_Logger_enc {
            get {
                return GetBytes("_valmetia_Logger_enc");
            }
        }
        
        internal static string _valmetia_Logger_enc_xml {
            get {
                return GetText("_valmetia_Logger_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_MI_2_enc {
            get {
                return GetBytes("_valmetia_MI_2_enc");
            }
        }
        
        internal static string _valmetia_MI_2_enc_xml {
            get {
                return GetText("_valmetia_MI_2_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_MI_2_Outlander_esmfl_enc {
            get {
                return GetBytes("_valmetia_MI_2_Outlander_esmfl_enc");
            }
        }
        
        internal static string _valmetia_MI_2_Outlander_esmfl_enc_xml {
            get {
                return GetText("_valmetia_MI_2_Outlander_esmfl_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_MI_2_Outlander_esmlt_enc {
            get {
                return GetBytes("_valmetia_MI_2_Outlander_esmlt_enc");
            }
        }
        
        internal static string _valmetia_MI_2_Outlander_esmlt_enc_xml {
            get {
                return GetText("_valmetia_MI_2_Outlander_esmlt_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_MI_3_esmfl_enc {
            get {
                return GetBytes("_valmetia_MI_3_esmfl_enc");
            }
        }
        
        internal static string _valmetia_MI_3_esmfl_enc_xml {
            get {
                return GetText("_valmetia_MI_3_esmfl_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_MI_3_esmlt_enc {
            get {
                return GetBytes("_valmetia_MI_3_esmlt_enc");
            }
        }
        
        internal static string _valmetia_MI_3_esmlt_enc_xml {
            get {
                return GetText("_valmetia_MI_3_esmlt_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_MI_3_PajeroSport_enc {
            get {
                return GetBytes("_valmetia_MI_3_PajeroSport_enc");
            }
        }
        
        internal static string _valmetia_MI_3_PajeroSport_enc_xml {
            get {
                return GetText("_valmetia_MI_3_PajeroSport_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_NG_1_enc {
            get {
                return GetBytes("_valmetia_NG_1_enc");
            }
        }
        
        internal static string _valmetia_NG_1_enc_xml {
            get {
                return GetText("_valmetia_NG_1_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_NI_1_Juke_enc {
            get {
                return GetBytes("_valmetia_NI_1_Juke_enc");
            }
        }
        
        internal static string _valmetia_NI_1_Juke_enc_xml {
            get {
                return GetText("_valmetia_NI_1_Juke_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_NI_1_Juke2_enc {
            get {
                return GetBytes("_valmetia_NI_1_Juke2_enc");
            }
        }
        
        internal static string _valmetia_NI_1_Juke2_enc_xml {
            get {
                return GetText("_valmetia_NI_1_Juke2_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_NR_1_enc {
            get {
                return GetBytes("_valmetia_NR_1_enc");
            }
        }
        
        internal static string _valmetia_NR_1_enc_xml {
            get {
                return GetText("_valmetia_NR_1_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_NR_9_Arkana_enc {
            get {
                return GetBytes("_valmetia_NR_9_Arkana_enc");
            }
        }
        
        internal static string _valmetia_NR_9_Arkana_enc_xml {
            get {
                return GetText("_valmetia_NR_9_Arkana_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_NR_9_Kaptur_enc {
            get {
                return GetBytes("_valmetia_NR_9_Kaptur_enc");
            }
        }
        
        internal static string _valmetia_NR_9_Kaptur_enc_xml {
            get {
                return GetText("_valmetia_NR_9_Kaptur_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_NR_9_Koleos_enc {
            get {
                return GetBytes("_valmetia_NR_9_Koleos_enc");
            }
        }
        
        internal static string _valmetia_NR_9_Koleos_enc_xml {
            get {
                return GetText("_valmetia_NR_9_Koleos_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_NR_9_Largus_enc {
            get {
                return GetBytes("_valmetia_NR_9_Largus_enc");
            }
        }
        
        internal static string _valmetia_NR_9_Largus_enc_xml {
            get {
                return GetText("_valmetia_NR_9_Largus_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_NR_9_Sandero_enc {
            get {
                return GetBytes("_valmetia_NR_9_Sandero_enc");
            }
        }
        
        internal static string _valmetia_NR_9_Sandero_enc_xml {
            get {
                return GetText("_valmetia_NR_9_Sandero_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_NR_9_Vesta_enc {
            get {
                return GetBytes("_valmetia_NR_9_Vesta_enc");
            }
        }
        
        internal static string _valmetia_NR_9_Vesta_enc_xml {
            get {
                return GetText("_valmetia_NR_9_Vesta_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_NR_9_XRay_enc {
            get {
                return GetBytes("_valmetia_NR_9_XRay_enc");
            }
        }
        
        internal static string _valmetia_NR_9_XRay_enc_xml {
            get {
                return GetText("_valmetia_NR_9_XRay_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_NR_9_XTrail_enc {
            get {
                return GetBytes("_valmetia_NR_9_XTrail_enc");
            }
        }
        
        internal static string _valmetia_NR_9_XTrail_enc_xml {
            get {
                return GetText("_valmetia_NR_9_XTrail_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_NR_9_XTrail_Key_enc {
            get {
                return GetBytes("_valmetia_NR_9_XTrail_Key_enc");
            }
        }
        
        internal static string _valmetia_NR_9_XTrail_Key_enc_xml {
            get {
                return GetText("_valmetia_NR_9_XTrail_Key_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_OP_1_Corsa_D_enc {
            get {
                return GetBytes("_valmetia_OP_1_Corsa_D_enc");
            }
        }
        
        internal static string _valmetia_OP_1_Corsa_D_enc_xml {
            get {
                return GetText("_valmetia_OP_1_Corsa_D_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_Peugeot_3008_enc {
            get {
                return GetBytes("_valmetia_Peugeot_3008_enc");
            }
        }
        
        internal static string _valmetia_Peugeot_3008_enc_xml {
            get {
                return GetText("_valmetia_Peugeot_3008_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_RESCUE_enc {
            get {
                return GetBytes("_valmetia_RESCUE_enc");
            }
        }
        
        internal static string _valmetia_RESCUE_enc_xml {
            get {
                return GetText("_valmetia_RESCUE_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_RV_1_R2_esmlt_enc {
            get {
                return GetBytes("_valmetia_RV_1_R2_esmlt_enc");
            }
        }
        
        internal static string _valmetia_RV_1_R2_esmlt_enc_xml {
            get {
                return GetText("_valmetia_RV_1_R2_esmlt_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_START_Button_enc {
            get {
                return GetBytes("_valmetia_START_Button_enc");
            }
        }
        
        internal static string _valmetia_START_Button_enc_xml {
            get {
                return GetText("_valmetia_START_Button_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_START_enc {
            get {
                return GetBytes("_valmetia_START_enc");
            }
        }
        
        internal static string _valmetia_START_enc_xml {
            get {
                return GetText("_valmetia_START_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_SZ_1_SX4_enc {
            get {
                return GetBytes("_valmetia_SZ_1_SX4_enc");
            }
        }
        
        internal static string _valmetia_SZ_1_SX4_enc_xml {
            get {
                return GetText("_valmetia_SZ_1_SX4_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_TL_2_Prado_enc {
            get {
                return GetBytes("_valmetia_TL_2_Prado_enc");
            }
        }
        
        internal static string _valmetia_TL_2_Prado_enc_xml {
            get {
                return GetText("_valmetia_TL_2_Prado_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_TL_4_NoCAN_enc {
            get {
                return GetBytes("_valmetia_TL_4_NoCAN_enc");
            }
        }
        
        internal static string _valmetia_TL_4_NoCAN_enc_xml {
            get {
                return GetText("_valmetia_TL_4_NoCAN_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_TL_6_Camry_enc {
            get {
                return GetBytes("_valmetia_TL_6_Camry_enc");
            }
        }
        
        internal static string _valmetia_TL_6_Camry_enc_xml {
            get {
                return GetText("_valmetia_TL_6_Camry_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_TL_7_Camry_enc {
            get {
                return GetBytes("_valmetia_TL_7_Camry_enc");
            }
        }
        
        internal static string _valmetia_TL_7_Camry_enc_xml {
            get {
                return GetText("_valmetia_TL_7_Camry_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_TL_7_Fortuner_enc {
            get {
                return GetBytes("_valmetia_TL_7_Fortuner_enc");
            }
        }
        
        internal static string _valmetia_TL_7_Fortuner_enc_xml {
            get {
                return GetText("_valmetia_TL_7_Fortuner_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_TL_7_NX300h_enc {
            get {
                return GetBytes("_valmetia_TL_7_NX300h_enc");
            }
        }
        
        internal static string _valmetia_TL_7_NX300h_enc_xml {
            get {
                return GetText("_valmetia_TL_7_NX300h_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_TL_7_Prado_enc {
            get {
                return GetBytes("_valmetia_TL_7_Prado_enc");
            }
        }
        
        internal static string _valmetia_TL_7_Prado_enc_xml {
            get {
                return GetText("_valmetia_TL_7_Prado_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_TL_7_RAV4_enc {
            get {
                return GetBytes("_valmetia_TL_7_RAV4_enc");
            }
        }
        
        internal static string _valmetia_TL_7_RAV4_enc_xml {
            get {
                return GetText("_valmetia_TL_7_RAV4_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_TL_RAV4_2008_esmlt_enc {
            get {
                return GetBytes("_valmetia_TL_RAV4_2008_esmlt_enc");
            }
        }
        
        internal static string _valmetia_TL_RAV4_2008_esmlt_enc_xml {
            get {
                return GetText("_valmetia_TL_RAV4_2008_esmlt_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_UA_1_enc {
            get {
                return GetBytes("_valmetia_UA_1_enc");
            }
        }
        
        internal static string _valmetia_UA_1_enc_xml {
            get {
                return GetText("_valmetia_UA_1_enc_xml");
            }
        }
        
        internal static byte[] _valmetia_VW_Polo_15__enc {
            get {
                return GetBytes("_valmetia_VW_Polo_15__enc");
            }
        }
        
        internal static string _valmetia_VW_Polo_15__enc_xml {
            get {
                return GetText("_valmetia_VW_Polo_15__enc_xml");
            }
        }
        
        internal static global::System.Drawing.Bitmap Close {
            get {
                return GetBitmap("Close");
            }
        }
        
        internal static byte[] DSView_decoders {
            get {
                return GetBytes("DSView_decoders");
            }
        }
        
        internal static byte[] DSView_header {
            get {
                return GetBytes("DSView_header");
            }
        }
        
        internal static byte[] DSView_session {
            get {
                return GetBytes("DSView_session");
            }
        }
        
        internal static global::System.Drawing.Bitmap logo_NorsaVia {
            get {
                return GetBitmap("logo_NorsaVia");
            }
        }
        
        internal static global::System.Drawing.Bitmap logo2 {
            get {
                return GetBitmap("logo2");
            }
        }
        
        internal static string Models {
            get {
                return GetText("Models");
            }
        }
        
        internal static global::System.Drawing.Bitmap Online {
            get {
                return GetBitmap("Online");
            }
        }
        
        internal static byte[] SoundData {
            get {
                return GetBytes("x21");
            }
        }

        internal static string x21_default
        {
            get { return GetText("x21_default"); }
        }

        internal static byte[] x21_sound_file
        {
            get {
                return GetBytes("x21_sound_file");
            }
        }
    }
}
#pragma warning restore 1591
