/*
 * One row of an adjusted traverse result, stored mostly as display strings: bearing, distance,
 * deltas and coordinates. Each row links to the nearest earlier row that is not a side shot, and
 * its occupied point and 2D occupied location are read from that row. The ending point is derived
 * lazily from Location or from Easting and Northing. ExportToString writes the row as a 12-field
 * comma-joined record, with fields 1 to 3 in "userInput\value" form and fields 9 to 11 taken from
 * the seIo strings.
 */
using System;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.Cogo;
using Autodesk.Civil.UiCogo.TrvxFile;
using Autodesk.Civil.UiCogo.Properties;
using Autodesk.Civil.Cogo.Traverse;

namespace Autodesk.Civil.UiCogo.ViewModel
{
    /// <summary>
    /// The data model of a row of adjusted side info.
    /// Each row of relative result information is a traverse side.
    /// E.g. 
    ///  type        side number      occupied point", "location point",   bearing,  distance,   adjust (this line not adjusted)
    /// "Line         "          "1",        "1",                   "2",    "N30°30'00\"W",     "3",           "",     
    /// "Curve        "          "2",        "2",                   "3",      " (Use Radius)", "30",  "N30°30'00\"W",
    /// "Point        "          "3",        "3",                   "4",    "N40°30'00\"W",    "40",           "",
    /// "Side Shot    "          "4",        "3",                   "5",    "N30°30'00\"W",    "30",           "",
    /// "Curve        "          "5",        "4",                   "6",    " (Use Radius)", "30",  "N30°30'00\"W",
    /// </summary>
    public class AdjustedResultViewModel : CogoViewModelBase
    {
        private AdjustedResultViewModel _previousResult;
        /// <summary>
        /// Side shots are skipped so that a row after a side shot links back to the last traverse
        /// station. Example: rows 3 Point, 4 Side Shot, 5 Curve; row 5 receives row 4, walks to row
        /// 3 and stores it.
        /// </summary>
        public AdjustedResultViewModel(AdjustedResultViewModel previousResult)
        {
            while (previousResult != null && previousResult.IsSideShot)
            {
                previousResult = previousResult._previousResult;
            }
            _previousResult = previousResult;
        }
        /// <summary>
        /// Copies the display values onto a new row linked to resultVm, after the same side-shot
        /// walk. Method is not copied and starts again at its initial value. OccupiedPoint and
        /// EndingPoint are read through their getters, so values derived lazily on this row are
        /// copied in resolved form.
        /// </summary>
        public AdjustedResultViewModel Clone(AdjustedResultViewModel resultVm)
        {
            var newVm = new AdjustedResultViewModel(resultVm);
            newVm.Type = this.Type;
            newVm.SideNumber = this.SideNumber;
            newVm.OccupiedPoint = this.OccupiedPoint;
            newVm.EndingPoint = this.EndingPoint;
            newVm.Bearing = this.Bearing;
            newVm.DeltaAngle = this.DeltaAngle;
            newVm.DeltaDistance = this.DeltaDistance;
            newVm.DeltaX = this.DeltaX;
            newVm.DeltaY = this.DeltaY;
            newVm.Distance = this.Distance;
            newVm.Easting = this.Easting;
            newVm.Northing = this.Northing;
            newVm.Location = this.Location;
            newVm.LocationPoint2d = this.LocationPoint2d;
            newVm.seIoPointNumOrName = seIoPointNumOrName;
            newVm.seIoPointDescription = seIoPointDescription;
            newVm.seIoTBD = seIoTBD;
            newVm.UpdateLikeSideShot = this.UpdateLikeSideShot;
            return newVm;
        }

        public AdjustedResultViewModel PreviousResult
        {
            get { return _previousResult; }
        }

        #region 2D Point.

        public Point2d LocationPoint2d;

        /// <summary>
        /// Falls back to a default Point2d (the origin) when there is no earlier station.
        /// </summary>
        public Point2d OccupiedPoint2d
        {
            get
            {
                if (_previousResult != null)
                {
                    return _previousResult.LocationPoint2d;
                }

                return new Point2d();

            }
        }

        #endregion 2D Point.

        #region Properties.

        public bool IsSideShot
        {
            get
            {
                // An exact match, whereas ExportToString tests Type with Contains.
                return this.Type == "Side Shot";
            }
        }

        /// <summary>
        /// Substring replacement, so the English words are swapped wherever they occur in the
        /// combined "number type" text.
        /// </summary>
        private string ToLocalSideType(string strSide)
        {
          string result = strSide;
          result = result.Replace("Line", Resources.AECCCGP_STR_SIDE_LINE);
          result = result.Replace("Point", Resources.AECCCGP_STR_SIDE_POINT);
          result = result.Replace("Arc", Resources.AECCCGP_STR_SIDE_ARC);
          result = result.Replace("Side Shot", Resources.AECCCGP_STR_SIDE_SIDESHOT);

          return result;
        }

        public string Type
        {
            get;
            set;
        }

        public string SideNumber
        {
            get;
            set;
        }

        public string SideAndType
        {
            get
            {
                return ToLocalSideType(this.SideNumber + " " + this.Type);
            }
        }

        private const char CHAR_SLASH = '\\';
        private const string comma = @",";

        private bool _updateLikeSideShot = false;
        private string _method = Resources.STR_INPUT;

        public string Method
        {
            get
            {
                return this._method;
            }
            set
            {
                if (this._method != value)
                {
                    this._method = value;
                    NotifyPropertyChanged("Method");
                }
            }
        }
        
        private string _OccupiedPoint;
        /// <summary>
        /// With no earlier station the result is empty, and the OccupiedPoint getter then derives
        /// it again on each read.
        /// </summary>
        public void getOccupiedPoint()
        {
            if (this._previousResult == null)
            {
                this._OccupiedPoint = String.Empty;
                return;
            }

            this._OccupiedPoint = this._previousResult.EndingPoint;
        }
        public string OccupiedPoint
        {
            get
            {
                if (string.IsNullOrEmpty(_OccupiedPoint))
                {
                    getOccupiedPoint();
                }
                return _OccupiedPoint;
            }
            set
            {
                this._OccupiedPoint = value;
            }
        }

        private string _EndingPoint;
        /// <summary>
        /// A Location that parses as a point number is used as is; otherwise the text is
        /// "Easting,Northing". Example: empty Location, Easting "100.0", Northing "200.0" gives
        /// "100.0,200.0".
        /// </summary>
        public void getEndingPoint()
        {
            uint pointNumber = 0;
            if (string.IsNullOrEmpty(this.Location)
                || !AeccCogoOpUtils.ParsePointNumber(Location, ref pointNumber))
            {
                this._EndingPoint = this.Easting + comma + this.Northing;
                return;
            }

            this._EndingPoint = this.Location;
        }
        public string EndingPoint
        {
            get
            {
                if (string.IsNullOrEmpty(_EndingPoint))
                {
                    getEndingPoint();
                }
                return _EndingPoint;
            }
            set
            {
                this._EndingPoint = value;
            }
        }

        /// <summary>
        /// A non-empty imported point number or name takes precedence over Location.
        /// </summary>
        public CogoPointInfo GetCogoPointInfo()
        {
            if (!string.IsNullOrEmpty(this.seIoPointNumOrName))
            {
                return new CogoPointInfo(this.seIoPointNumOrName, this.LocationPoint2d);
            }
            return new CogoPointInfo(this.Location, this.LocationPoint2d);
        }

        public string Location
        {
            get;
            set;
        }

        public string Bearing
        {
            get;
            set;
        }

        public string Distance
        {
            get;
            set;
        }

        public string DeltaX
        {
            get;
            set;
        }

        public string DeltaY
        {
            get;
            set;
        }

        public string DeltaAngle
        {
            get;
            set;
        }

        public string DeltaDistance
        {
            get;
            set;
        }

        public string Northing
        {
            get;
            set;
        }

        public string Easting
        {
            get;
            set;
        }

        /// <summary>
        /// Returns empty when either part is null or empty, so a field is never half-written.
        /// Otherwise it joins the user text and the raw value with a backslash, e.g.
        /// "N30°30'00\"W\" followed by the raw angle.
        /// </summary>
        private string GetStr_UserinputAndValue(string userInput, string realValue)
        {
            if (StringExtensionClass.isNullOrEmpty(userInput)
                || StringExtensionClass.isNullOrEmpty(realValue))
            {
                return string.Empty;
            }

            return string.Format("{0}{1}{2}", userInput, CHAR_SLASH, realValue);
        }

        public string ExportToString(bool bPOB)
        {
            string[] content = new string[12];

            // Only side shots keep their own record type; arcs and every other type are exported
            // as "Point".
            if (Type.Contains("Arc"))
            {
                content[0] = "Point";
            }
            else if (Type.Contains("Side Shot"))
            {
                content[0] = "Side Shot";
            }
            else
            {
                content[0] = "Point";
            }
            if (Type.Contains("Point"))
            {
                // For the point of beginning (bPOB) the bearing and distance fields stay unset,
                // and the point itself is written from Location.
                if (!bPOB)
                {
                    ExportBearingAndDistance(ref content);
                }


                string cogoPointString = bPOB ? Location : EndingPoint;
                // If this point is the known point that already in document
                uint num = 0;
                if (AeccCogoOpUtils.ParsePointNumber(cogoPointString, ref num))
                {
                    content[3] = cogoPointString;
                }
                else
                {
                    content[3] = GetStr_UserinputAndValue(LocationPoint2d.ExportToUIString(), LocationPoint2d.ExportToRawString());
                }
            }
            else
            {
                // Non-point rows always write coordinates plus bearing and distance. When the
                // checked bearing or distance text is empty, a Location that parses as a point
                // number replaces the coordinates.
                content[3] = GetStr_UserinputAndValue(LocationPoint2d.ExportToUIString(), LocationPoint2d.ExportToRawString());
                double distance = ExportBearingAndDistance(ref content);

                if (!this.Bearing.IsNotNullOrEmpty() || !distance.ToString().IsNotNullOrEmpty())
                {
                    // If this point is the known point that already in document
                    // And this line should be Closure from last known point to this known point
                    uint num = 0;
                    if (AeccCogoOpUtils.ParsePointNumber(this.Location, ref num))
                    {
                        content[3] = this.Location;
                    }
                    else
                    {
                        content[3] = GetStr_UserinputAndValue(LocationPoint2d.ExportToUIString(), LocationPoint2d.ExportToRawString());
                    }
                }
            }

            content[9] = seIoPointNumOrName;
            content[10] = seIoPointDescription;
            content[11] = seIoTBD;

            // Fields are joined with commas, so they first pass through ReplaceCommaSymbol. Slots
            // that are never set, such as 4 to 8, are null, and string.Join writes null as empty.
            TraverseFileImporterBase.ReplaceCommaSymbol(content, false);
            string outputstring = string.Join(comma, content);
            return outputstring;
        }

        /// <summary>
        /// Writes fields 1 and 2. The angle and distance start at 0 before parsing, and the
        /// returned value is that distance. An unparsable distance is written as its raw text.
        /// </summary>
        private double ExportBearingAndDistance(ref string[] content)
        {
            double angle = 0;
            DoubleExtensionClass.ACADBearingToAngle(this.Bearing, ref angle);
            content[1] = GetStr_UserinputAndValue(Bearing, angle.ExportToRawString());

            double dist = 0;
            if (AeccCogoOpUtils.ParseDistance(this.Distance, ref dist))
            {
                content[2] = GetStr_UserinputAndValue(dist.ExportToUIString(), dist.ExportToRawString());
            }
            else
            {
                content[2] = this.Distance;
            }

            return dist;
        }

        /// <summary>
        /// Scales the X axis by the distance and rotates it by the bearing angle. Example: distance
        /// 10 and angle π/2 give (0, 10).
        /// </summary>
        internal Vector2d GetVectorByBearingDistance()
        {
            double angle = double.NaN;
            bool bRet = DoubleExtensionClass.ACADBearingToAngle(this.Bearing, ref angle);
            double dist = double.NaN;
            bRet = AeccCogoOpUtils.ParseDistance(this.Distance, ref dist);
            Vector2d vector = Vector2d.XAxis * dist;
            return vector.RotateBy(angle);
        }


        public bool UpdateLikeSideShot
        {
            get
            {
                return this._updateLikeSideShot;
            }
            set
            {
                this._updateLikeSideShot = value;
            }
        }

        /// <summary>
        /// Written to export fields 9 to 11. Empty defaults leave those fields blank, and a
        /// non-empty number or name also takes precedence in GetCogoPointInfo.
        /// </summary>
        public string seIoPointNumOrName = String.Empty;
        public string seIoPointDescription = String.Empty;
        public string seIoTBD = String.Empty;
        #endregion Properties.
    }
}
