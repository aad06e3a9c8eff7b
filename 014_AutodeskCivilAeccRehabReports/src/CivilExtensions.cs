/*
 * Extension helpers over drawing and corridor objects used by the rehab reports. They check
 * object-id validity, re-link the rehab manager's current region to its baseline region through a
 * caller-supplied transaction, sample surface elevations for TIN and grid surfaces, and look up a
 * superelevation cross slope whose result is stored on the lane instead of returned. None of them
 * keep any state of their own.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using System;
using Autodesk.Civil.AeccRehabReports.ViewModel;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Civil.AeccRehabReports
{
    public static class CivilExtensions
    {
        internal static bool InvalidOrErased(this ObjectId obj)
        {
            // True for ids that are invalid, erased or effectively erased; ValidAndNotErased is
            // its exact negation.
            return !obj.IsValid || obj.IsErased || obj.IsEffectivelyErased;
        }

        internal static bool ValidAndNotErased(this ObjectId obj)
        {
            return obj.IsValid && !obj.IsErased && !obj.IsEffectivelyErased;
        }

        /// <summary>
        /// Looks up the current corridor, baseline and region by name and updates the current
        /// region's baseline region. Stops quietly if any of them is not found. The current region
        /// is checked for null before it is read by name.
        /// </summary>
        internal static void ResetCurBaselineRegion(this RehabManager instance, Transaction transaction)
        {
            var corridor = transaction.GetObject(instance.CurrentCorridor.CorridorId, OpenMode.ForRead) as Corridor;
            if (corridor == null)
                return;

            // Baselines and regions are looked up by name, and a null result ends the method
            // without changing anything.
            var bl = corridor.Baselines[instance.CurrentBaseline.Name];
            if (bl == null)
                return;

            if (instance.CurrentRegionHasRehab == null)
                return;

            var blRegion = bl.BaselineRegions[instance.CurrentRegionHasRehab.Name];
            if (blRegion == null)
                return;

            if (instance.CurrentRegionHasRehab != null)
                instance.CurrentRegionHasRehab.BaselineRegion = blRegion;
        }

        /// <summary>
        /// Dispatches to the TIN or grid surface implementation; any other surface type throws
        /// ArgumentException.
        /// </summary>
        internal static Point3dCollection SampleElevations(this Autodesk.Civil.DatabaseServices.Surface surface, Point3d pt1, Point3d pt2)
        {
            TinSurface ts = surface as TinSurface;
            if (ts != null)
            {
                return ts.SampleElevations(pt1, pt2);
            }
            GridSurface gs = surface as GridSurface;
            if (gs != null)
            {
                return gs.SampleElevations(pt1, pt2);
            }

            throw new ArgumentException("SampleElevations Method");
        }

        /// <summary>
        /// Writes the cross slope to lane.AlignmentSuperelevation instead of returning it. For left
        /// lanes the inside and outside options map to Curve and Transition; for right lanes
        /// AlignmentSuperelevationType defaults are cast to the segment type. Any other option
        /// keeps Tangent.
        /// </summary>
        internal static void GetSuperelevationAtStation(this Alignment alignment, Lane lane, double station)
        {
            try
            {
                SuperelevationCrossSegmentType se = SuperelevationCrossSegmentType.Tangent;
                if (lane.LaneSide == LaneSideType.LeftSide)
                {
                    if (lane.OverlaySlopeOption == ViewModel.OverlaySlopeOptionType.InsideLaneSuperelevation)
                    {
                        se = SuperelevationCrossSegmentType.Curve;
                    }
                    else if (lane.OverlaySlopeOption == OverlaySlopeOptionType.OutsideLaneSuperelevation)
                    {
                        se = SuperelevationCrossSegmentType.Transition;
                    }
                }
                else
                {
                    if (lane.OverlaySlopeOption == OverlaySlopeOptionType.InsideLaneSuperelevation)
                    {
                        se = (SuperelevationCrossSegmentType)AlignmentSuperelevationType.InsideCurveDefault;
                    }
                    else if (lane.OverlaySlopeOption == OverlaySlopeOptionType.OutsideLaneSuperelevation)
                    {
                        se = (SuperelevationCrossSegmentType)AlignmentSuperelevationType.OutsideCurveDefault;
                    }
                }

                // With Tangent the alignment is not queried and the lane keeps whatever value it
                // already had.
                if (se != SuperelevationCrossSegmentType.Tangent)
                    lane.AlignmentSuperelevation = alignment.GetCrossSlopeAtStation(station, se, true);
            }
            catch (System.Exception e)
            {
                // A failed lookup is logged and sets the lane value to null, so no earlier result
                // survives the failure.
                Utils.WriteExceptionLog("GetSuperelevationAtStation", e);
                lane.AlignmentSuperelevation = null;
            }
        }
    }
}
