namespace Sage.Windows.Forms.CompositeControls {
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Resources;

    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Initializes a new instance of the <see cref="Strings"/> class.
        /// </summary>
        internal Strings() {
        }

        /// <summary>
        /// Returns the cached <see cref="ResourceManager"/> instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sage.Windows.Forms.CompositeControls.Strings", typeof(Strings).Assembly);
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

        internal static string DataSetupControl_Instructions {
            get {
                return ResourceManager.GetString("DataSetupControl_Instructions", resourceCulture);
            }
        }

        internal static string DataSetupControl_LoadException {
            get {
                return ResourceManager.GetString("DataSetupControl_LoadException", resourceCulture);
            }
        }

        internal static string DataSetupControl_SelectionChangedException {
            get {
                return ResourceManager.GetString("DataSetupControl_SelectionChangedException", resourceCulture);
            }
        }

        internal static string DataSetupControl_SetupError {
            get {
                return ResourceManager.GetString("DataSetupControl_SetupError", resourceCulture);
            }
        }

        internal static string DataSetupControl_DoYouWantToSaveChanges {
            get {
                return ResourceManager.GetString("DataSetupControl_DoYouWantToSaveChanges", resourceCulture);
            }
        }

        internal static string DataSetupControl_DoYouWantToSaveNewItem {
            get {
                return ResourceManager.GetString("DataSetupControl_DoYouWantToSaveNewItem", resourceCulture);
            }
        }

        internal static string DataSetupControl_AddError {
            get {
                return ResourceManager.GetString("DataSetupControl_AddError", resourceCulture);
            }
        }

        internal static string DataSetupControl_CopyError {
            get {
                return ResourceManager.GetString("DataSetupControl_CopyError", resourceCulture);
            }
        }

        internal static string DataSetupControl_ClosingException {
            get {
                return ResourceManager.GetString("DataSetupControl_ClosingException", resourceCulture);
            }
        }

        internal static string DataSetupControl_SaveError {
            get {
                return ResourceManager.GetString("DataSetupControl_SaveError", resourceCulture);
            }
        }

        internal static string DataSetupControl_DeleteError {
            get {
                return ResourceManager.GetString("DataSetupControl_DeleteError", resourceCulture);
            }
        }

        internal static string DataSetupControl_DeleteConfirmation {
            get {
                return ResourceManager.GetString("DataSetupControl_DeleteConfirmation", resourceCulture);
            }
        }

        internal static string DataSetupListControl_Assert_InitializeWasNotCalled {
            get {
                return ResourceManager.GetString("DataSetupListControl_Assert_InitializeWasNotCalled", resourceCulture);
            }
        }

        internal static string InvalidPropertyValueFormat {
            get {
                return ResourceManager.GetString("InvalidPropertyValueFormat", resourceCulture);
            }
        }

        internal static string SettingsFileCannotBeNull {
            get {
                return ResourceManager.GetString("SettingsFileCannotBeNull", resourceCulture);
            }
        }

        internal static string SettingsFolderCannotBeNull {
            get {
                return ResourceManager.GetString("SettingsFolderCannotBeNull", resourceCulture);
            }
        }

        internal static string WindowState {
            get {
                return ResourceManager.GetString("WindowState", resourceCulture);
            }
        }

        internal static string DataSetupControl_CancelChangesFailed {
            get {
                return ResourceManager.GetString("DataSetupControl_CancelChangesFailed", resourceCulture);
            }
        }

        internal static string DataSetupControl_TraceFormat {
            get {
                return ResourceManager.GetString("DataSetupControl_TraceFormat", resourceCulture);
            }
        }

        internal static string DataSetupControl_GettingStarted {
            get {
                return ResourceManager.GetString("DataSetupControl_GettingStarted", resourceCulture);
            }
        }

        internal static string DataSetupControl_Title {
            get {
                return ResourceManager.GetString("DataSetupControl_Title", resourceCulture);
            }
        }

        internal static string DataSetupControl_DetailsHeading {
            get {
                return ResourceManager.GetString("DataSetupControl_DetailsHeading", resourceCulture);
            }
        }

        internal static string DataSetupControl_ChangingSelectionException {
            get {
                return ResourceManager.GetString("DataSetupControl_ChangingSelectionException", resourceCulture);
            }
        }

        internal static string DataSetupControl_Assert_MustImplementIDeleteRow {
            get {
                return ResourceManager.GetString("DataSetupControl_Assert_MustImplementIDeleteRow", resourceCulture);
            }
        }

        internal static string DataSetupControl_Assert_MustImplementIEditableDetails {
            get {
                return ResourceManager.GetString("DataSetupControl_Assert_MustImplementIEditableDetails", resourceCulture);
            }
        }

        internal static string DataSetupControl_Assert_MustImplementIEditableList {
            get {
                return ResourceManager.GetString("DataSetupControl_Assert_MustImplementIEditableList", resourceCulture);
            }
        }

        internal static string DataSetupControl_Assert_MustImplementINewRow {
            get {
                return ResourceManager.GetString("DataSetupControl_Assert_MustImplementINewRow", resourceCulture);
            }
        }

        internal static string DataSetupControl_Assert_MustImplementISave {
            get {
                return ResourceManager.GetString("DataSetupControl_Assert_MustImplementISave", resourceCulture);
            }
        }

        internal static string DataSetupControl_Assert_MustImplementICopyRow {
            get {
                return ResourceManager.GetString("DataSetupControl_Assert_MustImplementICopyRow", resourceCulture);
            }
        }

        internal static string DataSetupForm_PersistWindowState_SettingsFolderName {
            get {
                return ResourceManager.GetString("DataSetupForm_PersistWindowState_SettingsFolderName", resourceCulture);
            }
        }

        internal static string DataSetupForm_PersistWindowState_SettingFolderName_NoList {
            get {
                return ResourceManager.GetString("DataSetupForm_PersistWindowState_SettingFolderName_NoList", resourceCulture);
            }
        }

        internal static string DataSetupForm_Cancel {
            get {
                return ResourceManager.GetString("DataSetupForm_Cancel", resourceCulture);
            }
        }
    }
}
