// Stand-in of the civil styles: the band style collections (each made empty when first asked for).

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class BandStylesRoot : StylesRootBase
    {
        public BandStyleCollection ProfileViewHorizontalGeometryBandStyles => Get<BandStyleCollection>();
        public BandStyleCollection ProfileViewPipeNetworkBandStyles => Get<BandStyleCollection>();
        public BandStyleCollection ProfileViewProfileDataBandStyles => Get<BandStyleCollection>();
        public BandStyleCollection ProfileViewSectionalDataBandStyles => Get<BandStyleCollection>();
        public BandStyleCollection ProfileViewSuperElevationBandStyles => Get<BandStyleCollection>();
        public BandStyleCollection ProfileViewVerticalGeometryBandStyles => Get<BandStyleCollection>();
        public BandStyleCollection SectionViewSectionDataBandStyles => Get<BandStyleCollection>();
        public BandStyleCollection SectionViewSegmentsBandStyles => Get<BandStyleCollection>();
    }
}
