namespace IxroRix.ImageResizer.Properties {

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
                    resourceMan = new global::System.Resources.ResourceManager("IxroRix.ImageResizer.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap pbBackground {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("pbBackground", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap SplashScreen {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SplashScreen", resourceCulture)));
            }
        }

        internal static System.Drawing.Icon icon {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("icon", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap watermark {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("watermark", resourceCulture)));
            }
        }
    }
}
