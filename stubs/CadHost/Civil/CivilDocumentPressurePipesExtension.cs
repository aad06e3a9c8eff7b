// Stand-in of the civil document's pressure-pipe services: the layout modes (which only the real
// host's layout commands start) and the pressure network whose pipe run follows an alignment or profile.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.ApplicationServices
{
    public static partial class CivilDocumentPressurePipesExtension
    {
        public static bool IsPressurePlanLayoutActive(this CivilDocument doc) => doc.PressurePlanLayoutActive;
        public static bool IsPressurePlanLayoutByPathActive(this CivilDocument doc) => doc.PressurePlanLayoutByPathActive;
        public static bool IsPressureProfileLayoutActive(this CivilDocument doc) => doc.PressureProfileLayoutActive;

        public static ObjectIdCollection GetPressurePipeNetworkIds(this CivilDocument doc) =>
            new ObjectIdCollection(doc.Database.ObjectsOf<PressurePipeNetwork>().Select(n => n.ObjectId).ToArray());
        public static ObjectId GetPressureNetworkIdFromPipeRunPath(this CivilDocument doc, ObjectId alignmentId) =>
            doc.Database.ObjectsOf<PressurePipeNetwork>().FirstOrDefault(n => n.PipeRuns.Any(r => r.Path == alignmentId))?.ObjectId ?? ObjectId.Null;
        public static ObjectId GetPressureNetworkIdFromPipeRunProfile(this CivilDocument doc, ObjectId profileId) =>
            doc.Database.ObjectsOf<PressurePipeNetwork>().FirstOrDefault(n => n.PipeRuns.Any(r => r.Profile == profileId))?.ObjectId ?? ObjectId.Null;
    }
}
