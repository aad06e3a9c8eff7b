// Stand-in of the CAD host's linetype record.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class LinetypeTableRecord : SymbolTableRecord
    {
    }
}
