/*
 * Represents a subassembly link as a start and end point in station/offset/elevation space, plus
 * the slope between them; SAPoint is the plain holder for those three values. The CalculatedPoint
 * constructor orders the two points by offset and computes the slope as elevation change per unit
 * of horizontal offset. GetElevation reads elevations along the link from that slope. Copies and
 * re-sloped variants build new SAPoint instances, so changing them leaves the source link
 * unchanged.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using System;
using System.Linq;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using Autodesk.Civil.Runtime;


namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    /// <summary>
    /// This Class is a warp of the original Assembly of the Platform.
    /// </summary>
    public class SALink
    {
        private SAPoint startPoint = new SAPoint();

        public SAPoint StartPoint
        {
            get { return startPoint; }
            set { startPoint = value; }
        }

        private SAPoint endPoint = new SAPoint();

        public SAPoint EndPoint
        {
            get { return endPoint; }
            set { endPoint = value; }
        }

        private double slope;

        /// <summary>
        /// Set only by the CalculatedPoint constructor.
        /// </summary>
        private LaneSideType _side;

        public SALink()
        {
        }

        public SALink(SALink link)
        {
            startPoint = new SAPoint(link.startPoint);
            endPoint = new SAPoint(link.endPoint);
            slope = link.slope;
        }

        // Shape Link constructor for shoulder calculations.
        // Shape link points are stated in U-X;
        public SALink(Autodesk.Civil.DatabaseServices.CalculatedPoint point1, Autodesk.Civil.DatabaseServices.CalculatedPoint point2, bool leftSide)
        {
            _side = leftSide ? LaneSideType.LeftSide : LaneSideType.RightSide;

            Point3d Coordinate1 = point1.StationOffsetElevationToBaseline;
            Point3d Coordinate2 = point2.StationOffsetElevationToBaseline;

            // Traced through the branch below: on the left side the start takes the point with the
            // larger offset, and on the right side the one with the smaller offset.
            var reversed = Coordinate1.Y.LessThan(Coordinate2.Y);

            // We always pull points from CL to Edge.
            if (leftSide == reversed)
            {
                startPoint.Station = Coordinate2.X;
                startPoint.Offset = Coordinate2.Y;
                startPoint.Elevation = Coordinate2.Z;

                endPoint.Station = Coordinate1.X;
                endPoint.Offset = Coordinate1.Y;
                endPoint.Elevation = Coordinate1.Z;
            }
            else
            {
                startPoint.Station = Coordinate1.X;
                startPoint.Offset = Coordinate1.Y;
                startPoint.Elevation = Coordinate1.Z;

                endPoint.Station = Coordinate2.X;
                endPoint.Offset = Coordinate2.Y;
                endPoint.Elevation = Coordinate2.Z;
            }

            // Rise over horizontal run from start to end, so start (offset 0, elevation 10) and
            // end (offset 4, elevation 9.92) give -0.02. Equal offsets divide by zero and give an
            // infinite or NaN slope.
            slope = (endPoint.Elevation - startPoint.Elevation) / Math.Abs(startPoint.Offset - endPoint.Offset);
        }

        public SALink(SALink oldSALink, double newslope)
        {
            startPoint = new SAPoint(oldSALink.startPoint);
            endPoint = new SAPoint(oldSALink.endPoint);
            slope = newslope;
            // Keeps the start point and both offsets, then rebuilds the end elevation from the new
            // slope; start elevation 10, a run of 4 and slope -0.03 give 9.88.
            endPoint.Elevation = startPoint.Elevation + slope * Math.Abs(startPoint.Offset - endPoint.Offset);
        }

        internal double GetElevation(double dOffset)
        {
            // Uses the absolute distance from the start offset, so offsets on either side of the
            // start give the same elevation. With a start of 10 and slope -0.02, both 5 units left
            // and 5 units right give 9.9.
            return startPoint.Elevation + slope * Math.Abs(startPoint.Offset - dOffset);
        }
    }

    /// <summary>
    /// This Class is a warp of the original Assembly of the Platform.
    /// </summary>
    public class SAPoint
    {
        private double dStation;
        public double Station
        {
            get { return dStation; }
            set { dStation = value; }
        }
        private double dOffset;
        public double Offset
        {
            get { return dOffset; }
            set { dOffset = value; }
        }
        private double dElevation;
        public double Elevation
        {
            get { return dElevation; }
            set { dElevation = value; }
        }

        public SAPoint()
        {
            dStation = 0.0;
            dOffset = 0.0;
            dElevation = 0.0;
        }

        public SAPoint(SAPoint point)
        {
            dStation = point.Station;
            dOffset = point.Offset;
            dElevation = point.Elevation;
        }

        public SAPoint(Autodesk.Civil.DatabaseServices.CalculatedPoint point1)
        {
            // Get Coordinates from Shape point in U-X.
            Point3d Coordinate = point1.StationOffsetElevationToBaseline;
            // All three values come directly from the baseline-relative coordinate.
            Station = Coordinate.X;
            Offset = Coordinate.Y;
            Elevation = Coordinate.Z;
        }
    }
}
