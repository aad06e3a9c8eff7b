// Stand-in of the civil label group; labels derive from it.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class LabelGroup : LabelBase
    {
    }
}
