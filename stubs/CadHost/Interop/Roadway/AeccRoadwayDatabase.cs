// Stand-in of the CAD host's COM interop: the roadway database (the civil database as the roadway application hands it out).

namespace Autodesk.AECC.Interop.Roadway
{
    public partial class AeccRoadwayDatabase : Land.AeccDatabase
    {
        internal AeccRoadwayDatabase(Autodesk.AutoCAD.DatabaseServices.Database database) : base(database) { }
    }
}
