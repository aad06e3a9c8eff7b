/*
 * Declares an empty internal class with no members.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Civil.Cogo;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.UiCogo
{
    internal class PointStringParser
    {
    }
}
