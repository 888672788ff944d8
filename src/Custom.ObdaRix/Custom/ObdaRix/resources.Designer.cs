namespace Custom.ObdaRix {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Custom.ObdaRix.resources", typeof(resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Color mode:.
        /// </summary>
        internal static string StringScanColorMode {
            get {
                return ResourceManager.GetString("StringScanColorMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan side:.
        /// </summary>
        internal static string StringScanSide {
            get {
                return ResourceManager.GetString("StringScanSide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resolution:.
        /// </summary>
        internal static string StringScanResolution {
            get {
                return ResourceManager.GetString("StringScanResolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output format:.
        /// </summary>
        internal static string StringScanOutFormat {
            get {
                return ResourceManager.GetString("StringScanOutFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to JPEG quality:.
        /// </summary>
        internal static string StringScanJpegQuality {
            get {
                return ResourceManager.GetString("StringScanJpegQuality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Color channel:.
        /// </summary>
        internal static string StringScanColorChannel {
            get {
                return ResourceManager.GetString("StringScanColorChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ticket movement after scan:.
        /// </summary>
        internal static string StringScanTktMovement {
            get {
                return ResourceManager.GetString("StringScanTktMovement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hardware deskewing:.
        /// </summary>
        internal static string StringScanHwDeskewing {
            get {
                return ResourceManager.GetString("StringScanHwDeskewing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software crop and deskew:.
        /// </summary>
        internal static string StringScanCropDeskew {
            get {
                return ResourceManager.GetString("StringScanCropDeskew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Double sheet detection:.
        /// </summary>
        internal static string StringScanDoubleSheet {
            get {
                return ResourceManager.GetString("StringScanDoubleSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paper held back detection:.
        /// </summary>
        internal static string StringScanHeldBackDetection {
            get {
                return ResourceManager.GetString("StringScanHeldBackDetection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Brightness:.
        /// </summary>
        internal static string StringScanBrightness {
            get {
                return ResourceManager.GetString("StringScanBrightness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} is not supported.
        /// </summary>
        internal static string StringNotificationNotSupported {
            get {
                return ResourceManager.GetString("StringNotificationNotSupported", resourceCulture);
            }
        }
    }
}
