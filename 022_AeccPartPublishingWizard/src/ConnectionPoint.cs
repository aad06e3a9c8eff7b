using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace AeccPartPublishingWizard
{
    /// <summary>
    /// A connection point of the published part: where and in which direction a pipe connects, and its properties
    /// </summary>
    public class ConnectionPoint
    {
        public string Name { get; set; }
        public Vector3d Direction { get; set; }
        public Point3d Location { get; set; }
        public Guid OwnerPartGuid { get; set; }
        public List<Property> Properties { get; } = new List<Property>();
    }
}
