// Stand-in of the CAD host's internal utilities.

namespace Autodesk.AutoCAD.Internal
{
    public static partial class Utils
    {
        /// <summary>Gives the focus to the drawing's view: the stand-in has no view, so nothing to do.</summary>
        public static void SetFocusToDwgView() { }
    }
}
