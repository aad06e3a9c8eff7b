// Stand-in of the CAD host's line weights (hundredths of a millimetre; negative: by layer, by block, default).

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum LineWeight { ByLayer = -1, ByBlock = -2, ByLineWeightDefault = -3, LineWeight000 = 0, LineWeight025 = 25, LineWeight050 = 50, LineWeight053 = 53 }
}
