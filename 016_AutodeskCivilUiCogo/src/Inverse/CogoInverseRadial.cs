/*
 * Radial inverse record with an occupied point, a backsight point and further points kept in a
 * list. That list is created with the object, and callers fill it through Points.
 */
using System.Collections.Generic;

using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.UiCogo.Inverse
{
    class CogoInverseRadial : CogoInverse
    {
        public override string InverseType
        {
            get { return "Radial"; }
        }

        public CogoInversePoint OccupiedPoint { get; set; }
        public CogoInversePoint BacksightPoint { get; set; }

        public List<CogoInversePoint> Points
        {
            get
            {
                return _points;
            }
        }

        private List<CogoInversePoint> _points = new List<CogoInversePoint>();
    }
}
