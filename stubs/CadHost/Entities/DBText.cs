// Stand-in of the CAD host's DBText entity.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class DBText : Entity
    {
        public string TextString { get; set; }
    }
}
