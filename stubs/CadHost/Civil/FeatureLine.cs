// Stand-in of the civil FeatureLine object.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class FeatureLine : Entity
    {
    }
}
