// Stand-in of the CAD host's COM interop: the civil database (sites, parcels, styles, user-defined
// property classifications, COGO points) and its settings, as the land interfaces declare them.
// The drawing database that the civil application hands out is an AeccDatabase.
using Autodesk.AutoCAD.Interop.Common;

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

    public partial class AeccDatabase : AcadDatabaseClass
    {
        internal AeccDatabase(Autodesk.AutoCAD.DatabaseServices.Database database) : base(database) { }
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
