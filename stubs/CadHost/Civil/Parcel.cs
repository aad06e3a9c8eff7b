// Stand-in of the civil Parcel object.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Parcel : Entity
    {
    }
}
