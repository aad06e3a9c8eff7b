// Stand-in of the ribbon library's display scale: the stand-in's windows are not scaled.
namespace Autodesk.Windows
{
    public partial class ScaleFactor
    {
        private readonly double factor;
        private ScaleFactor(double factor) { this.factor = factor; }
        /// <summary>The scale of the system's display (1: no scaling).</summary>
        public static ScaleFactor System { get; } = new ScaleFactor(1);
        public double ToDouble() => factor;
    }
}
