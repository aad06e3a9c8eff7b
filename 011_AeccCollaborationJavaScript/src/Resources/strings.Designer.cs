namespace AeccCollaborationJavaScript.Resources {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class strings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal strings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("AeccCollaborationJavaScript.Resources.strings", typeof(strings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string DesktopConnectorRequireUpdateText {
            get { return ResourceManager.GetString("DesktopConnectorRequireUpdateText", resourceCulture); }
        }

        internal static string DesktopConnectorNotRunningText {
            get { return ResourceManager.GetString("DesktopConnectorNotRunningText", resourceCulture); }
        }

        internal static string DesktopConnectorNotInstalledText {
            get { return ResourceManager.GetString("DesktopConnectorNotInstalledText", resourceCulture); }
        }
    }
}
