// Stand-in of the CAD host's ribbon data item: one selected object as the ribbon's rules see it.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Windows.Data
{
    public partial interface IDataItem
    {
        ObjectId ObjectId { get; }
    }
}
