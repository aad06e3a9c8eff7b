/*
 * Converts vectors between 2D and 3D by dropping Z or setting it to 0, and measures the angle
 * between 2D vectors.
 */
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.UiCogo
{
    public static class VecotrExtensionClass
    {
        public static Vector2d ToVector2d(this Vector3d vec3d)
        {
            return new Vector2d(vec3d.X,vec3d.Y);
        }

        public static Vector3d ToVector3d(this Vector2d vec2d)
        {
            return new Vector3d(vec2d.X, vec2d.Y, 0);
        }

        public static double GetAngleTo2PI(this Vector2d vecStart, Vector2d vecEnd)
        {
            // With the Z axis as reference the result is the counterclockwise angle in [0, 2π):
            // from (1,0) to (0,-1) gives 3π/2.
            return vecStart.ToVector3d().GetAngleTo(vecEnd.ToVector3d(), Vector3d.ZAxis);
        }
    }
}
