/*
 * Station-offset inverse record that names an alignment and keeps pairs of points. Each pair is
 * stored as the key and value of one KeyValuePair.
 */
using System.Collections.Generic;

using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.UiCogo.Inverse
{
    class CogoInverseStationOffset : CogoInverse
    {
        public override string InverseType
        {
            get { return "Station-Offset"; }
        }
        public string AlignmentName { get; set; }
        public List<KeyValuePair<CogoInversePoint, CogoInversePoint>> Lines
        {
            get
            {
                return _lines;
            }
        }

        /// <summary>
        /// KeyValuePair is a struct with read-only members, so changing a pair means replacing its
        /// list item.
        /// </summary>
        private List<KeyValuePair<CogoInversePoint, CogoInversePoint>> _lines = new List<KeyValuePair<CogoInversePoint, CogoInversePoint>>();
    }
}
