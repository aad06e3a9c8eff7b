/*
 * Parses a direction typed by the user into an angle in radians. Text of the form "A...B" is read
 * as two points, each either a comma-separated location or a cogo point number looked up in the
 * active document, and the result is the angle of the vector from the first point to the second.
 * Other text without ".." is read as a surveyor bearing through
 * DoubleExtensionClass.ACADBearingToAngle. Parse throws on any failure, and TryParse turns that
 * into false with a NaN angle.
 */
using System;
using System.Linq;
using Autodesk.Civil.Cogo;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.UiCogo
{
    internal class DirectionStringParser
    {
        /// <summary>
        /// Any exception from Parse, including the null-input case, is logged and reported as false
        /// with angle set to NaN.
        /// </summary>
        public static bool TryParse(string strInput, out double angle)
        {
            try
            {
                var dAngle = Parse(strInput);
                angle = dAngle;
                return true;
            }
            catch (Exception e)
            {
                Utils.WriteDebugLog(e);
                angle = Double.NaN;
                return false;
            }
        }

        public static double Parse(string strInput)
        {
            if (strInput == null)
            {
                throw new ArgumentNullException("Input string is null.");
            }

            // Checked before the ".." test because "..." also contains "..", so text with two dots
            // but not three reaches neither branch and throws.
            if (strInput.Contains("..."))
            {
                //point1...point2 
                var splitStr = strInput.Split(new[] {"..."}, StringSplitOptions.RemoveEmptyEntries);
                // Exactly two non-empty parts are required; "A...B...C" yields three and falls
                // through to the exception.
                if (splitStr.Count() == 2)
                {
                    var strPoint1 = splitStr.First();
                    var strPoint2 = splitStr.Last();

                    Func<string, Point3d?> funcGetPoint = (strPoint) =>
                        {
                            Point3d? point = null;
                            if (strPoint.Contains(","))
                            {
                                Point3d point3d = Point3d.Origin;
                                if (AeccCogoOpUtils.ParseLocation(strPoint, ref point3d))
                                {
                                    // Drops the parsed Z so that only the plan direction counts.
                                    point = new Point3d(point3d.X, point3d.Y, 0);
                                }
                            }
                            else
                            {
                                uint pointNumber = 0;
                                if (AeccCogoOpUtils.ParsePointNumber(strPoint, ref pointNumber))
                                {
                                    if (pointNumber.CogoPoint_IsValidCogoPointNum())
                                    {
                                        double northing = double.NaN;
                                        double easting = double.NaN;
                                        pointNumber.CogoPoint_GetNorthEast(ref northing, ref easting);
                                        // Easting becomes X and northing becomes Y, so the angle
                                        // is measured in plan coordinates.
                                        point = new Point3d(easting, northing, 0);
                                    }
                                }
                            }

                            return point;
                        };

                    var point1 = funcGetPoint(strPoint1);
                    if (point1.HasValue)
                    {
                        var point2 = funcGetPoint(strPoint2);
                        if (point2.HasValue)
                         {
                            var vec = point2.Value - point1.Value ;
                            var vec2d = new Vector2d(vec.X, vec.Y);
                            // The 2D angle is measured counterclockwise from the X axis; points
                            // (0,0) and (0,5) give π/2.
                            return vec2d.Angle;
                        }
                    }
                } //strPoint1...strPoint2 - if done
            }
            else if (!strInput.Contains(".."))
            {
                //acad bearing
                var angle = Double.NaN;
                if (DoubleExtensionClass.ACADBearingToAngle(strInput, ref angle))
                {
                    return angle;
                }
            }

            // Reached whenever no branch returned, including a point that could not be resolved or
            // a bearing that failed to convert.
            throw new Exception("Failed to parse the string.");
        }

    }
}
