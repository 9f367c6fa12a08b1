namespace IxroRix.DoMyJob.Framework.Properties {

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("IxroRix.DoMyJob.Framework.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Licensekey {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Licensekey", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap add_48x481 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("add_48x481", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap edit_48x481 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("edit_48x481", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap information_48x48 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("information_48x48", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap play_48x481 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("play_48x481", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap refresh_white_48x48 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("refresh_white_48x48", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap settings_48x48 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("settings_48x48", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap share_48x48 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("share_48x48", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap testall_48x48 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("testall_48x48", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap splashscreen {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("splashscreen", resourceCulture)));
            }
        }

        internal static System.Drawing.Icon icon {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("icon", resourceCulture)));
            }
        }
    }
}
