/*
 * Computes exactly like a line, but SetPreviousTrvxItem skips it, so later items never start from
 * its end.
 */
using Autodesk.AutoCAD.Geometry;
using System.Windows.Media.Media3D;

namespace Autodesk.Civil.UiCogo.TrvxFile
{
    public class CogoTrvxItemSideShot : CogoTrvxItemLine
    {
        public CogoTrvxItemSideShot(CogoTrvxItemBase previousTrvxItem, CogoPaletteData cogoPaletteData) : base(previousTrvxItem, cogoPaletteData)
        {
           
        }
    }
}
