// Stand-in of the CAD host's transparency: by layer, by block, or an alpha value.

namespace Autodesk.AutoCAD.Colors
{
    public partial struct Transparency
    {
        private enum Method { ByLayer, ByBlock, ByAlpha }
        private readonly Method method;
        private Transparency(Method method, byte alpha) { this.method = method; Alpha = alpha; }
        public Transparency(byte alpha) : this(Method.ByAlpha, alpha) { }
        public byte Alpha { get; }
        public bool IsByLayer => method == Method.ByLayer;
        public bool IsByBlock => method == Method.ByBlock;
        public static Transparency ByLayer => new Transparency(Method.ByLayer, 255);
        public static Transparency ByBlock => new Transparency(Method.ByBlock, 255);
    }
}
