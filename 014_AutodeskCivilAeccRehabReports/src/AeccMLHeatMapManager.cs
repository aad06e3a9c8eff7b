namespace Autodesk.Civil.AeccRehabReports
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public class AeccMLHeatMapManager
    {
        /// <summary>
        /// Contains list with colors which must be assigned to the cells 
        /// Tuple: contains 3 values: color, starting value for interpolation and ending value.
        /// </summary>
        public List<Tuple<Color, double, double>> ColorSamples
        {
            get;
            set;
        }
        
        public Color DefaultColor
        {
            get;
            set;
        }

        public AeccMLHeatMapManager()
        {
            this.DefaultColor = Control.DefaultBackColor;
            this.ColorSamples = new List<Tuple<Color, double, double>>();
        }

        public Color GetColor(double? elevation)
        {
            // Null samples or a missing value fall back to the default colour.
            if (this.ColorSamples == null || !elevation.HasValue)
                return this.DefaultColor;

            // Ranges are half-open [start, end); the first match in list order wins where ranges
            // overlap.
            var ci = this.ColorSamples.Find(p => p.Item2 <= elevation && p.Item3 > elevation);

            if (ci == null)
                return DefaultColor;

            return ci.Item1;
        }
    }
}
