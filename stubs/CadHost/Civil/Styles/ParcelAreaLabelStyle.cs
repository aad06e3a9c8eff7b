// Stand-in of the civil styles: a label style for parcels' areas (<ParcelAreaLabelStyle Name="Name Area" />).

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class ParcelAreaLabelStyle : StyleBase
    {
    }
}
