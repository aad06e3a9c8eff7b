// Stand-in of the civil Profile object.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Profile : Entity
    {
        public ProfileType ProfileType { get; internal set; }
    }
}
