/*
 * The point of beginning of a traverse. Its computed point is simply the location read from the
 * file, and it shows no bearing or distance.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil;
using Autodesk.Civil.Cogo;
using Autodesk.Civil.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;

namespace Autodesk.Civil.UiCogo.TrvxFile
{
    public class CogoTrvxItemPoint : CogoTrvxItemBase
    {
        public CogoTrvxItemPoint(CogoTrvxItemBase previousTrvxItem, CogoPaletteData cogoPaletteData) : base(previousTrvxItem, cogoPaletteData)
        { }

        public override string Bearing
        {
            get { return string.Empty; }
        }

        public override string Distance
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns false when no location was read, leaving the point at its default.
        /// </summary>
        public override bool DoCalculation()
        {
            return this.ParseLocation();
        }

        /// <summary>
        /// Valid when Location is non-empty and parses either as coordinates or as a point number.
        /// </summary>
        public override bool IsDataValid()
        {
            if (string.IsNullOrEmpty(this.Location))
                return false;

            Point3d p3d = new Point3d();
            uint pn = 0;
            if (AeccCogoOpUtils.ParseLocation(this.Location, ref p3d) == false && AeccCogoOpUtils.ParsePointNumber(this.Location, ref pn) == false)
                return false;

            return base.IsDataValid();
        }
    }
}
