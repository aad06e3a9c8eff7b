/*
 * Asks the user to pick a corridor and turns the pick into a corridor id, a baseline index and a
 * region index. PrompSelectRegion repeats the entity prompt until FindRegion places the picked
 * point inside a region, or until the prompt ends with a status other than OK, which it returns.
 * FindRegion projects the point onto each baseline's alignment and keeps the match with the
 * smallest absolute offset. It writes that match into the three fields that the getters return.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.AeccRehabReports
{
    /// <summary>
    /// Prompts for a corridor region by a point picked on a corridor: the region that holds the point's
    /// station, on the baseline nearest the point. A point beyond every region is asked for again.
    /// </summary>
    internal class PrompSelectNewRehabRegions
    {
        private readonly string _message;
        /// <summary>
        /// Stays ObjectId.Null, and the two indices stay 0, until a pick succeeds.
        /// </summary>
        private ObjectId _corridorId = ObjectId.Null;
        private int _baselineIndex;
        private int _regionIndex;

        public PrompSelectNewRehabRegions(string message)
        {
            _message = message;
        }

        public PromptStatus PrompSelectRegion()
        {
            Editor editor = AeccApi.CurEditor;
            PromptEntityOptions options = new PromptEntityOptions(Environment.NewLine + _message);
            options.SetRejectMessage(Environment.NewLine + Properties.Resources.MsgNotACorridor);
            // The true argument allows only an exact Corridor match; any other entity gets the
            // reject message and the prompt repeats.
            options.AddAllowedClass(typeof(Corridor), true);
            while (true)
            {
                PromptEntityResult result = editor.GetEntity(options);
                // Cancel and other non-OK statuses go straight back to the caller and leave the
                // fields unchanged.
                if (result.Status != PromptStatus.OK)
                {
                    return result.Status;
                }
                if (FindRegion(result.ObjectId, result.PickedPoint))
                {
                    return PromptStatus.OK;
                }
                // The point lies in no region of any usable baseline, so the user is told and
                // asked again.
                editor.WriteMessage(Environment.NewLine + Properties.Resources.MsgOutofRange);
            }
        }

        private bool FindRegion(ObjectId corridorId, Point3d point)
        {
            bool found = false;
            // This is the smallest absolute offset found so far, across all baselines; a later
            // baseline wins only if it is strictly closer, so a tie keeps the earlier one.
            double nearest = double.MaxValue;
            using (Transaction transaction = corridorId.Database.TransactionManager.StartTransaction())
            {
                Corridor corridor = (Corridor)transaction.GetObject(corridorId, OpenMode.ForRead);
                for (int b = 0; b < corridor.Baselines.Count; b++)
                {
                    Baseline baseline = corridor.Baselines[b];
                    if (baseline.AlignmentId.InvalidOrErased())
                    {
                        continue;
                    }
                    Alignment alignment = (Alignment)transaction.GetObject(baseline.AlignmentId, OpenMode.ForRead);
                    double station = 0, offset = 0;
                    try
                    {
                        // If the alignment cannot give a station and offset for this point, the
                        // catch skips the whole baseline.
                        alignment.StationOffset(point.X, point.Y, ref station, ref offset);
                    }
                    catch (System.Exception)
                    {
                        continue;
                    }
                    for (int r = 0; r < baseline.BaselineRegions.Count; r++)
                    {
                        BaselineRegion region = baseline.BaselineRegions[r];
                        // Both ends are checked within StationTolerance (1e-4). For a region from
                        // 100 to 200, station 200.00005 counts as inside, because 200 - 200.00005
                        // = -0.00005 > -0.0001.
                        if (station.StationGreaterEqualThan(region.StartStation) && region.EndStation.StationGreaterEqualThan(station) && Math.Abs(offset) < nearest)
                        {
                            nearest = Math.Abs(offset);
                            _corridorId = corridorId;
                            _baselineIndex = b;
                            _regionIndex = r;
                            found = true;
                            // Only the first region of this baseline that holds the station is
                            // taken; the search then moves to the next baseline.
                            break;
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Each getter returns the result of the last successful pick, or Null/0 if no pick has
        /// succeeded.
        /// </summary>
        public ObjectId GetSeletedCorridor()
        {
            return _corridorId;
        }

        public int GetSeletedBaselineIndex()
        {
            return _baselineIndex;
        }

        public int GetSeletedRegionIndex()
        {
            return _regionIndex;
        }
    }
}
