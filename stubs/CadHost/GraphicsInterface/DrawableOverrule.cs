// Stand-in of the CAD host's graphics interface: an overrule of how objects of a class are drawn.
// As the drawing regenerates, each object of model space is drawn through the drawable overrule
// registered for its class (or a base class) while overruling is on, else by itself.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public partial class DrawableOverrule : Overrule
    {
        /// <summary>Draws the object; the base draws it as it draws itself.</summary>
        public virtual bool WorldDraw(Drawable drawable, WorldDraw wd) => drawable.WorldDraw(wd);

        /// <summary>Draws the objects of the drawing's model space; gives what each drew.</summary>
        internal static List<(Entity entity, WorldGeometry geometry)> DrawAll(Database db)
        {
            var drawn = new List<(Entity, WorldGeometry)>();
            foreach (var entity in db.ObjectsOf<Entity>().Where(e => e.OwnerId == db.CurrentSpaceId).ToList())
            {
                var wd = new WorldDraw();
                var cls = RXClass.GetClass(entity.GetType());
                var overrule = !Overruling ? null : Registered.Where(r => r.overrule is DrawableOverrule && cls.IsDerivedFrom(r.cls)).Select(r => (DrawableOverrule)r.overrule).FirstOrDefault();
                if (overrule != null) overrule.WorldDraw(entity, wd); else entity.WorldDraw(wd);
                drawn.Add((entity, wd.Geometry));
            }
            return drawn;
        }
    }
}
