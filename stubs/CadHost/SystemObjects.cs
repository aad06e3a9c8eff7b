// Stand-in of the CAD host's runtime: its dynamic linker, which tells the product's language.
using System.Globalization;

namespace Autodesk.AutoCAD.Runtime
{
    public static class SystemObjects
    {
        public static DynamicLinker DynamicLinker { get; } = new DynamicLinker();
    }

    public partial class DynamicLinker
    {
        /// <summary>The product's user interface language (the stand-in runs in the machine's).</summary>
        public int ProductLcid => CultureInfo.CurrentUICulture.LCID;
    }
}
