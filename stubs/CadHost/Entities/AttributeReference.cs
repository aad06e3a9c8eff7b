// Stand-in of the CAD host's attribute of a block reference: a tagged text that the reference owns.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class AttributeReference : DBText
    {
        public string Tag { get; set; }
    }
}
