/*
 * A straight traverse leg computed by the shared DoLineCalculation. Besides legs read from a file,
 * it builds synthetic legs from a previous item and an end point. Arcs use these for their PI
 * lines, and Extend uses them to merge two legs.
 */
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.Cogo;
using System.Windows;


namespace Autodesk.Civil.UiCogo.TrvxFile
{
    public class CogoTrvxItemLine : CogoTrvxItemBase
    {
        private bool _isFromArc;

        public CogoTrvxItemLine(CogoTrvxItemBase previousTrvxItem, CogoPaletteData cogoPaletteData) : base(previousTrvxItem, cogoPaletteData)
        {
           
        }

        public override bool DoCalculation()
        {
            return DoLineCalculation();
        }

        /// <summary>
        /// Checks that the displayed Bearing and Distance texts parse back into numbers, then
        /// defers to the base check.
        /// </summary>
        public override bool IsDataValid()
        {
           if(string.IsNullOrEmpty(this.Bearing))
                return false;

            if (string.IsNullOrEmpty(this.Distance))
                return false;

            double value = 0.0;
            if (this.Bearing.ACADBearingToAngle(ref value) == false)
                return false;

            if (AeccCogoOpUtils.ParseDistance(this.Distance, ref value) == false)
                return false;

            return base.IsDataValid();
        }

        public bool IsFromArc
        {
            get { return _isFromArc; }
            set { this._isFromArc = value; }
        }

        public double AngleFromStartToEnd
        {
            get { return this._previousTrvxItem._calculatedPoint.GetVectorTo(_calculatedPoint).Angle; }
        }

        /// <summary>
        /// Joins this leg's start to the given leg's end in one new line. The new line is typed
        /// "A-B" from both types and keeps the given leg's IsFromArc.
        /// </summary>
        internal CogoTrvxItemLine Extend(CogoTrvxItemLine item)
        {
            CogoTrvxItemLine result = CreateTrvxItemLineByEndpointAndDoCal(this._previousTrvxItem, item._calculatedPoint);
            result._type = string.Format("{0}-{1}", this._type, item._type);
            result.IsFromArc = item.IsFromArc;
            return result;
        }

        /// <summary>
        /// Only a location is set, so DoLineCalculation takes its location path and fills in the
        /// bearing and distance.
        /// </summary>
        internal static CogoTrvxItemLine CreateTrvxItemLineByEndpointAndDoCal(CogoTrvxItemBase previousItem, Point2d endPoint)
        {
            CogoPaletteData lineCogoPaletteData = new CogoPaletteData();
            lineCogoPaletteData.LineLocation = endPoint;
            lineCogoPaletteData.Side = TraverseFileImporterBase.TRVX_LINE;
            CogoTrvxItemLine line = new CogoTrvxItemLine(previousItem, lineCogoPaletteData);
            line.DoCalculation();
            return line;
        }
    }
}
