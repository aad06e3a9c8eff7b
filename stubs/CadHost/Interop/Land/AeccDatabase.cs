// Stand-in of the CAD host's COM interop: the civil database (sites, parcels, styles, user-defined
// property classifications, COGO points) and its settings, as the land interfaces declare them.
// The drawing database that the civil application hands out is an AeccDatabase; it reads the
// drawing's sites, styles (ParcelStyle, ParcelAreaLabelStyle) and classifications.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

namespace Autodesk.AECC.Interop.Land
{
    public partial interface IAeccDatabase
    {
        IAeccSettingsRoot Settings { get; }
        IAeccSites Sites { get; }
        IAeccSurfaceStyles SurfaceStyles { get; }
        IAeccParcelStyles ParcelStyles { get; }
        IAeccParcelLabelStyles ParcelLabelStyles { get; }
        IAeccUserDefinedPropertyClassifications ParcelUserDefinedPropertyClassifications { get; }
        IAeccPoints Points { get; }
    }

    public partial class AeccDatabase : AcadDatabaseClass, IAeccDatabase
    {
        internal AeccDatabase(Autodesk.AutoCAD.DatabaseServices.Database database) : base(database) { }

        public IAeccSettingsRoot Settings => AeccSettingsRoot.Of(Database);
        public IAeccSites Sites => new AeccSitesClass(Database.ObjectsOf<Site>());
        public IAeccSurfaceStyles SurfaceStyles => new AeccSurfaceStylesClass();
        public IAeccParcelStyles ParcelStyles => new AeccStylesClass(Database.ObjectsOf<ParcelStyle>());
        public IAeccParcelLabelStyles ParcelLabelStyles => new AeccParcelLabelStylesClass(Database);
        public IAeccUserDefinedPropertyClassifications ParcelUserDefinedPropertyClassifications =>
            new AeccUserDefinedPropertyClassificationsClass(Database.ObjectsOf<UserDefinedPropertyClassification>());
        public IAeccPoints Points => new AeccPointsClass(Database);
    }

    /// <summary>A list of named objects as the land and survey interfaces hand it out: by index or by name, in order.</summary>
    public class AeccNamedItems<T>
    {
        private readonly List<T> items;
        private readonly Func<T, string> name;
        /// <summary>
        /// The items are copied when the list is made, so objects added to the drawing afterwards
        /// are not seen through this instance, unlike the host's COM collections, which read the
        /// drawing each time.
        /// </summary>
        internal AeccNamedItems(IEnumerable<T> items, Func<T, string> name) { this.items = items.ToList(); this.name = name; }
        public int Count => items.Count;
        /// <summary>The item at that index, or the item of that name (an error when there is none).</summary>
        internal T At(object index) => index is int i ? items[i] : Named(index);
        /// <summary>The item of that name; an error when there is none.</summary>
        internal T Named(object key)
        {
            var found = items.FirstOrDefault(o => string.Equals(name(o), Convert.ToString(key), StringComparison.OrdinalIgnoreCase));
            if (found == null) throw new ArgumentException("No item named " + key + ".");
            return found;
        }
        internal IEnumerator<T> Enumerate() => items.GetEnumerator();
    }

    /// <summary>
    /// Has no members in this stub, unlike the host's COM collection, which counts, lists and adds
    /// surface styles.
    /// </summary>
    public class AeccSurfaceStylesClass : IAeccSurfaceStyles { }

    public class AeccStyleClass : IAeccStyle, IAeccLabelStyle
    {
        internal AeccStyleClass(StyleBase style) { Style = style; }
        internal StyleBase Style { get; }
        public string Name => Style.Name;
    }
    public class AeccStylesClass : AeccNamedItems<AeccStyleClass>, IAeccParcelStyles, IAeccLabelStyles
    {
        internal AeccStylesClass(IEnumerable<StyleBase> styles) : base(styles.Select(s => new AeccStyleClass(s)), s => s.Name) { }
        IAeccStyle IAeccParcelStyles.this[object index] => At(index);
        IAeccLabelStyle IAeccLabelStyles.this[object index] => At(index);
    }
    public class AeccParcelLabelStylesClass : IAeccParcelLabelStyles
    {
        private readonly Autodesk.AutoCAD.DatabaseServices.Database database;
        internal AeccParcelLabelStylesClass(Autodesk.AutoCAD.DatabaseServices.Database database) { this.database = database; }
        public IAeccLabelStyles AreaLabelStyles => new AeccStylesClass(database.ObjectsOf<ParcelAreaLabelStyle>());
    }

    /// <summary>A COGO point of the drawing.</summary>
    public class AeccPointClass : AeccPoint
    {
        private readonly CogoPoint point;
        internal AeccPointClass(CogoPoint point) { this.point = point; }
        public string Description { get => point.RawDescription; set => point.RawDescription = value; }
    }
    public class AeccPointsClass : IAeccPoints
    {
        private readonly Autodesk.AutoCAD.DatabaseServices.Database database;
        internal AeccPointsClass(Autodesk.AutoCAD.DatabaseServices.Database database) { this.database = database; }
        public AeccPoint Add(object location)
        {
            var xyz = ((Array)location).Cast<object>().Select(Convert.ToDouble).ToArray();
            var id = new CogoPointCollection(database).Add(new Point3d(xyz[0], xyz[1], xyz[2]), true);
            return new AeccPointClass((CogoPoint)id.Object);
        }
    }

    public class AeccUserDefinedPropertyClass : IAeccUserDefinedProperty
    {
        internal AeccUserDefinedPropertyClass(UserDefinedProperty property) { Property = property; }
        internal UserDefinedProperty Property { get; }
        public string Name => Property.Name;
        public string Description => Property.Description;
        public string PropertyFieldType => Property.PropertyFieldType;
    }
    public class AeccUserDefinedPropertiesClass : AeccNamedItems<AeccUserDefinedPropertyClass>, IAeccUserDefinedProperties
    {
        internal AeccUserDefinedPropertiesClass(IEnumerable<UserDefinedProperty> items) : base(items.Select(p => new AeccUserDefinedPropertyClass(p)), p => p.Name) { }
        public IAeccUserDefinedProperty Item(object index) => At(index);
    }
    public class AeccUserDefinedPropertyClassificationClass : IAeccUserDefinedPropertyClassification
    {
        internal AeccUserDefinedPropertyClassificationClass(UserDefinedPropertyClassification classification) { Classification = classification; }
        internal UserDefinedPropertyClassification Classification { get; }
        public string Name => Classification.Name;
        public IAeccUserDefinedProperties UserDefinedProperties => new AeccUserDefinedPropertiesClass(Classification.Properties);
    }
    public class AeccUserDefinedPropertyClassificationsClass : AeccNamedItems<AeccUserDefinedPropertyClassificationClass>, IAeccUserDefinedPropertyClassifications
    {
        internal AeccUserDefinedPropertyClassificationsClass(IEnumerable<UserDefinedPropertyClassification> items) : base(items.Select(c => new AeccUserDefinedPropertyClassificationClass(c)), c => c.Name) { }
        public IAeccUserDefinedPropertyClassification Item(object index) => At(index);
    }

    public partial interface IAeccSurfaceStyles { }
    public partial interface IAeccStyle { string Name { get; } }
    public partial interface IAeccParcelStyles
    {
        int Count { get; }
        IAeccStyle this[object index] { get; }
    }
    public partial interface IAeccLabelStyle { string Name { get; } }
    public partial interface IAeccLabelStyles
    {
        int Count { get; }
        IAeccLabelStyle this[object index] { get; }
    }
    public partial interface IAeccParcelLabelStyles { IAeccLabelStyles AreaLabelStyles { get; } }

    public partial interface IAeccPoint { string Description { get; set; } }
    public partial interface AeccPoint : IAeccPoint { }
    public partial interface IAeccPoints
    {
        /// <summary>Adds a COGO point at the x, y, z given.</summary>
        AeccPoint Add(object location);
    }

    public partial interface IAeccUserDefinedProperty
    {
        string Name { get; }
        string Description { get; }
        string PropertyFieldType { get; }
    }
    public partial interface IAeccUserDefinedProperties
    {
        int Count { get; }
        IAeccUserDefinedProperty Item(object index);
    }
    public partial interface IAeccUserDefinedPropertyClassification
    {
        string Name { get; }
        IAeccUserDefinedProperties UserDefinedProperties { get; }
    }
    public partial interface IAeccUserDefinedPropertyClassifications
    {
        int Count { get; }
        IAeccUserDefinedPropertyClassification Item(object index);
    }
}
