// Stand-in of the civil Corridor object.
// A corridor holds its baselines, each baseline its regions, each region the assembly applied at each of
// its stations with what the subassemblies calculated there (parameters, points, links, shapes), all as the
// drawing file gives them: the stand-in has no corridor engine, so nothing is recalculated. Example:
//   <Corridor Handle="50" Name="Road">
//     <Baseline Name="Baseline (1)" AlignmentId="30" ProfileId="31">
//       <Region Name="Region (1)" StartStation="0" EndStation="40" AssemblyId="40">
//         <Target Type="Surface" SubassemblyName="Lane R" LogicalName="ExistingSurface" Ids="32" />
//         <AppliedAssembly Station="0">
//           <AppliedSubassembly SubassemblyId="41">
//             <Param Key="DefaultSlope" Value="-0.02" Override="-0.025" />  (Type="Long", "String" or "Bool"; Double by default)
//             <Point Codes="Crown" Offset="0" Elevation="0" />              (offset and elevation from the baseline)
//             <Link Codes="Overlay" Points="0 1" />                         (indexes of the subassembly's points)
//             <Shape Codes="Mill" Links="2 3 4" />                          (indexes of its links, end to end)
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Corridor : Entity
    {
        private readonly List<Baseline> baselines = new List<Baseline>();

        public BaselineCollection Baselines => new BaselineCollection(baselines);

        /// <summary>The targets of all the corridor's regions.</summary>
        public SubassemblyTargetInfoCollection GetTargets() =>
            new SubassemblyTargetInfoCollection(baselines.SelectMany(b => b.Regions).SelectMany(r => r.Targets).ToList());

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve)
        {
            baselines.Clear();
            foreach (var b in e.Elements("Baseline")) baselines.Add(Baseline.Read(this, b, resolve));
        }

        internal override void WriteChildren(XElement e)
        {
            foreach (var b in baselines) e.Add(b.Write());
        }
    }
}

namespace Autodesk.Civil.DatabaseServices
{
    /// <summary>A corridor's state and its geometry on screen: the stand-in rebuilds nothing (a corridor's points follow
    /// what it is built on as the drawing gives them); a rebuild records that the corridor is up to date.</summary>
    public partial class Corridor
    {
        /// <summary>True once a feature line that a baseline follows changed and the corridor was not rebuilt since.</summary>
        public bool IsOutOfDate { get; internal set; }

        /// <summary>Records the rebuild; the surfaces created from the corridor are then out of date.</summary>
        public void Rebuild()
        {
            IsOutOfDate = false;
            foreach (var s in Database.ObjectsOf<TinSurface>().Where(s => s.OperationList.OfType<SurfaceOperationCreatedFromCorridor>().Any(o => o.CorridorId == ObjectId)))
                s.IsOutOfDate = true;
        }

        /// <summary>What the corridor shows: its feature lines and the links at each station.</summary>
        private IEnumerable<PlanPath> Shown =>
            baselines.SelectMany(b => b.MainBaselineFeatureLines.FeatureLineCollectionMap.SelectMany(c => c)
                .Select(f => new PlanPath(f.FeatureLinePoints.Select(p => p.XYZ), null, false))
                .Concat(b.Regions.SelectMany(r => r.Applied).SelectMany(a => a.Subassemblies).SelectMany(s => s.LinkList)
                    .Select(l => new PlanPath(l.CalculatedPoints.Select(p => p.XYZ), null, false))));

        /// <summary>Ends: the points of its feature lines and links; nearest: the nearest point of those.</summary>
        public override void GetObjectSnapPoints(ObjectSnapModes snapMode, int gsSelectionMark, Autodesk.AutoCAD.Geometry.Point3d pickPoint,
            Autodesk.AutoCAD.Geometry.Point3d lastPoint, Autodesk.AutoCAD.Geometry.Matrix3d viewTransform,
            Autodesk.AutoCAD.Geometry.Point3dCollection snapPoints, Autodesk.AutoCAD.Geometry.IntegerCollection geometryIds)
        {
            foreach (var path in Shown.Where(p => p.Points.Count > 0))
            {
                if (snapMode == ObjectSnapModes.ModeEnd) foreach (var p in path.Points) snapPoints.Add(p);
                if (snapMode == ObjectSnapModes.ModeNear) snapPoints.Add(path.ClosestPoint(pickPoint, false));
            }
        }
    }
}
