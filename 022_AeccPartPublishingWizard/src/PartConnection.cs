using Autodesk.AutoCAD.Geometry;

namespace AeccPartPublishingWizard
{
    /// <summary>
    /// What the manifest of a part content package tells of one connection of the part
    /// </summary>
    public class PartConnection
    {
        public Point3d location;
        public Vector3d direction;
        public double nominalDiameter;
        public double outerDiameter;
        public double thickness;
        public double deflection;
        public double engagementLength;
        public EndType endType;
    }
}
