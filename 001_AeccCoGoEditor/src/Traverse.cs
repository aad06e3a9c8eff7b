using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Serialization;
using AeccCoGoEditor.My;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.Cogo.Traverse;
using static AeccCoGoEditor.Utilities;

namespace AeccCoGoEditor
{
    /// <summary>
    /// One side of the traverse as the grid holds it (the texts as typed) and what <see
    /// cref="Traverse.Compute"/> works out from them. Lines and side shots take a direction and a
    /// distance; a tangent curve continues the previous side with a radius and a delta angle (or its
    /// arc length); a chord curve takes the chord's direction and length; a radial curve the direction
    /// to its centre. A positive radius turns right (clockwise), a negative one left.
    /// </summary>
    public class TraverseSide
    {
        public SideType Side = SideType.eLine;
        public string Angle = "";
        public string Distance = "";
        public string Radius = "";
        public string Delta = "";
        public string Description = "";
        public bool Hold;

        [XmlIgnore] public bool IsValid;
        [XmlIgnore] public AngleType AngleKind;
        [XmlIgnore] public Point2d StartPoint, EndPoint, AdjustedStart, AdjustedEnd;
        /// <summary>The chord's azimuth, the chord's length, the length along the side, the signed central angle (right positive).</summary>
        [XmlIgnore] public double Direction, Length, ArcLength, DeltaAngle;

        /// <summary>The polyline bulge of the side (counter-clockwise positive).</summary>
        [XmlIgnore] public double Bulge => -Math.Tan(DeltaAngle / 4d);
    }

    /// <summary>
    /// The traverse: its point of beginning (POB) and point of closure (POC; the POB when not given),
    /// the scale and rotation applied to its observations, its sides and the adjustment chosen.
    /// Compute lays out the sides, the misclosure at the POC and the adjusted points; the Print
    /// methods give the report's sections as HTML, and as text through their first argument.
    /// </summary>
    public class Traverse
    {
        public string PobName = "", PobEasting = "", PobNorthing = "";
        public string PocName = "", PocEasting = "", PocNorthing = "";
        public bool ScaleRotate;
        public string ScaleFactor = "1", Direction1 = "", Direction2 = "", Rotation = "";
        public eAdjustment Adjustment = eAdjustment.eNone;
        public List<TraverseSide> Sides = new List<TraverseSide>();

        [XmlIgnore] public bool IsValid, IsAdjusted;
        [XmlIgnore] public Point2d Pob, Poc;
        /// <summary>The POC less the traverse's computed end.</summary>
        [XmlIgnore] public Vector2d Misclosure;
        [XmlIgnore] public double Perimeter;
        /// <summary>The scale factor and the rotation that Compute applied to the observations.</summary>
        [XmlIgnore] public double AppliedScale = 1d, AppliedRotation;

        /// <summary>The sides that carry the traverse on (all but side shots).</summary>
        public IEnumerable<TraverseSide> Legs() => Sides.Where(s => s.Side != SideType.eSideShot);

        /// <summary>The adjustment rules of the list, after "none": those of the traverse adjustment library.</summary>
        public static CogoAdjustmentRuleBase Rule(eAdjustment eAdjust)
        {
            switch (eAdjust)
            {
                case eAdjustment.eCompas: return CogoAdjustmentRuleManager.Rules.OfType<CogoAdjustmentCompass>().First();
                case eAdjustment.eTransit: return CogoAdjustmentRuleManager.Rules.OfType<CogoAdjustmentTransit>().First();
                case eAdjustment.eCrandall: return CogoAdjustmentRuleManager.Rules.OfType<CogoAdjustmentCrandall>().First();
                default: return null;
            }
        }

        public static string AdjustmentName(eAdjustment eAdjust) => Rule(eAdjust)?.Name ?? My.Resources.Resources.AECCTRT_STR_NONE;

        public void Compute()
        {
            IsValid = IsAdjusted = false;
            double e = 0d, n = 0d, factor = 1d, rotation = 0d;
            if (!GetDoubleFromString(PobEasting, ref e) || !GetDoubleFromString(PobNorthing, ref n))
            {
                Sides.ForEach(s => s.IsValid = false);
                return;
            }
            Pob = Poc = new Point2d(e, n);
            if (GetDoubleFromString(PocEasting, ref e) && GetDoubleFromString(PocNorthing, ref n))
                Poc = new Point2d(e, n);
            if (ScaleRotate)
            {
                if (!GetDoubleFromString(ScaleFactor, ref factor) || factor <= 0d)
                    factor = 1d;
                GetAngleFromString(Rotation, ref rotation);
            }

            AppliedScale = factor;
            AppliedRotation = rotation;
            var current = Pob;
            double tangent = 0d;
            bool bAllRead = true;
            Perimeter = 0d;
            foreach (var side in Sides)
            {
                side.IsValid = ComputeSide(side, ref current, ref tangent, factor, rotation);
                bAllRead &= side.IsValid;
                if (side.IsValid && side.Side != SideType.eSideShot)
                    Perimeter += side.ArcLength;
            }
            Misclosure = Poc - current;
            IsValid = bAllRead && Legs().Any();
            Adjust();
        }

        private static bool ComputeSide(TraverseSide side, ref Point2d current, ref double tangent, double factor, double rotation)
        {
            double a = 0d, d = 0d, r = 0d, delta = 0d;
            var kind = AngleType.eUnknown;
            bool hasAngle = GetAngleFromString(side.Angle, ref a, ref kind);
            bool hasDistance = GetDoubleFromString(side.Distance, ref d) && d >= 0d;
            bool hasRadius = GetDoubleFromString(side.Radius, ref r) && r != 0d;
            var deltaKind = AngleType.eUnknown;
            bool hasDelta = GetAngleFromString(side.Delta, ref delta, ref deltaKind) && delta != 0d;
            side.AngleKind = kind;
            // Bearings and course angles are directions of their own; a deflection turns from the previous side.
            double direction = kind == AngleType.eDeflectionAngle ? tangent + a : a + rotation;
            d *= factor;
            r *= factor;
            delta = Math.Abs(delta);
            side.StartPoint = current;

            if (side.Side == SideType.eLine || side.Side == SideType.eSideShot)
            {
                if (!hasAngle || !hasDistance)
                    return false;
                side.Direction = NormalizeAzimuth(direction);
                side.Length = side.ArcLength = d;
                side.DeltaAngle = 0d;
                side.EndPoint = Polar(current, direction, d);
                if (side.Side == SideType.eSideShot)
                    return true;
                tangent = direction;
            }
            else
            {
                if (!hasRadius)
                    return false;
                double sign = Math.Sign(r), radius = Math.Abs(r), start;
                switch (side.Side)
                {
                    case SideType.eTangentCurve:
                        if (!hasDelta && !hasDistance)
                            return false;
                        delta = hasDelta ? delta : d / radius;
                        start = tangent;
                        break;
                    case SideType.eChordCurve:
                        if (!hasAngle || !hasDelta && (!hasDistance || d > 2d * radius))
                            return false;
                        delta = hasDelta ? delta : 2d * Math.Asin(d / (2d * radius));
                        start = direction - sign * delta / 2d;
                        break;
                    default: // radial: the direction to the centre; the curve runs round it to the side of the radius' sign
                        if (!hasAngle || !hasDelta && !hasDistance)
                            return false;
                        delta = hasDelta ? delta : d / radius;
                        start = direction - sign * Math.PI / 2d;
                        break;
                }
                side.DeltaAngle = sign * delta;
                side.ArcLength = radius * delta;
                side.Length = side.Side == SideType.eChordCurve && hasDistance ? d : 2d * radius * Math.Sin(delta / 2d);
                side.Direction = NormalizeAzimuth(start + sign * delta / 2d);
                side.EndPoint = Polar(current, side.Direction, side.Length);
                tangent = start + sign * delta;
            }
            current = side.EndPoint;
            return true;
        }

        /// <summary>
        /// Spreads the misclosure by the chosen rule over the sides that are not held: held sides
        /// keep their direction and distance. Side shots move with the point they are taken from.
        /// </summary>
        private void Adjust()
        {
            foreach (var side in Sides)
            {
                side.AdjustedStart = side.StartPoint;
                side.AdjustedEnd = side.EndPoint;
            }
            var rule = Rule(Adjustment);
            var free = Legs().Where(s => !s.Hold).ToList();
            if (!IsValid || rule == null || free.Count == 0)
                return;
            var points = new List<Point2d> { Pob };
            foreach (var side in free)
                points.Add(points[points.Count - 1] + (side.EndPoint - side.StartPoint));
            var held = Legs().Where(s => s.Hold).Aggregate(new Vector2d(0d, 0d), (v, s) => v + (s.EndPoint - s.StartPoint));
            var adjusted = rule.Adjust(Pob, Poc - held, points);
            if (adjusted == null)
                return;
            var current = Pob;
            int k = 0;
            foreach (var side in Sides)
            {
                side.AdjustedStart = current;
                if (side.Side == SideType.eSideShot)
                {
                    side.AdjustedEnd = current + (side.EndPoint - side.StartPoint);
                    continue;
                }
                var v = side.Hold ? side.EndPoint - side.StartPoint : adjusted[k + 1] - adjusted[k++];
                side.AdjustedEnd = current = current + v;
            }
            IsAdjusted = true;
        }

        /// <summary>The sides of a polyline: lines, and chord curves for its arcs.</summary>
        public static Traverse FromPolyline(IList<Point2d> points, IList<double> bulges, bool bClosed)
        {
            var t = new Traverse { PobEasting = FormatCoordinate(points[0].X), PobNorthing = FormatCoordinate(points[0].Y) };
            var last = bClosed ? points[0] : points[points.Count - 1];
            t.PocEasting = FormatCoordinate(last.X);
            t.PocNorthing = FormatCoordinate(last.Y);
            short iDir = MySettingsProperty.Settings.iDirectionAccu;
            int count = bClosed ? points.Count : points.Count - 1;
            for (int i = 0; i < count; i++)
            {
                Point2d p1 = points[i], p2 = points[(i + 1) % points.Count];
                var side = new TraverseSide { Angle = FormatBearing(Azimuth(p1, p2), iDir), Distance = FormatDistance(p1.GetDistanceTo(p2)) };
                if (bulges[i] != 0d)
                {
                    double delta = 4d * Math.Atan(Math.Abs(bulges[i]));
                    side.Side = SideType.eChordCurve;
                    side.Radius = FormatDistance((bulges[i] < 0d ? 1d : -1d) * p1.GetDistanceTo(p2) / (2d * Math.Sin(delta / 2d)));
                    side.Delta = FormatDMS(delta, MySettingsProperty.Settings.iAngleAccu);
                }
                t.Sides.Add(side);
            }
            t.Compute();
            return t;
        }

        public void Save(string sFileName)
        {
            using (var writer = new StreamWriter(sFileName))
                new XmlSerializer(typeof(Traverse)).Serialize(writer, this);
        }

        public static Traverse Load(string sFileName)
        {
            using (var reader = new StreamReader(sFileName))
            {
                var t = (Traverse)new XmlSerializer(typeof(Traverse)).Deserialize(reader);
                t.Compute();
                return t;
            }
        }

        private static string SideName(SideType eSide)
        {
            switch (eSide)
            {
                case SideType.eTangentCurve: return My.Resources.Resources.AECCTRT_STR_TANGENT_CURVE;
                case SideType.eChordCurve: return My.Resources.Resources.AECCTRT_STR_CHORD_CURVE;
                case SideType.eRadialCurve: return My.Resources.Resources.AECCTRT_STR_RADIAL_CURVE;
                case SideType.eSideShot: return My.Resources.Resources.AECCTRT_STR_SIDE_SHOT;
                default: return My.Resources.Resources.AECCTRT_STR_LINE;
            }
        }

        private static string Bearing(double dAzimuth) => FormatBearing(dAzimuth, MySettingsProperty.Settings.iDirectionAccu);

        /// <summary>A turn from one direction to another, right or left, at the angle accuracy.</summary>
        private static string Turn(double dAngle)
        {
            double a = NormalizeAzimuth(dAngle + Math.PI) - Math.PI;
            return (a < 0d ? "L " : "R ") + FormatDMS(Math.Abs(a), MySettingsProperty.Settings.iAngleAccu);
        }

        /// <summary>One section: its HTML, and its text (columns padded) in sText.</summary>
        private static string Section(string sTitle, string[] headers, List<string[]> rows, ref string sText)
        {
            var widths = headers.Select((h, i) => rows.Select(r => r[i].Length).Concat(new[] { h.Length }).Max()).ToArray();
            Func<string[], string> line = cells => string.Join("  ", cells.Select((c, i) => c.PadRight(widths[i]))).TrimEnd() + "\r\n";
            var text = new StringBuilder("\r\n" + sTitle + "\r\n" + line(headers));
            var html = new StringBuilder("<h2>" + WebUtility.HtmlEncode(sTitle) + "</h2><table border=\"1\"><tr>");
            html.Append(string.Concat(headers.Select(h => "<th>" + WebUtility.HtmlEncode(h) + "</th>"))).Append("</tr>");
            foreach (var row in rows)
            {
                text.Append(line(row));
                html.Append("<tr>").Append(string.Concat(row.Select(c => "<td>" + WebUtility.HtmlEncode(c) + "</td>"))).Append("</tr>");
            }
            sText = text.ToString();
            return html.Append("</table>").ToString();
        }

        /// <summary>Length, misclosure, precision and the misclosure's parts and direction.</summary>
        public string PrintClosureReport(ref string sText)
        {
            double error = Misclosure.Length;
            bool bError = Math.Round(error, MySettingsProperty.Settings.iDistAccu) > 0d;
            var row = !IsValid ? new[] { "", "", "", "", "", "" } : new[]
            {
                FormatDistance(Perimeter), FormatDistance(error), bError ? "1 : " + Math.Round(Perimeter / error).ToString("0") : "",
                FormatDistance(Misclosure.Y), FormatDistance(Misclosure.X), bError ? Bearing(Azimuth(Point2d.Origin, Point2d.Origin + Misclosure)) : "",
            };
            return Section(My.Resources.Resources.AECCTRT_STR_CLOSURE, new[] { "Length", "Error", "Precision", "Error North", "Error East", "Direction" },
                new List<string[]> { row }, ref sText);
        }

        public string PrintPointInformation(ref string sText)
        {
            var rows = new List<string[]>
            {
                new[] { "POB", PobName, PobEasting, PobNorthing },
                new[] { "POC", PocName, PocEasting.Length > 0 ? PocEasting : PobEasting, PocNorthing.Length > 0 ? PocNorthing : PobNorthing },
            };
            return Section(My.Resources.Resources.AECCTRT_STR_POINT_INFORMATION,
                new[] { "", My.Resources.Resources.AECCTRT_STR_POINT_NAME_NUMBER, My.Resources.Resources.AECCTRT_STR_EASTINGX, My.Resources.Resources.AECCTRT_STR_NORTHINGY }, rows, ref sText);
        }

        /// <summary>The sides as they were entered.</summary>
        public string PrintRawValues(ref string sText)
        {
            var rows = Sides.Select((s, i) => new[] { (i + 1).ToString(), SideName(s.Side), s.Angle, s.Distance, s.Radius, s.Delta, s.Description, s.Hold ? "x" : "" }).ToList();
            return Section(My.Resources.Resources.AECCTRT_STR_RAW_VALUES, new[] { "", My.Resources.Resources.AECCTRT_STR_SIDE_TYPE,
                My.Resources.Resources.AECCTRT_STR_ANGLE_DIRECTION, My.Resources.Resources.AECCTRT_STR_DISTANCE, My.Resources.Resources.AECCTRT_STR_RADIUS,
                My.Resources.Resources.AECCTRT_STR_DELTA_ANGLE, My.Resources.Resources.AECCTRT_STR_DESCRIPTION, My.Resources.Resources.AECCTRT_STR_HOLD }, rows, ref sText);
        }

        /// <summary>Each side's direction, its turn from the previous side, its length and the point it ends on (adjusted or not).</summary>
        public string PrintRecordData(ref string sText, bool bAdjusted)
        {
            var rows = new List<string[]>();
            double? previous = null;
            for (int i = 0; i < Sides.Count; i++)
            {
                var s = Sides[i];
                if (!s.IsValid)
                {
                    rows.Add(new[] { (i + 1).ToString(), "", "", "", "", "" });
                    continue;
                }
                Point2d p1 = bAdjusted ? s.AdjustedStart : s.StartPoint, p2 = bAdjusted ? s.AdjustedEnd : s.EndPoint;
                double direction = s.DeltaAngle == 0d || bAdjusted ? Azimuth(p1, p2) : s.Direction;
                rows.Add(new[] { (i + 1).ToString(), Bearing(direction), previous.HasValue ? Turn(direction - previous.Value) : "",
                    FormatDistance(p1.GetDistanceTo(p2)), FormatCoordinate(p2.X), FormatCoordinate(p2.Y) });
                if (s.Side != SideType.eSideShot)
                    previous = direction;
            }
            return Section(My.Resources.Resources.AECCTRT_STR_RECORD_DATA, new[] { "", "Direction", "Angle", My.Resources.Resources.AECCTRT_STR_DISTANCE,
                My.Resources.Resources.AECCTRT_STR_EASTINGX, My.Resources.Resources.AECCTRT_STR_NORTHINGY }, rows, ref sText);
        }

        /// <summary>The adjusted sides with the corrections of their end points and directions.</summary>
        public string PrintAdjustmentReport(ref string sText)
        {
            var rows = new List<string[]>();
            if (IsAdjusted)
            {
                for (int i = 0; i < Sides.Count; i++)
                {
                    var s = Sides[i];
                    double direction = Azimuth(s.AdjustedStart, s.AdjustedEnd);
                    var correction = s.AdjustedEnd - s.EndPoint;
                    rows.Add(new[] { (i + 1).ToString(), Bearing(direction), FormatDistance(s.AdjustedStart.GetDistanceTo(s.AdjustedEnd)),
                        FormatDistance(correction.Y), FormatDistance(correction.X), Turn(direction - Azimuth(s.StartPoint, s.EndPoint)),
                        FormatCoordinate(s.AdjustedEnd.X), FormatCoordinate(s.AdjustedEnd.Y) });
                }
            }
            return Section(My.Resources.Resources.AECCTRT_STR_ADJUSTMENT + ": " + AdjustmentName(IsAdjusted ? Adjustment : eAdjustment.eNone),
                new[] { "", "Bearing", My.Resources.Resources.AECCTRT_STR_DISTANCE, "dy", "dx", "da", My.Resources.Resources.AECCTRT_STR_EASTINGX,
                    My.Resources.Resources.AECCTRT_STR_NORTHINGY }, rows, ref sText);
        }

        /// <summary>The report of the settings' title and sections (1 closure, 2 points, 3 raw values, 4 record data, 5 adjustment).</summary>
        public string PrintReport(ref string sText)
        {
            string sTitle = MySettingsProperty.Settings.ReportTitle, sPart = "";
            var html = new StringBuilder("<html><head><title>" + sTitle + "</title></head><body><h1>" + sTitle + "</h1>");
            var text = new StringBuilder(sTitle + "\r\n");
            foreach (var section in MySettingsProperty.Settings.ReportSections.Split(','))
            {
                switch (section.Trim())
                {
                    case "1": html.Append(PrintClosureReport(ref sPart)); break;
                    case "2": html.Append(PrintPointInformation(ref sPart)); break;
                    case "3": html.Append(PrintRawValues(ref sPart)); break;
                    case "4": html.Append(PrintRecordData(ref sPart, false)); break;
                    case "5": html.Append(PrintAdjustmentReport(ref sPart)); break;
                    default: continue;
                }
                text.Append(sPart);
            }
            sText = text.ToString();
            return html.Append("</body></html>").ToString();
        }
    }
}
