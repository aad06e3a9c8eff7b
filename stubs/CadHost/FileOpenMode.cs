// Stand-in of the CAD host's modes of reading a drawing file (the stand-in reads the whole file either way).

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum FileOpenMode { OpenForReadAndAllShare = 4 }
}
