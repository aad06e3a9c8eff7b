// Stand-in of the CAD host's table of the applications registered for extended data.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class RegAppTable : SymbolTable { }
    public partial class RegAppTableRecord : SymbolTableRecord { }
}
