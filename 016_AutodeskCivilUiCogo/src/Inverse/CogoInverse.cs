/*
 * Defines the base type for inverse records, whose InverseType string names the kind, and the
 * consecutive-points kind, which keeps a list of points.
 */
using System.Collections.Generic;

namespace Autodesk.Civil.UiCogo.Inverse
{
    class CogoInverse
    {
        /// <summary>
        /// Derived classes must implenent this!!!
        /// </summary>
        public virtual string InverseType
        {
            // The base returns null, so only derived types supply a usable label.
            get { return null; }
        }
    }
    class CogoInverseConsective : CogoInverse
    {
        public override string InverseType
        {
            get { return "Consective Points"; }
        }

        public List<CogoInversePoint> Points
        {
            get
            {
                return _points;
            }
        }

        /// <summary>
        /// Created with the object and assigned nowhere else, so callers add points through the
        /// list that Points returns.
        /// </summary>
        private List<CogoInversePoint> _points = new List<CogoInversePoint>();
    }
}
