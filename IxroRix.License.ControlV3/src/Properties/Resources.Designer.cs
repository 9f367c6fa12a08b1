namespace IxroRix.License.ControlV3.Properties {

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
                    resourceMan = new global::System.Resources.ResourceManager("IxroRix.License.ControlV3.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Background {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Background", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Splash {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Splash", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap IxroRixFormTitleMinimizeButton {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("IxroRixFormTitleMinimizeButton", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap IxroRixFormTitleMinimizeButtonHover {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("IxroRixFormTitleMinimizeButtonHover", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap IxroRixFormTitleCloseButton {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("IxroRixFormTitleCloseButton", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap IxroRixFormTitleCloseButtonHover {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("IxroRixFormTitleCloseButtonHover", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap IxroRixFormTitleShrinkButtonGrayed {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("IxroRixFormTitleShrinkButtonGrayed", resourceCulture)));
            }
        }
    }
}
