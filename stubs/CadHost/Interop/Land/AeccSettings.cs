// Stand-in of the CAD host's COM interop: the civil settings of a drawing (ambient unit, precision
// and format settings; coordinate system and transformation), kept in memory for each drawing with
// the defaults of a metric drawing.
using System.Runtime.CompilerServices;

namespace Autodesk.AECC.Interop.Land
{
    public partial interface IAeccProperty<T> { T Value { get; set; } }
    public partial interface IAeccSettingsArea
    {
        IAeccProperty<AeccAreaUnitType> Unit { get; }
        IAeccProperty<int> Precision { get; }
        IAeccProperty<AeccRoundingType> Rounding { get; }
    }
    public partial interface IAeccSettingsDistance
    {
        IAeccProperty<AeccDistanceUnitType> Unit { get; }
        IAeccProperty<int> Precision { get; }
        IAeccProperty<AeccRoundingType> Rounding { get; }
    }
    public partial interface IAeccSettingsGradeSlope
    {
        IAeccProperty<AeccGradeSlopeFormatType> Format { get; }
        IAeccProperty<int> Precision { get; }
    }
    public partial interface IAeccSettingsAmbient
    {
        IAeccSettingsArea AreaSettings { get; }
        IAeccSettingsDistance DistanceSettings { get; }
        IAeccSettingsGradeSlope GradeSlopeSettings { get; }
    }
    public partial interface IAeccSettingsCoordinateSystem { string CSCode { get; } }
    public partial interface IAeccSettingsUnitZone { IAeccSettingsCoordinateSystem CoordinateSystem { get; } }
    public partial interface IAeccSettingsTransformation { bool ApplyTransformSettings { get; } }
    public partial interface IAeccSettingsParcel { IAeccSettingsAmbient AmbientSettings { get; } }
    public partial interface AeccSettingsDrawing
    {
        IAeccSettingsAmbient AmbientSettings { get; }
        IAeccSettingsUnitZone UnitZoneSettings { get; }
        IAeccSettingsTransformation TransformationSettings { get; }
    }
    public partial interface IAeccSettingsRoot
    {
        AeccSettingsDrawing DrawingSettings { get; }
        IAeccSettingsParcel ParcelSettings { get; }
    }

    public class AeccProperty<T> : IAeccProperty<T>
    {
        public AeccProperty(T value) { Value = value; }
        public T Value { get; set; }
    }

    public partial class AeccSettingsRoot : IAeccSettingsRoot, AeccSettingsDrawing, IAeccSettingsParcel, IAeccSettingsUnitZone, IAeccSettingsCoordinateSystem, IAeccSettingsTransformation
    {
        /// <summary>
        /// Settings changed here live only as long as the Database object they are attached to and
        /// are never written to the file, whereas the host keeps a drawing's civil settings saved
        /// in the drawing itself.
        /// </summary>
        private static readonly ConditionalWeakTable<Autodesk.AutoCAD.DatabaseServices.Database, AeccSettingsRoot> settings =
            new ConditionalWeakTable<Autodesk.AutoCAD.DatabaseServices.Database, AeccSettingsRoot>();
        /// <summary>The settings of that drawing.</summary>
        internal static AeccSettingsRoot Of(Autodesk.AutoCAD.DatabaseServices.Database db) => settings.GetValue(db, d => new AeccSettingsRoot());

        public AeccSettingsDrawing DrawingSettings => this;
        public IAeccSettingsParcel ParcelSettings => this;
        public IAeccSettingsAmbient AmbientSettings { get; } = new AeccSettingsAmbient();
        public IAeccSettingsUnitZone UnitZoneSettings => this;
        public IAeccSettingsTransformation TransformationSettings => this;
        public IAeccSettingsCoordinateSystem CoordinateSystem => this;
        public string CSCode { get; set; } = "";
        public bool ApplyTransformSettings { get; set; }
    }

    public partial class AeccSettingsAmbient : IAeccSettingsAmbient, IAeccSettingsArea, IAeccSettingsDistance, IAeccSettingsGradeSlope
    {
        public IAeccSettingsArea AreaSettings => this;
        public IAeccSettingsDistance DistanceSettings => this;
        public IAeccSettingsGradeSlope GradeSlopeSettings => this;
        IAeccProperty<AeccAreaUnitType> IAeccSettingsArea.Unit { get; } = new AeccProperty<AeccAreaUnitType>(AeccAreaUnitType.aeccAreaUnitSquareMeter);
        IAeccProperty<int> IAeccSettingsArea.Precision { get; } = new AeccProperty<int>(2);
        IAeccProperty<AeccRoundingType> IAeccSettingsArea.Rounding { get; } = new AeccProperty<AeccRoundingType>(AeccRoundingType.aeccRoundingNormal);
        IAeccProperty<AeccDistanceUnitType> IAeccSettingsDistance.Unit { get; } = new AeccProperty<AeccDistanceUnitType>(AeccDistanceUnitType.aeccDistanceUnitMeter);
        IAeccProperty<int> IAeccSettingsDistance.Precision { get; } = new AeccProperty<int>(3);
        IAeccProperty<AeccRoundingType> IAeccSettingsDistance.Rounding { get; } = new AeccProperty<AeccRoundingType>(AeccRoundingType.aeccRoundingNormal);
        public IAeccProperty<AeccGradeSlopeFormatType> Format { get; } = new AeccProperty<AeccGradeSlopeFormatType>(AeccGradeSlopeFormatType.aeccGradeSlopeFormatPercent);
        IAeccProperty<int> IAeccSettingsGradeSlope.Precision { get; } = new AeccProperty<int>(2);
    }
}
