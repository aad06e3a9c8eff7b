// Stand-in of the CAD host's dimensions: their text override and style.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Dimension : Entity
    {
        public string DimensionText { get; set; }
        public ObjectId DimensionStyle { get; set; }
        /// <summary>Overrides of the dimension style: angle unit and its decimals, text height, scale, extension lines suppressed.</summary>
        public int Dimaunit { get; set; }
        public int Dimadec { get; set; }
        public double Dimtxt { get; set; }
        public double Dimscale { get; set; } = 1;
        public bool Dimse1 { get; set; }
        public bool Dimse2 { get; set; }
    }
}
