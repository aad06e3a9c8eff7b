// Stand-in of the CAD host's symbol utilities: the ids of a drawing's model and paper space blocks.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public static partial class SymbolUtilityServices
    {
        public static ObjectId GetBlockModelSpaceId(Database database) => database.GetSymbolTable<BlockTable>()[BlockTableRecord.ModelSpace];
        public static ObjectId GetBlockPaperSpaceId(Database database) => database.GetSymbolTable<BlockTable>()[BlockTableRecord.PaperSpace];
    }
}
