// Stand-in of a civil surface operation: one thing a surface is built from, in the drawing file an
// Operation child of the surface: <Operation Type="CreatedFromCorridor" CorridorId="50" />,
// <Operation Type="PasteSurface" SurfaceId="61" />.
using System;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class SurfaceOperation
    {
        internal static SurfaceOperation Read(XElement e, Func<string, ObjectId> resolve)
        {
            var type = (string)e.Attribute("Type");
            if (type == "CreatedFromCorridor") return new SurfaceOperationCreatedFromCorridor(resolve((string)e.Attribute("CorridorId")));
            if (type == "PasteSurface") return new SurfaceOperationPasteSurface(resolve((string)e.Attribute("SurfaceId")));
            throw new FormatException("Unknown surface operation " + type + ".");
        }

        internal abstract XElement Write();
    }
}
