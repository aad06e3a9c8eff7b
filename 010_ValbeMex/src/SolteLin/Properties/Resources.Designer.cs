namespace SolteLin.Properties {
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;

    [ GeneratedCode ( "System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0" )]
    [ DebuggerNonUserCode ]
    internal class Resources {
        
        private static ResourceManager resourceMan;
	    
        private static CultureInfo resourceCulture;

        internal Resources () {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if ((Resources.resourceMan == null))
                {
                    ResourceManager temp = new ResourceManager("SolteLin.Properties.Resources", typeof(Resources).Assembly);
                    Resources.resourceMan = temp;
                }
                return Resources.resourceMan;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return Resources.resourceCulture;
            }
            set {
                Resources.resourceCulture = value;
            }
        }
    }
}
