// Stand-in of the CAD host's COM interop: a drawing database and its model space, which adds
// lightweight polylines to the drawing.
using System;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.Interop.Common
{
    public partial interface IAcadDatabase
    {
        AcadModelSpace ModelSpace { get; }
    }
    public partial interface AcadDatabase : IAcadDatabase { }

    public partial interface IAcadModelSpace
    {
        /// <summary>Adds a polyline through the points given as x, y pairs.</summary>
        AcadLWPolyline AddLightWeightPolyline(object verticesList);
    }
    public partial interface AcadModelSpace : IAcadModelSpace { }

    public partial class AcadDatabaseClass : AcadDatabase
    {
        internal AcadDatabaseClass(Database database) { Database = database; }
        internal Database Database { get; }
        public AcadModelSpace ModelSpace => new AcadModelSpaceClass(Database);
    }

    public partial class AcadModelSpaceClass : AcadModelSpace
    {
        private readonly Database database;
        internal AcadModelSpaceClass(Database database) { this.database = database; }

        public AcadLWPolyline AddLightWeightPolyline(object verticesList)
        {
            var xy = ((Array)verticesList).Cast<object>().Select(Convert.ToDouble).ToArray();
            var pl = new Polyline();
            for (int i = 0; i + 1 < xy.Length; i += 2) pl.AddVertexAt(i / 2, new Point2d(xy[i], xy[i + 1]), 0, 0, 0);
            ((BlockTableRecord)database.CurrentSpaceId.Object).AppendEntity(pl);
            return new AcadLWPolylineClass(pl);
        }
    }
}
