// Stand-in of the civil Surface object.

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Surface : Entity
    {
        /// <summary>The surface's elevation at a point; throws where the surface does not reach.</summary>
        public abstract double FindElevationAtXY(double x, double y);
    }
}
