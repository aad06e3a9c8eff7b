// Stand-in of the civil Site object.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Site : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
    }
}
