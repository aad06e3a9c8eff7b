namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    using Autodesk.Civil.AeccRehabReports;
    using System.Collections.Generic;

    /// <summary>
    ///   Encapsulate the Millandlevel offset list
    /// </summary>
    internal class MLOffsetSamplingList
    {
        // initial sampling list parameter: 
        private double _samplingInterval;
        private double _leftOutside;
        private double _rightOutside;

        public MLOffsetSamplingList(double samplingInterval, double leftOutside, double rightOutside)
        {
            // parameter
            _samplingInterval = samplingInterval;
            _leftOutside = leftOutside;
            _rightOutside = rightOutside;
        }

        /// <summary>
        ///   Make Ml offset column values
        /// </summary>
        public List<double> InitializeSamplingList()
        {
            List<double> cSamplingList = new List<double>();
            
            // The left outside edge is expected to be negative. Offsets step down from 0 and go
            // one interval past the edge. For example, with an interval of 1 and a left edge of
            // -3.5, the offsets are 0, -1, -2, -3 and -4.
            for (double val = 0.0; DoubleExtensions.GreaterEqualThan(val, _leftOutside - _samplingInterval); val -= _samplingInterval)
            {
                cSamplingList.Add(val);
            }

            // Starts one interval right of 0 so that 0 is not added twice. It also goes one
            // interval past the right edge.
            for (double val = 0.0 + _samplingInterval; DoubleExtensions.LessEqualThan(val, _rightOutside + _samplingInterval); val += _samplingInterval)
            {
                cSamplingList.Add(val);
            }

            // A non-positive interval would make these loops never end. A list with fewer than two
            // offsets gives null.
            if (cSamplingList.Count <= 1)
            {
                //atleast have two value in list
                return null;
            }

            // always make sure we sorted by order!
            cSamplingList.Sort();
            return cSamplingList;
        }
    }
}
