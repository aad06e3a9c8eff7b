// Stand-in of the CAD host's object snap modes that an entity is asked for its snap points in.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum ObjectSnapModes { ModeEnd = 1, ModeNode = 4, ModeNear = 10 }
}
