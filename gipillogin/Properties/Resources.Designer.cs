namespace dravalio.schoolmaster.gipillogin.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        // A missing image gives a blank placeholder, so no screen fails to open for want of it.
        class Blank : global::System.Resources.ResourceManager {
            internal Blank(string n, global::System.Reflection.Assembly a) : base(n, a) { }
            public override object GetObject(string name, global::System.Globalization.CultureInfo c) {
                try { return base.GetObject(name, c) ?? new System.Drawing.Bitmap(17, 17); }
                catch (global::System.Resources.MissingManifestResourceException) { return new System.Drawing.Bitmap(17, 17); }
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new Blank("dravalio.schoolmaster.gipillogin.Properties.Resources", typeof(Resources).Assembly);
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
        internal static System.Drawing.Bitmap blue17_back {
            get {
                object obj = ResourceManager.GetObject("blue17_back", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap blue17_back_b7 {
            get {
                object obj = ResourceManager.GetObject("blue17_back_b7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap blue17_back_c {
            get {
                object obj = ResourceManager.GetObject("blue17_back_c", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap blue17_back_m {
            get {
                object obj = ResourceManager.GetObject("blue17_back_m", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap blue17_next {
            get {
                object obj = ResourceManager.GetObject("blue17_next", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap blue17_next_b7 {
            get {
                object obj = ResourceManager.GetObject("blue17_next_b7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap blue17_next_c {
            get {
                object obj = ResourceManager.GetObject("blue17_next_c", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap blue17_next_m {
            get {
                object obj = ResourceManager.GetObject("blue17_next_m", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap blue49_next {
            get {
                object obj = ResourceManager.GetObject("blue49_next", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap dia_pink {
            get {
                object obj = ResourceManager.GetObject("dia_pink", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap neisbanp {
            get {
                object obj = ResourceManager.GetObject("neisbanp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap neisbanpup {
            get {
                object obj = ResourceManager.GetObject("neisbanpup", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
