namespace GarlaRa.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GarlaRa.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static System.Drawing.Bitmap _2way {
            get {
                object obj = ResourceManager.GetObject("2way", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _2way_Sub1 {
            get {
                object obj = ResourceManager.GetObject("2way+Sub1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _2way_Sub2 {
            get {
                object obj = ResourceManager.GetObject("2way+Sub2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _3way_2way {
            get {
                object obj = ResourceManager.GetObject("3way+2way", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _3way_3way {
            get {
                object obj = ResourceManager.GetObject("3way+3way", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _3way_Sub {
            get {
                object obj = ResourceManager.GetObject("3way+Sub", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btn_OFF_GRAY_26x20 {
            get {
                object obj = ResourceManager.GetObject("btn_OFF_GRAY_26x20", resourceCulture);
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
        
        internal static System.Drawing.Bitmap btnExpand_10x28 {
            get {
                object obj = ResourceManager.GetObject("btnExpand_10x28", resourceCulture);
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
        
        internal static System.Drawing.Bitmap HfMfLf {
            get {
                object obj = ResourceManager.GetObject("HfMfLf", resourceCulture);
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
        
        internal static System.Drawing.Bitmap MuteOff {
            get {
                object obj = ResourceManager.GetObject("MuteOff", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MuteOn {
            get {
                object obj = ResourceManager.GetObject("MuteOn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Passive_1way_ {
            get {
                object obj = ResourceManager.GetObject("Passive(1way)", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Passive_Sub1 {
            get {
                object obj = ResourceManager.GetObject("Passive+Sub1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Passive_Sub2 {
            get {
                object obj = ResourceManager.GetObject("Passive+Sub2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Passive_Sub3 {
            get {
                object obj = ResourceManager.GetObject("Passive+Sub3", resourceCulture);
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
        
        internal static System.Drawing.Bitmap Sub {
            get {
                object obj = ResourceManager.GetObject("Sub", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Subs_3way {
            get {
                object obj = ResourceManager.GetObject("Subs+3way", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRAES {
            get {
                object obj = ResourceManager.GetObject("VRAES", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRAnalog3Mix {
            get {
                object obj = ResourceManager.GetObject("VRAnalog3Mix", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRAnalogMono1 {
            get {
                object obj = ResourceManager.GetObject("VRAnalogMono1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRAnalogMono1Aux {
            get {
                object obj = ResourceManager.GetObject("VRAnalogMono1Aux", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRAnalogMono2 {
            get {
                object obj = ResourceManager.GetObject("VRAnalogMono2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRAnalogMono2Aux {
            get {
                object obj = ResourceManager.GetObject("VRAnalogMono2Aux", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRAnalogStereo {
            get {
                object obj = ResourceManager.GetObject("VRAnalogStereo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRCobranet {
            get {
                object obj = ResourceManager.GetObject("VRCobranet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRCustom {
            get {
                object obj = ResourceManager.GetObject("VRCustom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRHybrid {
            get {
                object obj = ResourceManager.GetObject("VRHybrid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
