// Stand-in of the CAD host's MText entity.
using System.Linq;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class MText : Entity
    {
        public bool BackgroundFill { get; set; }
        public double BackgroundScaleFactor { get; set; } = 1.5;
    }

    /// <summary>Paragraph text: its insertion point, contents (lines split by \n), height, rotation and attachment.</summary>
    public partial class MText
    {
        public Point3d Location { get; set; }
        public string Contents { get; set; }
        public double TextHeight { get; set; } = 0.2;
        public double Rotation { get; set; }
        public AttachmentPoint Attachment { get; set; } = AttachmentPoint.TopLeft;

        /// <summary>The width of the longest line; the stand-in takes a character as wide as 0.8 of the height.</summary>
        [XmlIgnore] public double ActualWidth => (Contents ?? "").Split('\n').Max(l => l.Length) * TextHeight * 0.8;
    }
}
