/*
 * Base of every computed traverse item. Each item keeps its palette row, its type text, the point
 * it computes and a link to the previous item that is not a side shot.
 * BuildTrvxListAndDoCalculation creates the items in row order and computes each at once, because
 * the next item reads _calculatedPoint from its predecessor. DoLineCalculation is the shared step:
 * it moves from the previous point by angle and distance, or jumps to a given location.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.Settings;
using Autodesk;
using Autodesk.Civil.Runtime;

using Autodesk.Civil.Cogo;
using Exception = System.Exception;

namespace Autodesk.Civil.UiCogo.TrvxFile
{
    public abstract class CogoTrvxItemBase
    {
        public CogoTrvxItemBase _previousTrvxItem;
        public CogoPaletteData _cogoPaletteData;
        public string _type;

        public string _bearingDisplayed;
        public Point2d _calculatedPoint;
        public uint _pointNumber;
        public bool _existingPointNumber = true;

        /// <summary>
        /// The bearing starts as the raw angle's text until a calculation formats it. Example: the
        /// name "A" is not a number, so the flag stays true and _pointNumber is 0. The name "12"
        /// sets _pointNumber to 12 and takes the flag from CogoPoint_IsValidCogoPointNum.
        /// </summary>
        public CogoTrvxItemBase(CogoTrvxItemBase previousTrvxItem, CogoPaletteData cogoPaletteData)
        {
            this._type = cogoPaletteData.Side;
            Utils.WriteLog(string.Format("_type is:{0}", this._type));
            this.SetPreviousTrvxItem(previousTrvxItem);
            this._cogoPaletteData = cogoPaletteData;
            _bearingDisplayed = cogoPaletteData.LineAngle.ToString();
            // A row's point number must be a COGO point of the drawing (the manager lists those that are not).
            _existingPointNumber = !uint.TryParse(cogoPaletteData.seIoPointNumOrName, out _pointNumber) || _pointNumber.CogoPoint_IsValidCogoPointNum();
        }

        public abstract bool DoCalculation();

        /// <summary>
        /// Only the first row is created with bPOB true, so only it can become a Point item. The
        /// result of DoCalculation is not checked, and every item is added. An empty input gives an
        /// empty list.
        /// </summary>
        public static List<CogoTrvxItemBase> BuildTrvxListAndDoCalculation(List<CogoPaletteData> cogoPaletteDataList)
        {
            List<CogoTrvxItemBase> cogoTrvxItemList = new List<CogoTrvxItemBase>();

            CogoTrvxItemBase lastItem = null;

            bool bPOB = true;
            foreach (CogoPaletteData cogoPaletteData in cogoPaletteDataList)
            {
                CogoTrvxItemBase item = CreateCogoTrvxItem(lastItem, cogoPaletteData, bPOB);
                bPOB = false;
                item.DoCalculation();
                cogoTrvxItemList.Add(item);

                lastItem = item;
            }

            return cogoTrvxItemList;
        }

        /// <summary>
        /// Side must match a TRVX_ constant exactly; a null, a different case or any other text
        /// reaches the default branch and throws.
        /// </summary>
        public static CogoTrvxItemBase CreateCogoTrvxItem(CogoTrvxItemBase previousTrvxItem, CogoPaletteData cogoPaletteData, bool bPOB)
        {
            string sIoSide = cogoPaletteData.Side;
            switch (sIoSide)
            {
                case TraverseFileImporterBase.TRVX_POINT:
                    // point of beginning is cared only When previous node is null, otherwise only handle as line.
                    if (bPOB)
                    {
                        return new CogoTrvxItemPoint(previousTrvxItem, cogoPaletteData);
                    }
                    return new CogoTrvxItemLine(previousTrvxItem, cogoPaletteData);
                case TraverseFileImporterBase.TRVX_LINE:
                    return new CogoTrvxItemLine(previousTrvxItem, cogoPaletteData);
                case TraverseFileImporterBase.TRVX_ARC:
                    return new CogoTrvxItemArc(previousTrvxItem, cogoPaletteData);
                case TraverseFileImporterBase.TRVX_SIDE_SHOT:
                    return new CogoTrvxItemSideShot(previousTrvxItem, cogoPaletteData);
                default:
                    break;
            }

            throw new Exception("Wrong side value: " + cogoPaletteData.Side);
        }

        public virtual string Bearing
        {
            get { return _bearingDisplayed; }
        }

        public virtual string Distance
        {
            get
            {
                return AeccCogoOpUtils.FormatDistance(_cogoPaletteData.LineDistance);
            }
        }

        /// <summary>
        /// Prefers the location read from the file and falls back to the computed point.
        /// </summary>
        public string Location
        {
            get
            {
                Point2d pointToDisplay;
                if (_cogoPaletteData.LineLocation.IsValid())
                {
                    pointToDisplay = _cogoPaletteData.LineLocation;
                }
                else
                {
                    pointToDisplay = _calculatedPoint;
                }

                return AeccCogoOpUtils.FormatNorthingEasting(pointToDisplay.X, pointToDisplay.Y);
            }
        }

        public bool IsSideShot
        {
            get { return _type == TraverseFileImporterBase.TRVX_SIDE_SHOT; }
        }

        /// <summary>
        /// 这个方法会跳过多个SideShot，一直找到一个非sideshot。
        /// 将非sideshot设置为previousItem
        /// </summary>
        public void SetPreviousTrvxItem(CogoTrvxItemBase previousTrvxItem)
        {
            // A null predecessor ends the walk, so the first item, or one preceded only by side
            // shots, keeps a null link.
            while(previousTrvxItem != null && previousTrvxItem.IsSideShot)
            {
                previousTrvxItem = previousTrvxItem._previousTrvxItem;
            }
            this._previousTrvxItem = previousTrvxItem;
        }

        protected bool ParseLocation()
        {
            if (_cogoPaletteData.LineLocation.IsValid() == false)
                return false;

            _calculatedPoint = _cogoPaletteData.LineLocation;

            return true;
        }

        public virtual bool IsDataValid()
        {
            return true;
        }

        /// <summary>
        /// Angle and distance take precedence over location. Both paths dereference the previous
        /// item's point.
        /// </summary>
        public bool DoLineCalculation()
        {
            if (this._cogoPaletteData.LineAngle.IsValid() && this._cogoPaletteData.LineDistance.IsValid())
            {
                //rotate
                double lineAngle    = this._cogoPaletteData.LineAngle;
                double lineDistance = this._cogoPaletteData.LineDistance;

                // Example: a reverse flag turns 1.0 into 4.1416, and turns 4.0 into 0.8584.
                if (this._cogoPaletteData.LineReverse == true)
                {
                    if (lineAngle >= 0 && lineAngle < Math.PI)
                    {
                        lineAngle = lineAngle + Math.PI;
                        
                    }
                    else
                    {
                        lineAngle = lineAngle - Math.PI;
                    }
                }

                this._bearingDisplayed = lineAngle.ToACADBearing();

                // Angles run counterclockwise from +X: previous point (100,200), angle π/2 and
                // distance 10 give (100,210).
                Vector2d vector = new Vector2d(1, 0);
                _calculatedPoint = _previousTrvxItem._calculatedPoint + vector.RotateBy(lineAngle) * lineDistance;
                return true;
            }
            //from location
            else if(this._cogoPaletteData.LineLocation.IsValid() && ParseLocation())
            {
                // Stores the derived distance back into the row so that Distance can display it.
                Vector2d vector = _calculatedPoint - _previousTrvxItem._calculatedPoint;
                this._bearingDisplayed = vector.Angle.ToACADBearing();
                double distance = _calculatedPoint.GetDistanceTo(_previousTrvxItem._calculatedPoint);
                _cogoPaletteData.LineDistance = distance;

                return true;
            }

            return false;
        }
    }
}
