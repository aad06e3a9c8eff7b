// Stand-in of the CAD host's transparency: by layer, by block, or by an alpha value (which the stand-in does not keep).

namespace Autodesk.AutoCAD.Colors
{
    public partial struct Transparency
    {
        private enum Method { ByLayer, ByBlock, ByAlpha }
        private readonly Method method;
        private Transparency(Method method) { this.method = method; }
        public Transparency(byte alpha) : this(Method.ByAlpha) { }
        public bool IsByLayer => method == Method.ByLayer;
        public bool IsByBlock => method == Method.ByBlock;
        public static Transparency ByLayer => new Transparency(Method.ByLayer);
    }
}
