// Stand-in of the CAD host's text attachment points.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum AttachmentPoint
    {
        TopLeft = 1,
        MiddleLeft = 4, MiddleCenter = 5, MiddleRight = 6,
        BottomCenter = 8,
    }
}
