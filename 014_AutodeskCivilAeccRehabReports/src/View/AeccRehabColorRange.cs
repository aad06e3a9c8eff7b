using System;
using System.Collections.Generic;
using System.Drawing;

namespace Autodesk.Civil.AeccRehabReports.View
{
    /// <summary>
    /// The colours of the mill-and-level heat map: the depths from the deepest cut to the highest fill,
    /// split into equal ranges, coloured from the mill colour to the level colour.
    /// </summary>
    public static class AeccRehabColorRange
    {
        private static readonly Color CutColor = Color.LightSalmon;
        private static readonly Color FillColor = Color.LightGreen;

        /// <summary>
        /// Each sample is (colour, start, end) of a half-open range; the first range starts and the last
        /// ends without bound, so that every depth has a colour.
        /// </summary>
        public static List<Tuple<Color, double, double>> GetColorSamples(double maxCut, double maxFill, int count)
        {
            var samples = new List<Tuple<Color, double, double>>();
            double step = count > 0 ? (maxFill - maxCut) / count : 0;
            for (int i = 0; i < count; i++)
            {
                double t = count == 1 ? 0 : (double)i / (count - 1);
                Color color = Color.FromArgb(
                    (int)(CutColor.R + (FillColor.R - CutColor.R) * t),
                    (int)(CutColor.G + (FillColor.G - CutColor.G) * t),
                    (int)(CutColor.B + (FillColor.B - CutColor.B) * t));
                double start = i == 0 ? double.NegativeInfinity : maxCut + step * i;
                double end = i == count - 1 ? double.PositiveInfinity : maxCut + step * (i + 1);
                samples.Add(new Tuple<Color, double, double>(color, start, end));
            }
            return samples;
        }
    }
}
