// Stand-in of the CAD host's modes of reading a drawing file (the stand-in reads the whole file either way).

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum FileOpenMode { OpenForReadAndWriteNoShare = 1, OpenForReadAndReadShare = 2, OpenForReadAndWriteShare = 3, OpenForReadAndAllShare = 4 }
}
