// Stand-in of the civil styles: the root of a drawing's style collections (those the parts name; see StyleCollectionBase.cs).

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class StylesRoot : StylesRootBase
    {
        /// <summary>
        /// The setter drops any value given to it, so every collection this root makes is built
        /// over the Database passed to the constructor.
        /// </summary>
        internal override Autodesk.AutoCAD.DatabaseServices.Database Db { get => Database; set { } }
        /// <summary>
        /// None of these collection classes overrides Styles, so each one here always has Count 0
        /// and any index throws, whatever the drawing holds; in Civil 3D these collections list the
        /// drawing's styles of that kind.
        /// </summary>
        public AlignmentDesignCheckSetCollection AlignmentDesignCheckSets => Get<AlignmentDesignCheckSetCollection>();
        public AlignmentStyleCollection AlignmentStyles => Get<AlignmentStyleCollection>();
        public AssemblyStyleCollection AssemblyStyles => Get<AssemblyStyleCollection>();
        public BuildingSiteStyleCollection BuildingSiteStyles => Get<BuildingSiteStyleCollection>();
        public CantViewStyleCollection CantViewStyles => Get<CantViewStyleCollection>();
        public CatchmentStyleCollection CatchmentStyles => Get<CatchmentStyleCollection>();
        public CodeSetStyleCollection CodeSetStyles => Get<CodeSetStyleCollection>();
        public CorridorStyleCollection CorridorStyles => Get<CorridorStyleCollection>();
        public FeatureLineStyleCollection FeatureLineStyles => Get<FeatureLineStyleCollection>();
        public GradingCriteriaSetCollection GradingCriteriaSets => Get<GradingCriteriaSetCollection>();
        public GradingStyleCollection GradingStyles => Get<GradingStyleCollection>();
        public GroupPlotStyleCollection GroupPlotStyles => Get<GroupPlotStyleCollection>();
        public InterferenceStyleCollection InterferenceStyles => Get<InterferenceStyleCollection>();
        public IntersectionStyleCollection IntersectionStyles => Get<IntersectionStyleCollection>();
        public LinkStyleCollection LinkStyles => Get<LinkStyleCollection>();
        public MarkerStyleCollection MarkerStyles => Get<MarkerStyleCollection>();
        public MassHaulLineStyleCollection MassHaulLineStyles => Get<MassHaulLineStyleCollection>();
        public MassHaulViewStyleCollection MassHaulViewStyles => Get<MassHaulViewStyleCollection>();
        public MatchLineStyleCollection MatchLineStyles => Get<MatchLineStyleCollection>();
        public ParcelStyleCollection ParcelStyles => Get<ParcelStyleCollection>();
        public PartsListCollection PartsListSet => Get<PartsListCollection>();
        public PipeRuleSetStyleCollection PipeRuleSetStyles => Get<PipeRuleSetStyleCollection>();
        public PipeStyleCollection PipeStyles => Get<PipeStyleCollection>();
        public PointCloudStyleCollection PointCloudStyles => Get<PointCloudStyleCollection>();
        public PointStyleCollection PointStyles => Get<PointStyleCollection>();
        public ProfileDesignCheckSetCollection ProfileDesignCheckSets => Get<ProfileDesignCheckSetCollection>();
        public ProfileStyleCollection ProfileStyles => Get<ProfileStyleCollection>();
        public ProfileViewBandSetStyleCollection ProfileViewBandSetStyles => Get<ProfileViewBandSetStyleCollection>();
        public ProfileViewStyleCollection ProfileViewStyles => Get<ProfileViewStyleCollection>();
        public ProjectionStyleCollection ProjectionStyles => Get<ProjectionStyleCollection>();
        public QuantityTakeoffCriteriaCollection QuantityTakeoffCriterias => Get<QuantityTakeoffCriteriaCollection>();
        public SampleLineStyleCollection SampleLineStyles => Get<SampleLineStyleCollection>();
        public SectionStyleCollection SectionStyles => Get<SectionStyleCollection>();
        public SectionViewBandSetStyleCollection SectionViewBandSetStyles => Get<SectionViewBandSetStyleCollection>();
        public SectionViewStyleCollection SectionViewStyles => Get<SectionViewStyleCollection>();
        public ShapeStyleCollection ShapeStyles => Get<ShapeStyleCollection>();
        public SheetStyleCollection SheetStyles => Get<SheetStyleCollection>();
        public SlopePatternStyleCollection SlopePatternStyles => Get<SlopePatternStyleCollection>();
        public StructureRuleSetStyleCollection StructureRuleSetStyles => Get<StructureRuleSetStyleCollection>();
        public StructureStyleCollection StructureStyles => Get<StructureStyleCollection>();
        public SuperelevationViewStyleCollection SuperelevationViewStyles => Get<SuperelevationViewStyleCollection>();
        public SurveyFigureStyleCollection SurveyFigureStyles => Get<SurveyFigureStyleCollection>();
        public SurveyNetworkStyleCollection SurveyNetworkStyles => Get<SurveyNetworkStyleCollection>();
        public ViewFrameStyleCollection ViewFrameStyles => Get<ViewFrameStyleCollection>();
        public BandStylesRoot BandStyles => Get<BandStylesRoot>();
        public LabelSetStylesRoot LabelSetStyles => Get<LabelSetStylesRoot>();
        public LabelStylesRoot LabelStyles => Get<LabelStylesRoot>();
        public TableStylesRoot TableStyles => Get<TableStylesRoot>();
    }
}
