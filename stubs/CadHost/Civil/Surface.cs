// Stand-in of the civil Surface object.

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Surface : Entity
    {
        /// <summary>The surface's elevation at a point; throws where the surface does not reach.</summary>
        public abstract double FindElevationAtXY(double x, double y);
        /// <summary>True for a surface of the volume between two others.</summary>
        public bool IsVolumeSurface { get; internal set; }
        /// <summary>True once what it is built from changed and it was not rebuilt since.</summary>
        public bool IsOutOfDate { get; internal set; }
    }
}
