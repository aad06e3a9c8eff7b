// Stand-in of the civil feature lines that a corridor makes along one baseline.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class BaselineFeatureLines
    {
        private readonly Baseline baseline;
        internal BaselineFeatureLines(Baseline baseline) { this.baseline = baseline; }

        public FeatureLineCollectionMap FeatureLineCollectionMap => new FeatureLineCollectionMap(baseline);
    }
}
