namespace CybeVel.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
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
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CybeVel.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static System.Drawing.Bitmap AmpSettings {
            get {
                object obj = ResourceManager.GetObject("AmpSettings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Blank {
            get {
                object obj = ResourceManager.GetObject("Blank", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btn_OFF_GRAY_120x20 {
            get {
                object obj = ResourceManager.GetObject("btn_OFF_GRAY_120x20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btn_OFF_GRAY_40x20 {
            get {
                object obj = ResourceManager.GetObject("btn_OFF_GRAY_40x20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btn_OFF_GRAY_74x20 {
            get {
                object obj = ResourceManager.GetObject("btn_OFF_GRAY_74x20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btn_ON_Green_34x16 {
            get {
                object obj = ResourceManager.GetObject("btn_ON_Green_34x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btn_ON_YELLOW {
            get {
                object obj = ResourceManager.GetObject("btn_ON_YELLOW", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnCollapse_10x29 {
            get {
                object obj = ResourceManager.GetObject("btnCollapse_10x29", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnCollapse_29x10 {
            get {
                object obj = ResourceManager.GetObject("btnCollapse_29x10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnExpand_10x28 {
            get {
                object obj = ResourceManager.GetObject("btnExpand_10x28", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnExpand_28x10 {
            get {
                object obj = ResourceManager.GetObject("btnExpand_28x10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnMute_OFF {
            get {
                object obj = ResourceManager.GetObject("btnMute_OFF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnMute_ON {
            get {
                object obj = ResourceManager.GetObject("btnMute_ON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnPolarity_OFF {
            get {
                object obj = ResourceManager.GetObject("btnPolarity_OFF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnPolarity_ON {
            get {
                object obj = ResourceManager.GetObject("btnPolarity_ON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CHMasterProductBackground {
            get {
                object obj = ResourceManager.GetObject("CHMasterProductBackground", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap glyph_none {
            get {
                object obj = ResourceManager.GetObject("glyph_none", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap grayLED_OFF_9x7 {
            get {
                object obj = ResourceManager.GetObject("grayLED_OFF_9x7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap greenLED_OFF_9x7 {
            get {
                object obj = ResourceManager.GetObject("greenLED_OFF_9x7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap greenLED_ON_9x7 {
            get {
                object obj = ResourceManager.GetObject("greenLED_ON_9x7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap teltaNexSelectorButton_ActiveImage {
            get {
                object obj = ResourceManager.GetObject("teltaNexSelectorButton_ActiveImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap teltaNexSelectorButton_InactiveImage {
            get {
                object obj = ResourceManager.GetObject("teltaNexSelectorButton_InactiveImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap teltaNexSelectorButton_SelectedImage {
            get {
                object obj = ResourceManager.GetObject("teltaNexSelectorButton_SelectedImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap teltaNexSelectorButton_UnselectedImage {
            get {
                object obj = ResourceManager.GetObject("teltaNexSelectorButton_UnselectedImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap lbl_Back_Green {
            get {
                object obj = ResourceManager.GetObject("lbl_Back_Green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Link {
            get {
                object obj = ResourceManager.GetObject("Link", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap logoCrownRALRAREX {
            get {
                object obj = ResourceManager.GetObject("logoCrownRALRAREX", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap logoCrownRALRAREX_Clear {
            get {
                object obj = ResourceManager.GetObject("logoCrownRALRAREX_Clear", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MasterAmpSettings {
            get {
                object obj = ResourceManager.GetObject("MasterAmpSettings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MasterConfig {
            get {
                object obj = ResourceManager.GetObject("MasterConfig", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MasterCrossover {
            get {
                object obj = ResourceManager.GetObject("MasterCrossover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MasterModeBackground {
            get {
                object obj = ResourceManager.GetObject("MasterModeBackground", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap MasterSource_Collapsed {
            get {
                object obj = ResourceManager.GetObject("MasterSource_Collapsed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap piAmp {
            get {
                object obj = ResourceManager.GetObject("piAmp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piAmpON {
            get {
                object obj = ResourceManager.GetObject("piAmpON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piInDelay {
            get {
                object obj = ResourceManager.GetObject("piInDelay", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piInDelayON {
            get {
                object obj = ResourceManager.GetObject("piInDelayON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piInEq {
            get {
                object obj = ResourceManager.GetObject("piInEq", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piInEqON {
            get {
                object obj = ResourceManager.GetObject("piInEqON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piInput {
            get {
                object obj = ResourceManager.GetObject("piInput", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piInputON {
            get {
                object obj = ResourceManager.GetObject("piInputON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piLimit {
            get {
                object obj = ResourceManager.GetObject("piLimit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piLimitON {
            get {
                object obj = ResourceManager.GetObject("piLimitON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piLoad {
            get {
                object obj = ResourceManager.GetObject("piLoad", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piLoadON {
            get {
                object obj = ResourceManager.GetObject("piLoadON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piLocked {
            get {
                object obj = ResourceManager.GetObject("piLocked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piMode {
            get {
                object obj = ResourceManager.GetObject("piMode", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piModeON {
            get {
                object obj = ResourceManager.GetObject("piModeON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piOutDelay {
            get {
                object obj = ResourceManager.GetObject("piOutDelay", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piOutDelayON {
            get {
                object obj = ResourceManager.GetObject("piOutDelayON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piOutEq {
            get {
                object obj = ResourceManager.GetObject("piOutEq", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piOutEqON {
            get {
                object obj = ResourceManager.GetObject("piOutEqON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piSpkr {
            get {
                object obj = ResourceManager.GetObject("piSpkr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piSpkrON {
            get {
                object obj = ResourceManager.GetObject("piSpkrON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piXOver {
            get {
                object obj = ResourceManager.GetObject("piXOver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap piXOverON {
            get {
                object obj = ResourceManager.GetObject("piXOverON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap redLED_OFF_9x7 {
            get {
                object obj = ResourceManager.GetObject("redLED_OFF_9x7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap redLED_ON_9x7 {
            get {
                object obj = ResourceManager.GetObject("redLED_ON_9x7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap slBumpDnImage_13x9 {
            get {
                object obj = ResourceManager.GetObject("slBumpDnImage_13x9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap slBumpDnImage_21x16_horiz {
            get {
                object obj = ResourceManager.GetObject("slBumpDnImage_21x16_horiz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap slBumpDnPImage_13x9 {
            get {
                object obj = ResourceManager.GetObject("slBumpDnPImage_13x9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap slBumpDnPImage_21x16_horiz {
            get {
                object obj = ResourceManager.GetObject("slBumpDnPImage_21x16_horiz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap slBumpUpImage_13x9 {
            get {
                object obj = ResourceManager.GetObject("slBumpUpImage_13x9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap slBumpUpImage_21x16_horiz {
            get {
                object obj = ResourceManager.GetObject("slBumpUpImage_21x16_horiz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap slBumpUpPImage_13x9 {
            get {
                object obj = ResourceManager.GetObject("slBumpUpPImage_13x9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap slBumpUpPImage_21x16_horiz {
            get {
                object obj = ResourceManager.GetObject("slBumpUpPImage_21x16_horiz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap slCenterChannelImage {
            get {
                object obj = ResourceManager.GetObject("slCenterChannelImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap slKnobImage_14x23 {
            get {
                object obj = ResourceManager.GetObject("slKnobImage_14x23", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap slKnobImage_14x23_horiz {
            get {
                object obj = ResourceManager.GetObject("slKnobImage_14x23_horiz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap yellowLED_OFF_9x7 {
            get {
                object obj = ResourceManager.GetObject("yellowLED_OFF_9x7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap yellowLED_ON_9x7 {
            get {
                object obj = ResourceManager.GetObject("yellowLED_ON_9x7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
