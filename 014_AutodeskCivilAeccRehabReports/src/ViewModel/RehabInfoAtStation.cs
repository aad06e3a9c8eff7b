/*
 * Builds and queries rehab data for one corridor station on top of an AeccRegionStationData.
 * CreateSubassemblyData turns each applied subassembly into a RehabSubassemblyData with its shapes
 * and its overlay and datum links, and GenerateEdgePointsAndControlPoints adds its edge and
 * high/low points. Once each entry's Lane is set, ResetRehabInfoLinks recomputes the links at the
 * accepted cross slope. getDeltaElevationByOffset then reports level and mill depths at an offset
 * against the existing ground, and the point getters merge the per-subassembly lists. GetGeomModel
 * draws surfacePoints and the shapes into m_geom_model as canvas items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;


namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    public class RehabInfoAtStation
    {
        private AeccRegionStationData _aeccStationdata;
        public AeccRegionStationData AeccStationdata { get { return _aeccStationdata; } }

        /// <summary>
        /// Filled only by CreateSubassemblyData, in call order. Every query and drawing method
        /// below reads from it, so nothing returns data until subassemblies have been added.
        /// </summary>
        private List<RehabSubassemblyData> rehabSubassemblyDataList = new List<RehabSubassemblyData>();

        // build a geometry model
        public AeccCanvasModel m_geom_model = new AeccCanvasModel();
        /// <summary>
        /// Pairs of (offset, absolute elevation) for the existing ground. GetGeomModel joins
        /// consecutive points into line segments, and BuildSurfaceData produces data in this form.
        /// </summary>
        public Point2dCollection surfacePoints = new Point2dCollection();


        /// <summary>
        /// Fraction of the assembly's offset span added on each side when BuildSurfaceData samples
        /// the ground.
        /// </summary>
        private static double percentageSurfaceOutofAssembly = 0.2;

        /// <summary>
        /// Fraction of an overlay shape's width given to its cross-slope label.
        /// upperLeftPointPercentageTextHeight lifts the label above the shape by that many text
        /// heights.
        /// </summary>
        private static float percentageTextWidth = 0.3f;
        private static float upperLeftPointPercentageTextHeight=1.2f;

        /// <summary>
        /// Codes looked up among link corridor codes by GetLinkByCode, while GetGeomModel compares
        /// shape codes in lower case instead.
        /// </summary>
        private static string OVERLAY = "Overlay";
        private static string DATUM = "Datum";

        /// <summary>
        /// color parameters of transection
        /// </summary>
        private static Color surfaceColor = Color.Green;
        private static Color assemblyColor = Color.Red;
        private static Color overlayColor = Color.LightSkyBlue;
        /// <summary>
        /// Level and mill shapes are hatched with both an outline and a fill colour, while overlay
        /// shapes get only an outline colour.
        /// </summary>
        private static Color levelColor = Color.Green;
        private static Color levelFillColor = Color.LightGreen;
        private static Color millColor = Color.Salmon;
        private static Color millFillColor = Color.LightSalmon;
        // end of color setting


        public RehabInfoAtStation(AeccRegionStationData aeccStationdata)
        {
            _aeccStationdata = aeccStationdata;
        }

        //get 'overlay' link
        public static CalculatedLink GetOverlayLink(CalculatedLinkCollection linksOverlayCollection, bool leftSide)
        {
            // Returns null unless exactly one or two matching links exist; GetLinkByCode decides
            // which of two is returned.
            return GetLinkByCode(linksOverlayCollection, leftSide, OVERLAY);
        }

        public static CalculatedLink GetDatumLink(CalculatedLinkCollection linksOverlayCollection, bool leftSide)
        {
            return GetLinkByCode(linksOverlayCollection, leftSide, DATUM);
        }

        public int GetRehabLaneNumber(bool isLeft)
        {
            int count;
            if (isLeft)
            {
                // Reads Lane on every entry, so each RehabSubassemblyData must have Lane assigned
                // before this is called. Only entries whose side matches exactly are counted.
                count = rehabSubassemblyDataList.Count(p => p.Lane.LaneSide == LaneSideType.LeftSide);
            }
            else
            {
                count = rehabSubassemblyDataList.Count(p => p.Lane.LaneSide == LaneSideType.RightSide);
            }

            return count;
        }

        internal void ResetRehabInfoLinks()
        {
            // Must run after each entry's Lane has its accepted cross slope and before
            // getDeltaElevationByOffset. The elevation methods read only the ByAcceptedCrossSlope
            // links and return null while those are unset.
            foreach (var item in rehabSubassemblyDataList)
            {
                item.RecalculateOverlayLinkByAcceptedCrossSlope();
            }
        }
        #region 高程计算
        /// <summary>
        /// 按照偏移得到坐标所在的赛段的顶点高程信息
        /// </summary>
        /// <param name="dOffset">偏移</param>
        /// <param name="levelElevation">铣刨高程</param>
        /// <param name="millElevation">顶层高程</param>
        /// <param name="absLevelElevation">铣刨高程绝对高程</param>
        /// <param name="absMillElevation">顶层高程绝对高程</param>
        /// <returns>holds,与mseRehabReport保持一致</returns>
        public bool getDeltaElevationByOffset(ObjectId subAssemblyId, double dOffset, out double? levelElevation, out double? millElevation, out double? absLevelElevation, out double? absMillElevation)
        {
            // Outputs start as null, so a call that matches no subassembly returns false with all
            // four unset.
            levelElevation = null;
            millElevation = null;
            absLevelElevation = null;
            absMillElevation = null;
            //2012-09-14修改为如果找到符合条件的子组件,且改变量为null,查找下一个相应子组建
            foreach (var item in rehabSubassemblyDataList)
            {
                // A null id matches every entry. The first entry in list order whose overlay
                // offset range contains dOffset and that yields a depth then wins.
                if (subAssemblyId.IsNull || item.subassemblyId == subAssemblyId)
                {
                    // OffsetInLink tests the MinOffset..MaxOffset span taken from the overlay
                    // link. An entry built without an overlay link keeps both at 0 and matches
                    // only offset 0.
                    if (item.OffsetInLink(dOffset))
                    {
                        // Ground height relative to the baseline profile, or NaN if the lookup
                        // failed. Example: baseline elevation 100.00 and ground 99.50 give -0.50;
                        // a level entry whose accepted overlay is -0.20 here then yields a depth
                        // of -0.20 - (-0.50) = 0.30.
                        double egElevation = this.getEGElevation(dOffset);
                        //之前端着计算,将铣刨层和顶层高度分开品比较相减的方法计算的,以防在极限点的时候如果大等于,小等于会被认为在点上导致HighLowPoints变大
                        levelElevation = item.LevelElevation(dOffset, egElevation, out absLevelElevation);
                        millElevation = item.MillElevation(dOffset, egElevation, out absMillElevation);
                        // Turns NaN depths into null. A depth that is already null stays null,
                        // because the ?? only feeds the NaN test.
                        if (double.IsNaN(levelElevation ?? 0)) levelElevation = null;
                        if (double.IsNaN(millElevation ?? 0)) millElevation = null;

                        //铣刨和顶层分开比较后还要加上基线避免基线与之前的计算重复造成比较错误
                        absLevelElevation = absLevelElevation + this.AeccStationdata.BaselineElevation;
                        // Lifted addition: a null absolute elevation stays null. Otherwise the
                        // baseline-relative link elevation becomes absolute, e.g. -0.20 + 100.00 =
                        // 99.80.
                        absMillElevation = absMillElevation + this.AeccStationdata.BaselineElevation;

                        // If both depths are null the loop moves on to the next matching entry, so
                        // false means no entry produced a depth. The outputs then keep whatever
                        // the last matching entry set, which may include absolute elevations.
                        if (levelElevation != null || millElevation != null)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 根据偏移量求EG
        /// </summary>
        /// <param name="dOffset"></param>
        /// <returns></returns>
        public double getEGElevation(double dOffset)
        {
            // If the alignment or surface lookup throws, the result is NaN, so no depth is
            // computed against a missing ground.
            double x = 0;
            double y = 0;
            double z = 0;
            double baselineElevation = 0;
            try
            {
                // Converts station and offset to plan X,Y on the baseline alignment, then samples
                // the surface at that point.
                this.AeccStationdata.BaselineAlignment.PointLocation(this.AeccStationdata.Station, dOffset, ref x, ref y);
                //转化为离基线的高

                z = this.AeccStationdata.TargetSurface.FindElevationAtXY(x, y);

                baselineElevation = this.AeccStationdata.BaselineElevation;

            }
            catch (Exception)
            {
                return double.NaN;
            }
            // Subtracting BaselineElevation makes the result comparable with link elevations,
            // which are stored relative to the baseline. When BaselineElevation is 0 the absolute
            // surface height is returned.
            z = z - baselineElevation;
            return z;
        }
        #endregion
        /// <summary>
        /// 获取Edgepoint List
        /// </summary>
        /// <returns></returns>
        public List<EdgePoint> GetEdgePointsAtStation()
        {
            List<EdgePoint> tempList = new List<EdgePoint>();
            rehabSubassemblyDataList.ForEach(p =>
            {
                p.EdgePoints.ForEach(q => tempList.Add(q));
            });
            // Keeps the first occurrence of each (Offset, Side) pair, compared with EqualTo.
            // Adjacent subassemblies sharing a crown or edge offset on the same side therefore
            // contribute it once. The sort order comes from EdgePoint's own comparison.
            List<EdgePoint> edgePoints = tempList.Where((x, i) => tempList.FindIndex(z => z.Offset.EqualTo(x.Offset) && z.Side == x.Side) == i).ToList<EdgePoint>();
            edgePoints.Sort();
            return edgePoints;
        }

        /// <summary>
        /// 获取ControlPoints List
        /// </summary>
        /// <returns></returns>
        public List<HighLowPoint> GetControlPointsAtStation()
        {
            List<HighLowPoint> controlPoints = new List<HighLowPoint>();

            rehabSubassemblyDataList.ForEach(p =>
            {
                p.HighLowPoints.ForEach(q =>
                {
                    controlPoints.Add(q);
                });
            });

            // Unlike edge points, control points are not deduplicated, so each entry's null-offset
            // placeholder is included too.
            controlPoints.Sort();
            return controlPoints;
        }

        #region 拟使用的模型计算
        /// <summary>
        /// 计算 GeomModel
        /// </summary>
        public void GetGeomModel()
        {
            AeccCanvasModel surfaceModel = new AeccCanvasModel();
            // n surface points give n-1 segments. With fewer than two points the surface sub-model
            // is added empty.
            for (int i = 0; i < surfacePoints.Count - 1; ++i)
            {
                LineCanvasItem item = new LineCanvasItem((float)surfacePoints[i].X, (float)surfacePoints[i].Y, (float)surfacePoints[i + 1].X, (float)surfacePoints[i + 1].Y);
                item.Icolor = surfaceColor;
                surfaceModel.Add(item);
            }
            // Each call appends to m_geom_model; nothing in this method removes earlier items.
            m_geom_model.Add(surfaceModel);

            if (rehabSubassemblyDataList != null && rehabSubassemblyDataList.Count > 0)
            {
                foreach (RehabSubassemblyData rehabSubassemblyData in rehabSubassemblyDataList)
                {
                    foreach (RehabShapeData shape in rehabSubassemblyData.shapes)
                    {
                        ArrayList shapeLines = new ArrayList();
                        // Every link adds its start point and then its end point, so shapeLines
                        // holds point pairs in link order. Elevations are shifted by
                        // BaselineElevation to absolute values, matching the surface points.
                        foreach (SALink saLink in shape.saLinks)
                        {
                            PointF startPt = new PointF((float)saLink.StartPoint.Offset, (float)(saLink.StartPoint.Elevation+_aeccStationdata.BaselineElevation));
                            PointF endPt = new PointF((float)saLink.EndPoint.Offset, (float)(saLink.EndPoint.Elevation + _aeccStationdata.BaselineElevation));
                            shapeLines.Add(startPt);
                            shapeLines.Add(endPt);
                        }
                        // A code other than level, mill or overlay throws. Items already added to
                        // m_geom_model stay in place.
                        if (shape.codeName.ToLower() == "level")
                        {
                            HatchCanvasItem item = new HatchCanvasItem(shapeLines);
                            item.Icolor = levelColor;
                            item.FillColor = levelFillColor;
                            this.m_geom_model.Add(item);
                        }
                        else if (shape.codeName.ToLower() == "mill")
                        {
                            HatchCanvasItem item = new HatchCanvasItem(shapeLines);
                            item.Icolor = millColor;
                            item.FillColor = millFillColor;
                            this.m_geom_model.Add(item);
                        }
                        else if (shape.codeName.ToLower() == "overlay")
                        {
                            PolyCanvasItem item = new PolyCanvasItem(shapeLines, true);
                            item.Icolor = overlayColor;
                            this.m_geom_model.Add(item);
                            // The label is the lane's formatted corrected cross slope, so Lane
                            // must be set on this entry.
                            TextCanvasItem textItem = GetCrossSlopeGeomModel(item, rehabSubassemblyData.CrossSlope);
                            this.m_geom_model.Add(textItem);
                        }
                        else
                        {
                            throw new Exception("Error corridor code name:" + shape.codeName);
                        }
                    }
                }
            }
        }

        private TextCanvasItem GetCrossSlopeGeomModel(PolyCanvasItem ploy, string textContent)
        {
            // Places a label centred over the overlay shape's bounding box and above its top edge.
            RectangleF bounds = ploy.BoundingBox();
            //取整个横断面宽度的一半至八分之三
            float textWidth = bounds.Width * percentageTextWidth;
            //高度占宽度的一半
            float textHeight = textWidth*2/textContent.Length;

            // Example: bounds 10 wide give textWidth 3. A five-character label is 3 × 2 / 5 = 1.2
            // high, so shorter text is drawn taller. The left edge is at X + 10 × 0.7 / 2 = X +
            // 3.5, which centres the 3-unit label. The anchor sits 1.2 × 1.2 = 1.44 above Y +
            // Height.
            return new TextCanvasItem(new Point2d(bounds.X + bounds.Width * (1 - percentageTextWidth) / 2, bounds.Y + bounds.Height + textHeight * upperLeftPointPercentageTextHeight), textContent, textWidth,textHeight);
        }
        #endregion

        /// <summary>
        /// 创建新的SubassemblyData
        /// </summary>
        /// <param name="subassembly"></param>
        /// <param name="subAssemblyType"></param>
        /// <param name="leftSide"></param>
        public RehabSubassemblyData CreateSubassemblyData(AppliedSubassembly subassembly, SubAssemblyTypeEnum subAssemblyType, bool leftSide)
        {
            // The entry is added to the list before its shapes and links are filled, so it stays
            // registered even if a later step throws. Lane, EdgePoints and HighLowPoints are not
            // set here; GenerateEdgePointsAndControlPoints fills the last two.
            RehabSubassemblyData rehabSubassemblyData = new RehabSubassemblyData(subAssemblyType);
            rehabSubassemblyDataList.Add(rehabSubassemblyData);
            rehabSubassemblyData.subassemblyId = subassembly.SubassemblyId;
            rehabSubassemblyData.baselineHookedTo = subassembly.BaselineHookedTo;

            List<RehabShapeData> shapedataList = new List<RehabShapeData>();

            rehabSubassemblyData.shapes = shapedataList;

            CalculatedShapeCollection shapeCollection = subassembly.Shapes;

            foreach (CalculatedShape item in shapeCollection)
            {
                CreateShapeData(shapedataList, item, leftSide);
            }

            CalculatedLink overlayCalculatedLink = GetOverlayLink(subassembly.Links, leftSide);
            if (overlayCalculatedLink != null)
            {
                // GetLinkByCode only returns links with exactly two calculated points, so indexes
                // 0 and 1 cover the whole link.
                rehabSubassemblyData.OverlayLink = new SALink(overlayCalculatedLink.CalculatedPoints[0], overlayCalculatedLink.CalculatedPoints[1], leftSide);

                // Y of the baseline-relative point is the offset, so this span is what
                // getDeltaElevationByOffset tests against. For example, points at -3.6 and -7.2
                // give -7.2..-3.6.
                rehabSubassemblyData.MinOffset = Math.Min(overlayCalculatedLink.CalculatedPoints[0].StationOffsetElevationToBaseline.Y, overlayCalculatedLink.CalculatedPoints[1].StationOffsetElevationToBaseline.Y);
                rehabSubassemblyData.MaxOffset = Math.Max(overlayCalculatedLink.CalculatedPoints[0].StationOffsetElevationToBaseline.Y, overlayCalculatedLink.CalculatedPoints[1].StationOffsetElevationToBaseline.Y);
            }
            else
            {
                rehabSubassemblyData.OverlayLink = null;
            }
            CalculatedLink DatumCalculatedLink = GetDatumLink(subassembly.Links, leftSide);
            if (DatumCalculatedLink != null)
            {
                rehabSubassemblyData.DatumLink = new SALink(DatumCalculatedLink.CalculatedPoints[0], DatumCalculatedLink.CalculatedPoints[1], leftSide);
            }
            else
            {
                rehabSubassemblyData.DatumLink = null;
            }

            return rehabSubassemblyData;
        }
        /// <summary>
        /// 获取EdgePoint和ControlPoints
        /// </summary>
        /// <param name="rehabSubassemblyData"></param>
        /// <param name="subAssemblyId"></param>
        /// <param name="laneSide"></param>
        public void GenerateEdgePointsAndControlPoints(AppliedSubassembly subassembly, RehabSubassemblyData rehabSubassemblyData, ObjectId subAssemblyId, LaneSideType laneSide)
        {
            // Both lists are rebuilt from the subassembly's points and parameters and replace any
            // earlier lists on the entry.
            rehabSubassemblyData.EdgePoints = GetEdgePoints(subassembly, subAssemblyId, laneSide);
            rehabSubassemblyData.HighLowPoints = GetHighLowPoints(subassembly, subAssemblyId, laneSide);
        }


        private List<EdgePoint> GetEdgePoints(AppliedSubassembly subassembly, ObjectId subAssemblyId, LaneSideType laneSide)
        {
            List<EdgePoint> edgePointsDataAtStaion = new List<EdgePoint>();

            CalculatedPointCollection points = subassembly.Points;
            foreach (CalculatedPoint p in points)
            {
                // Only the first corridor code of each point is checked, so a point whose Crown or
                // EOV code is not listed first is ignored.
                if (p.CorridorCodes.Count != 0)
                {
                    if (p.CorridorCodes[0] == "Crown")
                    {
                        var tempP = p.StationOffsetElevationToBaseline;
                        EdgePoint edgePointData = new EdgePoint(subAssemblyId, tempP.Y, laneSide);

                        edgePointsDataAtStaion.Add(edgePointData);
                    }
                    else if (p.CorridorCodes[0] == "EOV")
                    {
                        var tempP = p.StationOffsetElevationToBaseline;
                        EdgePoint edgePointData = new EdgePoint(subAssemblyId, tempP.Y, laneSide);

                        edgePointsDataAtStaion.Add(edgePointData);
                    }
                }
            }

            // Sorting uses EdgePoint's own comparison before trimming, so which point is dropped
            // depends on that order.
            edgePointsDataAtStaion.Sort();

            // When exactly three points are found, the left side drops the last in sorted order
            // and the right side drops the first. Any other count is kept as found.
            if (laneSide == LaneSideType.LeftSide && edgePointsDataAtStaion.Count == 3)
            {
                edgePointsDataAtStaion.RemoveAt(2);
            }
            else if (laneSide == LaneSideType.RightSide && edgePointsDataAtStaion.Count == 3)
            {
                edgePointsDataAtStaion.RemoveAt(0);
            }

            // With no Crown or EOV point, two null-offset placeholders stand in so callers still
            // get a pair.
            if (edgePointsDataAtStaion.Count == 0)
            {
                edgePointsDataAtStaion.Add(new EdgePoint(subAssemblyId, null, laneSide));
                edgePointsDataAtStaion.Add(new EdgePoint(subAssemblyId, null, laneSide));
            }

            return edgePointsDataAtStaion;
        }

        private List<HighLowPoint> GetHighLowPoints(AppliedSubassembly subassembly, ObjectId subAssemblyId, LaneSideType laneSide)
        {
            List<HighLowPoint> highLowPointsDataAtStaion = new List<HighLowPoint>();


            foreach (IAppliedSubassemblyParam param in subassembly.Parameters)
            {
                // The side-neutral parameter counts for either side, while the Left and Right
                // variants count only on the matching side. A subassembly carrying both kinds
                // yields more than one point.
                if (string.Compare(param.KeyName, "Control Point Index") == 0 ||
                    (string.Compare(param.KeyName, "Left Control Point Index") == 0 && laneSide == LaneSideType.LeftSide) ||
                    (string.Compare(param.KeyName, "Right Control Point Index") == 0 && laneSide == LaneSideType.RightSide))
                {
                    // The unboxing cast requires the value to be a boxed int. A negative index
                    // means no control point and is skipped.
                    int controlPointIndex = (int)param.ValueAsObject;
                    if (controlPointIndex >= 0)
                    {
                        // The index selects from the subassembly's calculated points in collection
                        // order, and only that point's offset is kept.
                        CalculatedPoint p = subassembly.Points[controlPointIndex];
                        HighLowPoint highLowPointData = new HighLowPoint(subAssemblyId, p.StationOffsetElevationToBaseline.Y, laneSide);

                        highLowPointsDataAtStaion.Add(highLowPointData);
                    }
                }
            }

            //高低控制点应该只有一个
            if (highLowPointsDataAtStaion.Count == 0)
            {
                // With no usable parameter, a single null-offset placeholder is returned, so the
                // list is never empty.
                HighLowPoint highLowPointData = new HighLowPoint(subAssemblyId, null, laneSide);

                highLowPointsDataAtStaion.Add(highLowPointData);
            }

            return highLowPointsDataAtStaion;
        }

        private static void CreateShapeData(List<RehabShapeData> shapedataList, CalculatedShape shape, bool leftSdie)
        {
            List<SALink> saLinks = new List<SALink>();

            RehabShapeData shapedata = new RehabShapeData();
            shapedataList.Add(shapedata);
            // The shape's first corridor code becomes its name, which GetGeomModel maps to level,
            // mill or overlay drawing.
            shapedata.codeName = shape.CorridorCodes[0];
            shapedata.saLinks = saLinks;
            CalculatedLinkCollection links = shape.CalculatedLinks;
            foreach (CalculatedLink link in links)
            {
                // Only each link's first two points are used. saLinks follows the order of the
                // shape's links.
                SALink saLink = new SALink(link.CalculatedPoints[0], link.CalculatedPoints[1], leftSdie);
                saLinks.Add(saLink);
            }
        }

        private static CalculatedLink GetLinkByCode(CalculatedLinkCollection linksOverlayCollection, bool leftSide, string linkCode)
        {
            List<CalculatedLink> selectedLinks = new List<CalculatedLink>();
            foreach (CalculatedLink overlayCalculatedLink in linksOverlayCollection)
            {
                // Candidates have exactly two points, different offsets in subassembly coordinates
                // (so vertical links are excluded) and the requested corridor code.
                if (overlayCalculatedLink.CalculatedPoints.Count == 2)
                {
                    if (!overlayCalculatedLink.CalculatedPoints[0].StationOffsetElevationToSubassembly.Y.EqualTo(overlayCalculatedLink.CalculatedPoints[1].StationOffsetElevationToSubassembly.Y) && overlayCalculatedLink.CorridorCodes.Contains(linkCode))
                    {
                        selectedLinks.Add(overlayCalculatedLink);
                    }
                }
            }

            // One candidate is returned directly. Zero candidates, or more than two, give null.
            if (selectedLinks.Count == 1)
            {
                return selectedLinks[0];
            }
            else if (selectedLinks.Count == 2)
            {
                // Each of two candidates is reduced to its smaller offset. The left side takes the
                // link with the smaller value and the right side the larger. Example: o11 = -7.2
                // and o12 = -3.6 return the first link for the left and the second for the right.
                // Equal values pick the second link on either side.
                double o11 = Math.Min(selectedLinks[0].CalculatedPoints[0].StationOffsetElevationToBaseline.Y, selectedLinks[0].CalculatedPoints[1].StationOffsetElevationToBaseline.Y);
                double o12 = Math.Min(selectedLinks[1].CalculatedPoints[0].StationOffsetElevationToBaseline.Y, selectedLinks[1].CalculatedPoints[1].StationOffsetElevationToBaseline.Y);
                if ((leftSide && o12.GreaterThan(o11)) || (!leftSide && o11.GreaterThan(o12)))
                {
                    return selectedLinks[0];
                }
                else
                {
                    return selectedLinks[1];
                }
            }
            else
            {
                return null;
            }
        }

        private void InsertByOrder(SALink link, List<SALink> links)
        {
            if (links.Count == 0)
            {
                links.Add(link);
            }
            else
            {
                // The insert position is the number of existing links whose start offset is
                // smaller than the new one. Starts 1, 3, 5 and a new start of 3 give index 1, so
                // ties go in front of equal offsets. The list stays ordered only if it was ordered
                // before.
                int ac = links.Count;
                int index = 0;
                for (int i = 0; i < ac; i++)
                {
                    SALink l = links[i];
                    if (link.StartPoint.Offset.GreaterThan(l.StartPoint.Offset))
                    {
                        index += 1;
                    }
                }
                links.Insert(index, link);
            }
        }
        /// <summary>
        /// Fills surfacePoints with a ground line across the station. It takes the offset range of
        /// all applied subassembly points, pads it, samples the surface on the straight line
        /// between the two padded plan positions, and stores each sample as (offset, absolute
        /// elevation).
        /// </summary>
        private static void BuildSurfaceData(AeccRegionStationData stationData,
            ref Point2dCollection surfacePoints)
        {
            surfacePoints.Clear();
            AppliedSubassemblyCollection appliedSubassemblies = stationData.AppliedSubassemblies;
            // Both bounds start at 0, so the sampled range always includes the baseline even when
            // every point lies on one side.
            double minOffset = 0.0;
            double maxOffset = 0.0;
            for (int index = 0; index < appliedSubassemblies.Count; index++)
            {
                CalculatedPointCollection points = appliedSubassemblies[index].Points;
                foreach (CalculatedPoint point in points)
                {
                    Point3d pt = point.StationOffsetElevationToBaseline;
                    if (minOffset > pt.Y)
                    {
                        minOffset = pt.Y;
                    }

                    if (maxOffset < pt.Y)
                    {
                        maxOffset = pt.Y;
                    }
                }
            }
            Surface targetSurface = stationData.TargetSurface;
            Alignment baselineAlignment = stationData.BaselineAlignment;
            double station = stationData.Station;
            double x = 0;
            double y = 0;
            // Pads each end by 20% of the span. Offsets -5..7 give a span of 12, padding of 2.4
            // and a range of -7.4..9.4.
            double offsetSub = (maxOffset - minOffset) * percentageSurfaceOutofAssembly;
            minOffset = minOffset - offsetSub;
            maxOffset = maxOffset + offsetSub;
            baselineAlignment.PointLocation(station, minOffset, ref x, ref y);
            Point3d minPoint = new Point3d(x, y, 0);
            baselineAlignment.PointLocation(station, maxOffset, ref x, ref y);
            Point3d maxPoint = new Point3d(x, y, 0);
            // With no surface, the collection is left empty after the Clear above.
            if (targetSurface != null)
            {
                Point3dCollection points = targetSurface.SampleElevations(minPoint, maxPoint);
                for (int index = 0; index < points.Count; index++)
                {
                    Point3d point = points[index];
                    double tempStation = 0;
                    double tempOffset = 0;
                    // Each sample is mapped back to an offset on the alignment and stored with its
                    // absolute Z, the same frame GetGeomModel draws shapes in.
                    baselineAlignment.StationOffset(point.X, point.Y, ref tempStation, ref tempOffset);
                    surfacePoints.Add(new Point2d(tempOffset, point.Z));
                }
            }
        }
    }


    /// <summary>
    /// One applied subassembly's rehab data at a station: its shapes, its overlay and datum links
    /// both as designed and as recomputed at the lane's accepted cross slope, and its edge and
    /// high/low points. Lane must be assigned before any member that reads it.
    /// </summary>
    public class RehabSubassemblyData
    {
        public BaseBaseline baselineHookedTo;
        public ObjectId subassemblyId;
        public List<RehabShapeData> shapes;

        public Lane Lane;

        public SubAssemblyTypeEnum SubAssemblyType;

        public RehabSubassemblyData(SubAssemblyTypeEnum subAssemblyType)
        {
            this.SubAssemblyType = subAssemblyType;
        }

        /// <summary>
        /// Null for a lane with no previous lane; otherwise the previous lane's entry.
        /// </summary>
        private RehabSubassemblyData PreviousRehabSubassemblyData
        {
            get
            {
                if (Lane.PreviousLane == null)
                {
                    return null;
                }
                return Lane.PreviousLane.RehabSubassemblyData;
            }
        }

        public string CrossSlope
        {
            get
            {
                // Formats the lane's corrected slope, not AcceptedCrossSlope, which is the value
                // the link recomputation uses.
                AeccReportSlopeCellFormatter slopeFormatter = new AeccReportSlopeCellFormatter("");


                return slopeFormatter.AsString(this.Lane.CorrectedCrossSlope);
            }
        }

        public double AcceptedCrossSlope
        {
            get
            {
                return this.Lane.AcceptedCrossSlope;
            }
        }

        public UseProfileOptions UseProfileOptions
        {
            get
            {
                return Lane.UseProfileOptions;
            }
        }

        public SALink OverlayLink
        {
            get;
            set;
        }

        public SALink OverlayLinkByAcceptedCrossSlope
        {
            get;
            set;
        }

        public SALink DatumLink
        {
            get;
            set;
        }

        public SALink DatumLinkByAcceptedCrossSlope
        {
            get;
            set;
        }

        public List<EdgePoint> EdgePoints
        {
            get;
            set;
        }

        public List<HighLowPoint> HighLowPoints
        {
            get;
            set;
        }

        /// <summary>
        /// Positive when the accepted-slope overlay ends higher than the designed one. It is 0
        /// whenever either link is missing, including before
        /// RecalculateOverlayLinkByAcceptedCrossSlope has run.
        /// </summary>
        public double ElevationChangeOfEndPoint
        {
            get
            {
                if (OverlayLinkByAcceptedCrossSlope == null || OverlayLink == null)
                {
                    return 0;
                }
                else
                {
                    return OverlayLinkByAcceptedCrossSlope.EndPoint.Elevation - OverlayLink.EndPoint.Elevation;
                }
            }
        }

        /// <summary>
        /// Set only from the overlay link in CreateSubassemblyData; both default to 0.
        /// </summary>
        public double MinOffset
        {
            get;
            internal set;
        }

        public double MaxOffset
        {
            get;
            internal set;
        }

        public bool OffsetInLink(double offset)
        {
            // Inclusive at both ends.
            return offset.GreaterEqualThan(MinOffset) && offset.LessEqualThan(MaxOffset);
        }

        /// <summary>
        /// Rebuilds both derived links from the designed ones using Lane.AcceptedCrossSlope,
        /// clearing a derived link when its source is missing. The derived links are not refreshed
        /// on their own, so this must run again after the accepted slope changes.
        /// </summary>
        public void RecalculateOverlayLinkByAcceptedCrossSlope()
        {
            if (OverlayLink == null)
            {
                OverlayLinkByAcceptedCrossSlope = null;
            }
            else
            {
                OverlayLinkByAcceptedCrossSlope = new SALink(OverlayLink, Lane.AcceptedCrossSlope);
            }
            if (DatumLink != null)
            {
                DatumLinkByAcceptedCrossSlope = new SALink(DatumLink, Lane.AcceptedCrossSlope);
            }
            else
            {
                DatumLinkByAcceptedCrossSlope = null;
            }
        }

        #region 高程计算
        /// <summary>
        /// 求铣刨高程
        /// </summary>
        /// <param name="dOffset"></param>
        /// <param name="EGSurfaceEle"></param>
        /// <returns></returns>
        internal double? LevelElevation(double dOffset, double egSurfaceEle, out double? absLevelElevation)
        {
            // Link elevations are relative to the baseline profile. The caller makes
            // absLevelElevation absolute by adding BaselineElevation.
            absLevelElevation = null;
            // Level-only types give overlay minus ground, and mill-only types have no level depth.
            // Combined types give overlay minus datum: overlay -0.10 and datum -0.25 give 0.15.
            // absLevelElevation is the overlay elevation whenever a value is returned.
            switch (this.SubAssemblyType)
            {
                case SubAssemblyTypeEnum.RehabLevel:
                //新添加的线
                case SubAssemblyTypeEnum.RehabLevelCrown:
                    if (this.OverlayLinkByAcceptedCrossSlope == null)
                    {
                        return null;
                    }
                    absLevelElevation = this.OverlayLinkByAcceptedCrossSlope.GetElevation(dOffset);
                    return this.OverlayLinkByAcceptedCrossSlope.GetElevation(dOffset) - egSurfaceEle;
                case SubAssemblyTypeEnum.RehabMill:
                //新添加的线
                case SubAssemblyTypeEnum.RehabMillCrown:
                    return null;
                case SubAssemblyTypeEnum.RehabLevelAndMill:
                case SubAssemblyTypeEnum.RehabLevelAndMillCrown:
                    if (this.OverlayLinkByAcceptedCrossSlope == null || this.DatumLinkByAcceptedCrossSlope == null)
                    {
                        return null;
                    }
                    absLevelElevation = this.OverlayLinkByAcceptedCrossSlope.GetElevation(dOffset);
                    return this.OverlayLinkByAcceptedCrossSlope.GetElevation(dOffset) - this.DatumLinkByAcceptedCrossSlope.GetElevation(dOffset);
                default:
                    return null;
            }
        }
        /// <summary>
        /// 求顶层高程
        /// </summary>
        /// <param name="dOffset"></param>
        /// <param name="EGSurfaceEle"></param>
        /// <returns></returns>
        internal double? MillElevation(double dOffset, double egSurfaceEle, out double? absMillElevation)
        {
            absMillElevation = null;
            // Level-only types give null, mill-only types give overlay minus ground, and combined
            // types give datum minus ground. For a combined subassembly, this depth and the level
            // depth together span from overlay down to ground.
            switch (this.SubAssemblyType)
            {
                case SubAssemblyTypeEnum.RehabLevel:
                //新添加的线
                case SubAssemblyTypeEnum.RehabLevelCrown:

                    return null;

                case SubAssemblyTypeEnum.RehabMill:
                //新添加的线
                case SubAssemblyTypeEnum.RehabMillCrown:
                    
                    if (this.OverlayLinkByAcceptedCrossSlope == null)
                    {
                        return null;
                    }

                    absMillElevation = this.OverlayLinkByAcceptedCrossSlope.GetElevation(dOffset);
                    return this.OverlayLinkByAcceptedCrossSlope.GetElevation(dOffset) - egSurfaceEle;

                case SubAssemblyTypeEnum.RehabLevelAndMill:
                case SubAssemblyTypeEnum.RehabLevelAndMillCrown:
                    
                    if (this.DatumLinkByAcceptedCrossSlope == null)
                    {
                        return null;
                    }
                    absMillElevation = this.DatumLinkByAcceptedCrossSlope.GetElevation(dOffset);
                    return this.DatumLinkByAcceptedCrossSlope.GetElevation(dOffset) - egSurfaceEle;

                default:
                    return null;
            }
        }

        #endregion
    }

    /// <summary>
    /// One corridor shape filled by CreateShapeData: codeName is the shape's first corridor code
    /// and saLinks its links in collection order.
    /// </summary>
    public class RehabShapeData
    {
        public string codeName;
        public List<SALink> saLinks;
    }
}
