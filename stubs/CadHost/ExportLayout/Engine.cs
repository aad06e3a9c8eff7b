// Stand-in of the CAD host's layout export engine: a layout's content as a drawing of its own.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.ExportLayout
{
    /// <summary>How the engine converts objects; the stand-in keeps the objects as they are.</summary>
    public partial class CustomObjectConversionSettings
    {
        public bool TreatTextAsMText { get; set; }
        public bool AppendOriginalEntityHandle { get; set; }
    }

    public partial class Engine
    {
        private Engine() { }
        public static Engine Instance() => new Engine();

        public Database ExportLayout(ObjectId layoutId) => ExportLayout(layoutId, new CustomObjectConversionSettings());

        /// <summary>
        /// A new drawing whose model space holds what the layout shows: its paper space objects and
        /// the model space objects (the stand-in's viewports neither clip nor scale them).
        /// </summary>
        public Database ExportLayout(ObjectId layoutId, CustomObjectConversionSettings settings)
        {
            if (!(layoutId.Object is Layout layout)) throw new Exception(ErrorStatus.InvalidInput, "Not a layout");
            var db = DrawingFile.Copy(layout.Database);
            var model = (BlockTableRecord)db.CurrentSpaceId.Object;
            foreach (var btr in db.ObjectsOf<BlockTableRecord>().Where(b => b.IsLayout && b != model).ToList())
                foreach (var e in btr.Entities.ToList())
                {
                    btr.Entities.Remove(e);
                    if (btr.Handle != layout.BlockTableRecordId.Handle) { db.RemoveObject(e); continue; }
                    model.Entities.Add(e);
                    e.OwnerId = model.ObjectId;
                }
            foreach (var l in db.ObjectsOf<Layout>().ToList()) db.RemoveObject(l);
            return db;
        }
    }
}
