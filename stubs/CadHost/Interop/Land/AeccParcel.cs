// Stand-in of the CAD host's COM interop: sites, parcels, their loops and segments, as the land
// interfaces declare them.

namespace Autodesk.AECC.Interop.Land
{
    public partial interface IAeccSite
    {
        string Name { get; }
        IAeccParcels Parcels { get; }
        IAeccParcelSegments ParcelSegments { get; }
    }
    public partial interface IAeccSites
    {
        int Count { get; }
        IAeccSite Item(object index);
    }

    public partial interface IAeccParcelStatistics
    {
        double Area { get; }
        double Perimeter { get; }
    }
    public partial interface IAeccParcel
    {
        string Name { get; }
        int Number { get; }
        string Description { get; set; }
        IAeccParcelStatistics Statistics { get; }
        IAeccLabelStyle AreaLabelStyle { get; set; }
        object StyleName { get; }
        void set_Style(object style);
        IAeccParcelLoops ParcelLoops { get; }
        object GetUserDefinedPropertyValue(IAeccUserDefinedProperty property);
        void SetUserDefinedPropertyValue(IAeccUserDefinedProperty property, object value);
    }
    public partial interface IAeccParcelsProperties
    {
        void SetUserDefinedPropertyClassification(AeccUDPClassificationApplyWay applyWay, IAeccUserDefinedPropertyClassification classification);
    }
    public partial interface IAeccParcels
    {
        int Count { get; }
        IAeccParcel Item(object index);
        IAeccParcelsProperties Properties { get; }
    }
    public partial interface IAeccParcelLoop
    {
        int Count { get; }
        IAeccParcelSegmentElement this[int index] { get; }
    }
    public partial interface IAeccParcelLoops
    {
        int Count { get; }
        IAeccParcelLoop this[int index] { get; }
    }

    public partial interface IAeccParcelSegmentLabels { int Count { get; } }
    public partial interface AeccParcelSegmentLabels : IAeccParcelSegmentLabels { }
    public partial interface IAeccParcelSegment
    {
        int Count { get; }
        IAeccParcelSegmentElement Item(int index);
        AeccParcelSegmentLabels SegmentLabels { get; }
        long Handle { get; }
    }
    public partial interface IAeccParcelSegments
    {
        int Count { get; }
        IAeccParcelSegment Item(object index);
    }
    public partial interface IAeccParcelSegmentElement
    {
        IAeccParcelSegment ParcelSegment { get; }
    }
    public partial interface IAeccParcelSegmentLine : IAeccParcelSegmentElement
    {
        double StartX { get; }
        double StartY { get; }
        double EndX { get; }
        double EndY { get; }
    }
    public partial interface IAeccParcelSegmentCurve : IAeccParcelSegmentElement
    {
        double StartX { get; }
        double StartY { get; }
        double EndX { get; }
        double EndY { get; }
        double Bulge { get; }
    }
}
