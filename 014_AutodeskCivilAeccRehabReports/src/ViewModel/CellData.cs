/*
 * Holds one report cell's nullable value and optional nullable compared value; both are set only
 * by the constructors, and the one-argument form leaves ComparedValue null.
 */
namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    public class CellData
    {
        protected double? _comparedValue;
        protected double? _value;

        public CellData(double? value)
        {
            _value = value;
        }

        public CellData(double? value, double? comparedValue)
        {
            _value = value;
            _comparedValue = comparedValue;
        }

        public double? Value
        {
            get { return _value; }
        }

        public double? ComparedValue
        {
            get { return _comparedValue; }
        }
    }
}
