// Stand-in of a civil subassembly applied at one station: its parameters there (with overrides) and the
// points, links and shapes it calculated.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using ErrorStatus = Autodesk.AutoCAD.Runtime.ErrorStatus;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class AppliedSubassembly
    {
        internal readonly List<AppliedSubassemblyParamData> ParamList = new List<AppliedSubassemblyParamData>();
        internal readonly List<CalculatedPoint> PointList = new List<CalculatedPoint>();
        internal readonly List<CalculatedLink> LinkList = new List<CalculatedLink>();
        internal readonly List<CalculatedShape> ShapeList = new List<CalculatedShape>();
        private Baseline baseline;

        private AppliedSubassembly() { }

        public ObjectId SubassemblyId { get; internal set; }
        /// <summary>Where the subassembly is attached (offset, elevation from the baseline): the origin of its own frame.</summary>
        public Point2d Origin { get; internal set; }
        [XmlIgnore] public BaseBaseline BaselineHookedTo => baseline;
        public CalculatedPointCollection Points => new CalculatedPointCollection(PointList);
        public CalculatedLinkCollection Links => new CalculatedLinkCollection(LinkList);
        public CalculatedShapeCollection Shapes => new CalculatedShapeCollection(ShapeList);

        /// <summary>The parameters at this station, each typed by its value.</summary>
        public IReadOnlyList<IAppliedSubassemblyParam> Parameters =>
            ParamList.Select(p => (IAppliedSubassemblyParam)Activator.CreateInstance(
                typeof(AppliedSubassemblyParam<>).MakeGenericType(p.Value.GetType()),
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { p }, null)).ToList();

        public AppliedSubassemblyParam<T> GetParameter<T>(string keyName)
        {
            var data = ParamList.FirstOrDefault(p => p.Key == keyName);
            if (data == null || !(data.Value is T)) throw new Exception(ErrorStatus.KeyNotFound, "No parameter " + keyName + " of type " + typeof(T).Name + ".");
            return new AppliedSubassemblyParam<T>(data);
        }

        internal static AppliedSubassembly Read(Baseline baseline, double station, XElement e, Func<string, ObjectId> resolve)
        {
            var s = new AppliedSubassembly { baseline = baseline };
            DrawingFile.ReadAttributes(s, e, resolve);
            foreach (var p in e.Elements("Param"))
                s.ParamList.Add(new AppliedSubassemblyParamData((string)p.Attribute("Key"), Subassembly.ReadValue(p, "Value"), Subassembly.ReadValue(p, "Override")));
            foreach (var p in e.Elements("Point")) s.PointList.Add(CalculatedPoint.Read(station, s.Origin, p));
            foreach (var p in s.PointList) p.Baseline = baseline;
            foreach (var l in e.Elements("Link")) s.LinkList.Add(CalculatedLink.Read(s.PointList, l));
            foreach (var h in e.Elements("Shape")) s.ShapeList.Add(CalculatedShape.Read(s.LinkList, h));
            return s;
        }

        internal XElement Write()
        {
            var e = DrawingFile.WriteAttributes("AppliedSubassembly", this);
            foreach (var p in ParamList)
            {
                var x = Subassembly.WriteValue(new XElement("Param", new XAttribute("Key", p.Key)), p.Value);
                if (p.Override != null) x.Add(new XAttribute("Override", DrawingFile.Format(p.Override)));
                e.Add(x);
            }
            foreach (var p in PointList) e.Add(p.Write());
            foreach (var l in LinkList) e.Add(l.Write(PointList));
            foreach (var h in ShapeList) e.Add(h.Write(LinkList));
            return e;
        }
    }
}
