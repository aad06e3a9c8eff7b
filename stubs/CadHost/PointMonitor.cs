// Stand-in of the CAD host's point monitor: while a point is asked for, the host reports where the cursor is,
// which objects lie under it and where the running object snaps (OSMODE) put it. The stand-in has no mouse:
// a typed point is where the cursor goes, and a typed track "x,y x,y … x,y" moves it through each point in turn
// (the last one is picked). Objects within the aperture (APERTURE_DISTANCE drawing units, in plan) of the cursor
// are under it; the snaps are endpoints (OSMODE 1), nodes (8) and nearest points (512), endpoints and nodes first.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    [Flags]
    public enum ObjectSnapMasks { None = 0, End = 1, Node = 8, Near = 512 }

    /// <summary>What the host did to a point: the stand-in sets PickValueComputed once the point is worked out.</summary>
    [Flags]
    public enum PointHistoryBits { None = 0, PickValueComputed = 0x80 }

    public partial class InputPointContext
    {
        private readonly FullSubentityPath[] picked;
        internal InputPointContext(Point3d raw, Point3d computed, ObjectSnapMasks mask, FullSubentityPath[] picked)
        {
            RawPoint = raw; ObjectSnappedPoint = computed; ObjectSnapMask = mask; this.picked = picked;
        }
        public Point3d RawPoint { get; }
        public Point3d ObjectSnappedPoint { get; }
        public ObjectSnapMasks ObjectSnapMask { get; }
        public bool PointComputed => true;
        public PointHistoryBits History => PointHistoryBits.PickValueComputed;
        public FullSubentityPath[] GetPickedEntities() => picked;
    }

    public class PointMonitorEventArgs : EventArgs
    {
        internal PointMonitorEventArgs(InputPointContext context) { Context = context; }
        public InputPointContext Context { get; }
    }
    public delegate void PointMonitorEventHandler(object sender, PointMonitorEventArgs e);

    public partial class Editor
    {
        /// <summary>The aperture of picks and snaps, in drawing units (the stand-in has no screen to count pixels on).</summary>
        internal const double ApertureDistance = 0.1;

        public event PointMonitorEventHandler PointMonitor;

        /// <summary>Makes the host work out picked objects while a point is asked for: the stand-in always does.</summary>
        public void TurnForcedPickOn() { }
        public void TurnForcedPickOff() { }

        /// <summary>Moves the cursor through the track's points in turn and gives the last point that the snaps make.</summary>
        private Point3d MoveCursor(List<Point3d> track)
        {
            var computed = Point3d.Origin;
            foreach (var p in track) computed = MoveCursor(p);
            return computed;
        }

        /// <summary>Moves the cursor to the point: reports it to the monitors and gives the point that the snaps make of it.</summary>
        private Point3d MoveCursor(Point3d raw)
        {
            var db = Document.Database;
            var picked = new List<FullSubentityPath>();
            var snaps = new List<(Point3d point, ObjectSnapMasks mask)>();
            var osmode = Convert.ToInt32(ApplicationServices.Core.Application.GetSystemVariable("OSMODE"));
            if (osmode == 0 && PointMonitor == null) return raw;
            foreach (ObjectId id in (BlockTableRecord)db.CurrentSpaceId.Object)
            {
                var entity = (Entity)id.Object;
                List<Point3d> near;
                // An object whose geometry cannot be worked out here is not under the cursor.
                try { near = SnapPoints(entity, ObjectSnapModes.ModeNear, raw); }
                catch (System.Exception) { continue; }
                if (!near.Any(p => Plan(p, raw) <= ApertureDistance)) continue;
                picked.Add(new FullSubentityPath(new[] { id }));
                if ((osmode & (int)ObjectSnapMasks.End) != 0) snaps.AddRange(SnapPoints(entity, ObjectSnapModes.ModeEnd, raw).Select(p => (p, ObjectSnapMasks.End)));
                if ((osmode & (int)ObjectSnapMasks.Node) != 0) snaps.AddRange(SnapPoints(entity, ObjectSnapModes.ModeNode, raw).Select(p => (p, ObjectSnapMasks.Node)));
                if ((osmode & (int)ObjectSnapMasks.Near) != 0) snaps.AddRange(near.Select(p => (p, ObjectSnapMasks.Near)));
            }
            var snap = snaps.Where(s => Plan(s.point, raw) <= ApertureDistance)
                .OrderBy(s => s.mask == ObjectSnapMasks.Near ? 1 : 0).ThenBy(s => Plan(s.point, raw)).FirstOrDefault();
            var computed = snap.mask == ObjectSnapMasks.None ? raw : snap.point;
            PointMonitor?.Invoke(this, new PointMonitorEventArgs(new InputPointContext(raw, computed, snap.mask, picked.ToArray())));
            return computed;
        }

        /// <summary>A point, or the points of a cursor's track separated by spaces.</summary>
        private static bool TryTrack(string s, out List<Point3d> track)
        {
            track = new List<Point3d>();
            if (TryPoint(s, out var point)) { track.Add(point); return true; }
            foreach (var part in s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!TryPoint(part, out var p)) return false;
                track.Add(p);
            }
            return track.Count > 0;
        }

        private static List<Point3d> SnapPoints(Entity entity, ObjectSnapModes mode, Point3d pick)
        {
            var points = new Point3dCollection();
            entity.GetObjectSnapPoints(mode, 0, pick, pick, Matrix3d.Identity, points, new IntegerCollection());
            return points.ToList();
        }

        private static double Plan(Point3d a, Point3d b) => Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
    }
}
