// Stand-in of the CAD host's type codes of the values that a command's input list holds.

namespace Autodesk.AutoCAD.Runtime
{
    public enum LispDataType
    {
        Text = 5005,
    }
}
