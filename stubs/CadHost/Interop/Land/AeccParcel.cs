// Stand-in of the CAD host's COM interop: sites, parcels, their loops and segments, as the land
// interfaces declare them; the classes are views of the drawing's Site, Parcel and ParcelSegment.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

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
        string Handle { get; }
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

    public class AeccSiteClass : IAeccSite
    {
        private readonly Site site;
        internal AeccSiteClass(Site site) { this.site = site; }
        public string Name => site.Name;
        public IAeccParcels Parcels => new AeccParcelsClass(site);
        public IAeccParcelSegments ParcelSegments => new AeccParcelSegmentsClass(site.Segments);
    }
    public class AeccSitesClass : AeccNamedItems<AeccSiteClass>, IAeccSites
    {
        internal AeccSitesClass(IEnumerable<Site> sites) : base(sites.Select(s => new AeccSiteClass(s)), s => s.Name) { }
        public IAeccSite Item(object index) => At(index);
    }

    public class AeccParcelsClass : AeccNamedItems<AeccParcelClass>, IAeccParcels, IAeccParcelsProperties
    {
        private readonly Site site;
        internal AeccParcelsClass(Site site) : base(site.Parcels.Select(p => new AeccParcelClass(p)), p => p.Name) { this.site = site; }
        public IAeccParcel Item(object index) => At(index);
        public IAeccParcelsProperties Properties => this;
        /// <summary>Gives the site's parcels the classification's properties (the site keeps its name).</summary>
        public void SetUserDefinedPropertyClassification(AeccUDPClassificationApplyWay applyWay, IAeccUserDefinedPropertyClassification classification) =>
            site.ParcelClassification = classification.Name;
    }

    public class AeccParcelClass : IAeccParcel, IAeccParcelStatistics, IAeccParcelLoops, IAeccParcelLoop
    {
        private readonly Parcel parcel;
        internal AeccParcelClass(Parcel parcel) { this.parcel = parcel; }
        public string Name => parcel.Name;
        public int Number => parcel.Number;
        public string Description { get => parcel.Description ?? ""; set { parcel.Description = value; parcel.OnModified(); } }
        public IAeccParcelStatistics Statistics => this;
        public double Area => parcel.Area;
        public double Perimeter => parcel.Perimeter;
        public IAeccLabelStyle AreaLabelStyle
        {
            get => new AeccStylesClass(parcel.Database.ObjectsOf<ParcelAreaLabelStyle>()).At(parcel.AreaLabelStyle);
            set { parcel.AreaLabelStyle = value.Name; parcel.OnModified(); }
        }
        public object StyleName => parcel.Style;
        /// <summary>Sets the parcel's style, given by name or as a style; an error for a style the drawing does not hold.</summary>
        public void set_Style(object style)
        {
            parcel.Style = new AeccStylesClass(parcel.Database.ObjectsOf<ParcelStyle>()).At(style is IAeccStyle s ? s.Name : style).Name;
            parcel.OnModified();
        }
        public object GetUserDefinedPropertyValue(IAeccUserDefinedProperty property) =>
            parcel.UserDefinedValues.TryGetValue(property.Name, out var value) ? value : "";
        public void SetUserDefinedPropertyValue(IAeccUserDefinedProperty property, object value)
        {
            parcel.UserDefinedValues[property.Name] = Convert.ToString(value, CultureInfo.InvariantCulture);
            parcel.OnModified();
        }

        /// <summary>The parcel's one loop: the elements of its boundary's segments.</summary>
        public IAeccParcelLoops ParcelLoops => this;
        private List<IAeccParcelSegmentElement> Elements => parcel.LoopSegments.SelectMany(s => new AeccParcelSegmentClass(s).Elements).ToList();
        int IAeccParcelLoops.Count => 1;
        IAeccParcelLoop IAeccParcelLoops.this[int index] => index == 0 ? this : throw new ArgumentOutOfRangeException(nameof(index));
        int IAeccParcelLoop.Count => Elements.Count;
        IAeccParcelSegmentElement IAeccParcelLoop.this[int index] => Elements[index];
    }

    public class AeccParcelSegmentClass : IAeccParcelSegment, AeccParcelSegmentLabels
    {
        private readonly ParcelSegment segment;
        internal AeccParcelSegmentClass(ParcelSegment segment) { this.segment = segment; }
        /// <summary>The elements: a line or an arc from each vertex to the next.</summary>
        internal List<IAeccParcelSegmentElement> Elements =>
            Enumerable.Range(0, Math.Max(0, segment.Vertices.Count - 1)).Select(i => segment.Vertices[i].bulge == 0
                ? (IAeccParcelSegmentElement)new AeccParcelSegmentLineClass(this, segment, i) : new AeccParcelSegmentCurveClass(this, segment, i)).ToList();
        public int Count => Elements.Count;
        public IAeccParcelSegmentElement Item(int index) => Elements[index];
        public AeccParcelSegmentLabels SegmentLabels => this;
        int IAeccParcelSegmentLabels.Count => segment.Labels;
        public string Handle => segment.Handle.ToString();
    }
    public class AeccParcelSegmentsClass : IAeccParcelSegments
    {
        private readonly List<ParcelSegment> segments;
        internal AeccParcelSegmentsClass(IEnumerable<ParcelSegment> segments) { this.segments = segments.ToList(); }
        public int Count => segments.Count;
        public IAeccParcelSegment Item(object index) => new AeccParcelSegmentClass(segments[Convert.ToInt32(index)]);
    }

    /// <summary>An element of a parcel segment, from its vertex to the next.</summary>
    public abstract class AeccParcelSegmentElementClass : IAeccParcelSegmentElement
    {
        protected readonly ParcelSegment segment;
        protected readonly int index;
        internal AeccParcelSegmentElementClass(IAeccParcelSegment owner, ParcelSegment segment, int index) { ParcelSegment = owner; this.segment = segment; this.index = index; }
        public IAeccParcelSegment ParcelSegment { get; }
        public double StartX => segment.Vertices[index].point.X;
        public double StartY => segment.Vertices[index].point.Y;
        public double EndX => segment.Vertices[index + 1].point.X;
        public double EndY => segment.Vertices[index + 1].point.Y;
    }
    public class AeccParcelSegmentLineClass : AeccParcelSegmentElementClass, IAeccParcelSegmentLine
    {
        internal AeccParcelSegmentLineClass(IAeccParcelSegment owner, ParcelSegment segment, int index) : base(owner, segment, index) { }
    }
    /// <summary>An arc, with the bulge of its start vertex.</summary>
    public class AeccParcelSegmentCurveClass : AeccParcelSegmentElementClass, IAeccParcelSegmentCurve
    {
        internal AeccParcelSegmentCurveClass(IAeccParcelSegment owner, ParcelSegment segment, int index) : base(owner, segment, index) { }
        public double Bulge => segment.Vertices[index].bulge;
    }
}
