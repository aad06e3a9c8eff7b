// Stand-in of the civil assembly applied at one station of a corridor region: its applied subassemblies.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class AppliedAssembly
    {
        internal readonly List<AppliedSubassembly> Subassemblies = new List<AppliedSubassembly>();

        private AppliedAssembly() { }

        public double Station { get; internal set; }

        public AppliedSubassemblyCollection GetAppliedSubassemblies() => new AppliedSubassemblyCollection(Subassemblies);

        /// <summary>The calculated points of all its subassemblies that carry the code.</summary>
        public CalculatedPointCollection GetPointsByCode(string code) =>
            new CalculatedPointCollection(Subassemblies.SelectMany(s => s.PointList).Where(p => p.CorridorCodes.Contains(code)).ToList());

        /// <summary>The calculated shapes of all its subassemblies that carry the code.</summary>
        public CalculatedShapeCollection get_ShapesByCode(string code) =>
            new CalculatedShapeCollection(Subassemblies.SelectMany(s => s.ShapeList).Where(p => p.CorridorCodes.Contains(code)).ToList());

        internal static AppliedAssembly Read(Baseline baseline, XElement e, Func<string, ObjectId> resolve)
        {
            var a = new AppliedAssembly();
            DrawingFile.ReadAttributes(a, e, resolve);
            foreach (var s in e.Elements("AppliedSubassembly")) a.Subassemblies.Add(AppliedSubassembly.Read(baseline, a.Station, s, resolve));
            return a;
        }

        internal XElement Write()
        {
            var e = DrawingFile.WriteAttributes("AppliedAssembly", this);
            foreach (var s in Subassemblies) e.Add(s.Write());
            return e;
        }
    }
}
