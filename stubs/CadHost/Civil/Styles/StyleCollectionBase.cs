// Stand-in of the civil styles: the styles of the drawing, one collection for each kind (its
// styles by index, as ids), and the root that holds the collections.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public abstract partial class StyleCollectionBase
    {
        internal StyleCollectionBase(Database database) { Database = database; }
        internal Database Database { get; }
        /// <summary>The styles of the collection's kind in the drawing (none for kinds that the stand-in keeps no styles of).</summary>
        internal virtual IEnumerable<StyleBase> Styles => Enumerable.Empty<StyleBase>();
        public int Count => Styles.Count();
        public ObjectId this[int index] => Styles.ElementAt(index).ObjectId;
    }

    public partial class SurfaceStyleCollection : StyleCollectionBase
    {
        internal SurfaceStyleCollection(Database database) : base(database) { }
        internal override IEnumerable<StyleBase> Styles => Database.ObjectsOf<SurfaceStyle>();
    }

    /// <summary>The style collections of a drawing.</summary>
    public partial class StylesRoot
    {
        internal StylesRoot(Database database) { Database = database; }
        internal Database Database { get; }
        public SurfaceStyleCollection SurfaceStyles => new SurfaceStyleCollection(Database);
    }
}
