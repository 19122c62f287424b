namespace Sage.Windows.Forms.CompositeControls.Properties {
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Resources;

    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Initializes a new instance of the <see cref="Resources"/> class.
        /// </summary>
        internal Resources() {
        }

        /// <summary>
        /// Returns the cached <see cref="ResourceManager"/> instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sage.Windows.Forms.CompositeControls.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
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

        internal static string cmdAddButtonText {
            get {
                return ResourceManager.GetString("cmdAddButtonText", resourceCulture);
            }
        }

        internal static string cmdAddAllButtonText {
            get {
                return ResourceManager.GetString("cmdAddAllButtonText", resourceCulture);
            }
        }

        internal static string cmdRemoveButtonText {
            get {
                return ResourceManager.GetString("cmdRemoveButtonText", resourceCulture);
            }
        }

        internal static string cmdRemoveAllButtonText {
            get {
                return ResourceManager.GetString("cmdRemoveAllButtonText", resourceCulture);
            }
        }
    }
}
