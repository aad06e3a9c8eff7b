// Stand-in of the CAD host's internal utilities.

namespace Autodesk.AutoCAD.Internal
{
    /// <summary>Stand-in: plug-ins import this namespace; the members that they call are added here.</summary>
    public static partial class Utils
    {
        /// <summary>Gives the focus to the drawing's view: the stand-in has no view, so nothing to do.</summary>
        public static void SetFocusToDwgView() { }
    }
}
