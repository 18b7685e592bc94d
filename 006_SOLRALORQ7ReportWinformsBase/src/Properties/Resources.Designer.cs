namespace SOLRALOR.Q7.ReportWinformsBase.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SOLRALOR.Q7.ReportWinformsBase.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap Cancel {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Cancel", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap Close_13x13 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Close_13x13", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap Close_13x13_down {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Close_13x13_down", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap Close_13x13_hightlight {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Close_13x13_hightlight", resourceCulture)));
            }
        }
    }
}
