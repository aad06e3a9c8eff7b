using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    /// <summary>
    /// The rehab reports of the session: one RehabReportDatabase per drawing, built when the drawing's rehab
    /// is first asked for, and the current one, which follows the active drawing. The current corridor,
    /// baseline and region are those of the current database.
    /// </summary>
    public class RehabManager
    {
        private static readonly RehabManager _instance = new RehabManager();
        private readonly Dictionary<Database, RehabReportDatabase> _databases = new Dictionary<Database, RehabReportDatabase>();
        private RehabReportDatabase _currentRehabDB;

        private RehabManager()
        {
        }

        public static RehabManager Instance
        {
            get { return _instance; }
        }

        public RehabReportDatabase CurrentRehabDB
        {
            get { return _currentRehabDB; }
        }

        public RehabReportCorridor CurrentCorridor
        {
            get { return _currentRehabDB == null ? null : _currentRehabDB._currentCorridor; }
        }

        public RehabReportBaseline CurrentBaseline
        {
            get { return _currentRehabDB == null ? null : _currentRehabDB._currentBaseline; }
        }

        public RehabReportRegion CurrentRegionHasRehab
        {
            get { return _currentRehabDB == null ? null : _currentRehabDB._currentRegionHasRehab; }
        }

        /// <summary>
        /// The index in its corridor of the baseline that the palette shows.
        /// </summary>
        public int CurrentBaselineIndex { get; set; }

        /// <summary>
        /// True while the palette reloads its grids, so that their selection changes do not move the
        /// corridor section editor.
        /// </summary>
        public bool IsRefreshing { get; set; }

        /// <summary>
        /// Makes the active drawing's rehab database current, building it on first use.
        /// </summary>
        private RehabReportDatabase UseActiveDatabase()
        {
            Database db = AeccApi.CurDatabase;
            if (db == null)
            {
                return null;
            }
            RehabReportDatabase rehabDb;
            if (!_databases.TryGetValue(db, out rehabDb))
            {
                rehabDb = new RehabReportDatabase(db);
                _databases.Add(db, rehabDb);
            }
            _currentRehabDB = rehabDb;
            return rehabDb;
        }

        /// <summary>
        /// Makes the region current; a region that is not a rehab region leaves no current region.
        /// </summary>
        public bool SetCurrentRegion(ObjectId corridorId, string baselineName, string regionName)
        {
            RehabReportDatabase rehabDb = UseActiveDatabase();
            return rehabDb != null && rehabDb.SetCurrentRegion(corridorId, baselineName, regionName);
        }

        public void SetCurrentRegionByName(string regionName)
        {
            if (_currentRehabDB != null)
            {
                _currentRehabDB.SetCurrentRegionByName(regionName);
            }
        }

        /// <summary>
        /// Makes the n-th rehab region of the active drawing current, counting over all its rehab corridors
        /// and baselines.
        /// </summary>
        internal void SetCurrentRegionForTest(int regionIndex)
        {
            RehabReportDatabase rehabDb = UseActiveDatabase();
            if (rehabDb == null)
            {
                return;
            }
            RehabReportRegion region = rehabDb.SetCurrentRegionForTest(regionIndex);
            if (region == null)
            {
                return;
            }
            rehabDb._currentCorridor = region.RehabReportBaseline.RehabReportCorridor;
            rehabDb._currentBaseline = region.RehabReportBaseline;
            rehabDb._currentRegionHasRehab = region;
        }

        /// <summary>
        /// Rebuilds the current drawing's rehab corridors from the drawing and makes the same corridor,
        /// baseline and region current again, if they still have rehab.
        /// </summary>
        public void Refresh()
        {
            RehabReportDatabase rehabDb = _currentRehabDB;
            if (rehabDb == null)
            {
                return;
            }
            RehabReportCorridor corridor = rehabDb._currentCorridor;
            string baselineName = rehabDb._currentBaseline == null ? null : rehabDb._currentBaseline.Name;
            string regionName = rehabDb._currentRegionHasRehab == null ? null : rehabDb._currentRegionHasRehab.Name;
            rehabDb._currentCorridor = null;
            rehabDb._currentBaseline = null;
            rehabDb._currentRegionHasRehab = null;
            rehabDb.Build();
            if (corridor != null && !corridor.IsCorridorErased)
            {
                rehabDb.SetCurrentRegion(corridor.CorridorId, baselineName, regionName);
            }
        }

        /// <summary>
        /// Follows the active drawing: its rehab database becomes current, or none when it has none yet.
        /// </summary>
        public void TryToSetCurrentDatabaseOnDocActivated(Database db)
        {
            RehabReportDatabase rehabDb = null;
            if (db != null)
            {
                _databases.TryGetValue(db, out rehabDb);
            }
            _currentRehabDB = rehabDb;
        }
    }
}
