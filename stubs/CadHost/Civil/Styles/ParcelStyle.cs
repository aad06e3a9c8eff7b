// Stand-in of the civil styles: a parcel style (<ParcelStyle Name="Standard" />).

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class ParcelStyle : StyleBase
    {
    }
}
