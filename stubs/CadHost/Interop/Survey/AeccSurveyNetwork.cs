// Stand-in of the CAD host's COM interop: survey networks and what they hold (control and
// non-control points, directions, setups with their observations, traverses), kept in the drawing,
// each owned by its network (setups' observations by their setup).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Interop.Common;

namespace Autodesk.AECC.Interop.Survey
{
    public partial interface IAeccSurveyNetwork
    {
        string Name { get; }
        int ID { get; }
        IAeccSurveyControlPoints ControlPoints { get; }
        IAeccSurveyNonControlPoints NonControlPoints { get; }
        IAeccSurveyDirections Directions { get; }
        IAeccSurveySetups Setups { get; }
        IAeccSurveyTraverses Traverses { get; }
        object GetPointNumbers();
        void UpdateNetwork(AcadDatabase database);
        void SynchronizePoints(AcadDatabase database, bool all);
    }
    public partial interface IAeccSurveyNetworks : IAeccSurveyItems<IAeccSurveyNetwork> { }

    public partial interface IAeccSurveyPoint
    {
        string Name { get; set; }
        string Description { get; set; }
        int Number { get; }
        double Easting { get; set; }
        double Northing { get; set; }
        double Elevation { get; set; }
    }
    public partial interface IAeccSurveyControlPoint
    {
        int PointNumber { get; }
        string Name { get; set; }
        string Description { get; set; }
        double Easting { get; set; }
        double Northing { get; set; }
        double Elevation { get; set; }
        double Latitude { get; }
        double Longitude { get; }
        void Save();
    }
    public partial interface IAeccSurveyNonControlPoint
    {
        int PointNumber { get; }
        string Name { get; set; }
        string Description { get; set; }
        double Easting { get; set; }
        double Northing { get; set; }
        double Elevation { get; set; }
        double Latitude { get; }
        double Longitude { get; }
        void Save();
    }
    public partial interface IAeccSurveyControlPoints : IAeccSurveyItems<IAeccSurveyControlPoint> { }
    public partial interface IAeccSurveyNonControlPoints : IAeccSurveyItems<IAeccSurveyNonControlPoint>
    {
        IAeccSurveyNonControlPoint Create(int number, string name, string description, double easting, double northing, double elevation);
    }

    public partial interface IAeccSurveyDirection
    {
        double Direction { get; set; }
        AeccSurveyDirectionType DirectionType { get; set; }
        void Save();
    }
    public partial interface IAeccSurveyDirections : IAeccSurveyItems<IAeccSurveyDirection> { }

    public partial interface IAeccSurveySetup
    {
        string Name { get; }
        int StationPointNumber { get; }
        IAeccSurveyObservations Observations { get; }
    }
    public partial interface IAeccSurveySetups : IAeccSurveyItems<IAeccSurveySetup> { }

    public partial interface IAeccSurveyObservation
    {
        int PointNumber { get; }
        double Angle { get; set; }
        AeccSurveyAngleType AngleType { get; set; }
        string Description { get; }
        double Easting { get; }
        double Northing { get; }
        double Elevation { get; }
        double Latitude { get; }
        double Longitude { get; }
        void Save();
    }
    public partial interface IAeccSurveyObservations : IAeccSurveyItems<IAeccSurveyObservation> { }

    public partial interface IAeccSurveyTraverse
    {
        string Name { get; }
        string Description { get; set; }
        int InitialStationPointNumber { get; set; }
        int InitialBacksightPointNumber { get; set; }
        int FinalForesightPointNumber { get; set; }
        object StationPointNumbers { get; set; }
        void Save();
    }
    public partial interface IAeccSurveyTraverses : IAeccSurveyItems<IAeccSurveyTraverse>
    {
        IAeccSurveyTraverse Create(string name, int initialStation, int initialBacksight, int finalForesight, object stationPointNumbers);
    }

    public partial class AeccSurveyNetwork : AeccSurveyObject, IAeccSurveyNetwork
    {
        public string Name { get; set; } = "";
        public int ID { get; set; }
        public IAeccSurveyControlPoints ControlPoints => new AeccSurveyControlPoints(Children<AeccSurveyControlPoint>());
        public IAeccSurveyNonControlPoints NonControlPoints => new AeccSurveyNonControlPoints(this);
        public IAeccSurveyDirections Directions => new AeccSurveyDirections(Children<AeccSurveyDirection>());
        public IAeccSurveySetups Setups => new AeccSurveySetups(Children<AeccSurveySetup>());
        public IAeccSurveyTraverses Traverses => new AeccSurveyTraverses(this);

        internal IEnumerable<AeccSurveyPoint> Points => Children<AeccSurveyPoint>();

        /// <summary>The numbers of the network's points, setups' stations and observed points.</summary>
        internal IEnumerable<uint> PointNumbers =>
            Points.Select(p => (uint)p.PointNumber)
                .Concat(Children<AeccSurveySetup>().SelectMany(s => new[] { (uint)s.StationPointNumber }.Concat(s.Children<AeccSurveyObservation>().Select(o => (uint)o.PointNumber))))
                .Where(n => n > 0).Distinct().OrderBy(n => n);

        public object GetPointNumbers() => PointNumbers.ToArray();

        /// <summary>Redraws the network in the drawing: the stand-in draws nothing and records the change.</summary>
        public void UpdateNetwork(AcadDatabase database) => OnModified();
        public void SynchronizePoints(AcadDatabase database, bool all) => OnModified();
    }
    public class AeccSurveyNetworks : AeccSurveyItems<AeccSurveyNetwork, IAeccSurveyNetwork>, IAeccSurveyNetworks
    {
        internal AeccSurveyNetworks(IEnumerable<AeccSurveyNetwork> items) : base(items, n => n.Name) { }
    }

    /// <summary>A point of a survey network (control or non-control).</summary>
    public abstract partial class AeccSurveyPoint : AeccSurveyObject, IAeccSurveyPoint
    {
        public int PointNumber { get; set; }
        [XmlIgnore] public int Number => PointNumber;
        public string Name { get; set; } = "";
        public string Description { get; set; } = "";
        public double Easting { get; set; }
        public double Northing { get; set; }
        public double Elevation { get; set; }
        /// <summary>
        /// Latitude and longitude are plain stored values here, left at 0 unless set, and do not
        /// follow Easting or Northing; the host works them out from the drawing's coordinate
        /// system.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
    public partial class AeccSurveyControlPoint : AeccSurveyPoint, IAeccSurveyControlPoint { }
    public partial class AeccSurveyNonControlPoint : AeccSurveyPoint, IAeccSurveyNonControlPoint { }

    public class AeccSurveyControlPoints : AeccSurveyItems<AeccSurveyControlPoint, IAeccSurveyControlPoint>, IAeccSurveyControlPoints
    {
        internal AeccSurveyControlPoints(IEnumerable<AeccSurveyControlPoint> items) : base(items, p => p.Name) { }
    }
    public class AeccSurveyNonControlPoints : AeccSurveyItems<AeccSurveyNonControlPoint, IAeccSurveyNonControlPoint>, IAeccSurveyNonControlPoints
    {
        private readonly AeccSurveyNetwork network;
        internal AeccSurveyNonControlPoints(AeccSurveyNetwork network) : base(network.Children<AeccSurveyNonControlPoint>(), p => p.Name) { this.network = network; }
        /// <summary>
        /// The new point is added with no check that its number is unused in the network, whereas
        /// the host's survey database refuses a duplicate point number.
        /// </summary>
        public IAeccSurveyNonControlPoint Create(int number, string name, string description, double easting, double northing, double elevation) =>
            network.AddChild(new AeccSurveyNonControlPoint { PointNumber = number, Name = name, Description = description, Easting = easting, Northing = northing, Elevation = elevation });
    }

    public partial class AeccSurveyDirection : AeccSurveyObject, IAeccSurveyDirection
    {
        public int FromPointNumber { get; set; }
        public int ToPointNumber { get; set; }
        public double Direction { get; set; }
        public AeccSurveyDirectionType DirectionType { get; set; }
    }
    public class AeccSurveyDirections : AeccSurveyItems<AeccSurveyDirection, IAeccSurveyDirection>, IAeccSurveyDirections
    {
        internal AeccSurveyDirections(IEnumerable<AeccSurveyDirection> items) : base(items, d => d.FromPointNumber + "-" + d.ToPointNumber) { }
    }

    public partial class AeccSurveySetup : AeccSurveyObject, IAeccSurveySetup
    {
        public string Name { get; set; } = "";
        public int StationPointNumber { get; set; }
        public IAeccSurveyObservations Observations => new AeccSurveyObservations(Children<AeccSurveyObservation>());
    }
    public class AeccSurveySetups : AeccSurveyItems<AeccSurveySetup, IAeccSurveySetup>, IAeccSurveySetups
    {
        internal AeccSurveySetups(IEnumerable<AeccSurveySetup> items) : base(items, s => s.Name) { }
    }

    /// <summary>An observation from a setup to a point, with the observed point's computed position.</summary>
    public partial class AeccSurveyObservation : AeccSurveyObject, IAeccSurveyObservation
    {
        public int PointNumber { get; set; }
        public double Angle { get; set; }
        public AeccSurveyAngleType AngleType { get; set; }
        public string Description { get; set; } = "";
        public double Easting { get; set; }
        public double Northing { get; set; }
        public double Elevation { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
    public class AeccSurveyObservations : AeccSurveyItems<AeccSurveyObservation, IAeccSurveyObservation>, IAeccSurveyObservations
    {
        internal AeccSurveyObservations(IEnumerable<AeccSurveyObservation> items) : base(items, o => o.PointNumber.ToString()) { }
    }

    public partial class AeccSurveyTraverse : AeccSurveyObject, IAeccSurveyTraverse
    {
        public string Name { get; set; } = "";
        public string Description { get; set; } = "";
        public int InitialStationPointNumber { get; set; }
        public int InitialBacksightPointNumber { get; set; }
        public int FinalForesightPointNumber { get; set; }
        /// <summary>The station point numbers, separated by spaces (as the drawing file keeps them).</summary>
        public string Stations { get; set; } = "";
        [XmlIgnore]
        public object StationPointNumbers
        {
            get => Stations.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
            set => Stations = string.Join(" ", ((System.Collections.IEnumerable)value).Cast<object>());
        }
    }
    public class AeccSurveyTraverses : AeccSurveyItems<AeccSurveyTraverse, IAeccSurveyTraverse>, IAeccSurveyTraverses
    {
        private readonly AeccSurveyNetwork network;
        internal AeccSurveyTraverses(AeccSurveyNetwork network) : base(network.Children<AeccSurveyTraverse>(), t => t.Name) { this.network = network; }
        public IAeccSurveyTraverse Create(string name, int initialStation, int initialBacksight, int finalForesight, object stationPointNumbers) =>
            network.AddChild(new AeccSurveyTraverse { Name = name, InitialStationPointNumber = initialStation, InitialBacksightPointNumber = initialBacksight, FinalForesightPointNumber = finalForesight, StationPointNumbers = stationPointNumbers });
    }
}
