// Stand-in of the civil label.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Label : LabelGroup
    {
    }
}
