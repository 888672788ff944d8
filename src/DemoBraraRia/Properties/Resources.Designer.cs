namespace DemoBraraRia.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuove un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Restituisce la classe ResourceManager direttamente descritta da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DemoBraraRia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe ResourceManager fortemente tipizzata.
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
        ///   Cerca una risorsa di tipo System.Drawing.Icon simile a (Icona).
        /// </summary>
        internal static System.Drawing.Icon IcoCustom {
            get {
                object obj = ResourceManager.GetObject("IcoCustom", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Apply.
        /// </summary>
        internal static string STR_APPLY {
            get {
                return ResourceManager.GetString("STR_APPLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Start.
        /// </summary>
        internal static string STR_START {
            get {
                return ResourceManager.GetString("STR_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Start Scan.
        /// </summary>
        internal static string STR_START_SCAN {
            get {
                return ResourceManager.GetString("STR_START_SCAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Start Scan (Wait Doc).
        /// </summary>
        internal static string STR_START_WAIT_DOC {
            get {
                return ResourceManager.GetString("STR_START_WAIT_DOC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stop Scan (Wait Doc).
        /// </summary>
        internal static string STR_STOP_WAIT_DOC {
            get {
                return ResourceManager.GetString("STR_STOP_WAIT_DOC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap simile a (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap sts_0 {
            get {
                object obj = ResourceManager.GetObject("sts_0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap simile a (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap sts_1status {
            get {
                object obj = ResourceManager.GetObject("sts_1status", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap simile a (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap sts_1warning {
            get {
                object obj = ResourceManager.GetObject("sts_1warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap simile a (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap sts_1warning_orange {
            get {
                object obj = ResourceManager.GetObject("sts_1warning_orange", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
