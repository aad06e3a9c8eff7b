/*
 * Collects the corridors of the current drawing that have rehab data and tracks a current
 * corridor, baseline and region for the reports. Build rescans the Civil document's corridor
 * collection from scratch, while BuildToInclude appends only one matching corridor; both recompute
 * HasRehab. SetCurrentRegion first loads the requested corridor if needed, then resolves the
 * baseline and region. For the current corridor it falls back to the first entries; for any other
 * loaded corridor it requires exact names. WriteXml writes the file header and serializes each
 * corridor, logging any failure instead of throwing.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using System.Collections.Generic;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    public class RehabReportDatabase : IXmlSerializable
    {
        public List<RehabReportCorridor> RehabReportCorridors
        {
            get { return this._rehabReportCorridors; }
        }
        private List<RehabReportCorridor> _rehabReportCorridors = new List<RehabReportCorridor>();

        public RehabReportCorridor _currentCorridor = null;
        public RehabReportBaseline _currentBaseline = null;
        public RehabReportRegion _currentRegionHasRehab = null;
        private Database _db;

        private bool _hasRehab;

        public RehabReportDatabase(Database db)
        {
            _db = db;
            Build();
        }

        public bool HasRehab
        {
            get { return _hasRehab; }
        }

        public Database DB
        {
            get{ return _db; }
        }

        public string FileName
        {
            get{ return _db.Filename; }
        }

        /// <summary>
        /// Returns the number of corridors kept, which is 0 when no corridor has rehab.
        /// </summary>
        public int Build()
        {
            _rehabReportCorridors.Clear();
            Database db = AeccApi.CurDatabase;
            CivilDocument civDoc = CivilDocument.GetCivilDocument(db);
            CorridorCollection corrs = civDoc.CorridorCollection;
            foreach (ObjectId corridorId in corrs)
            {
                RehabReportCorridor rehabCorridor = new RehabReportCorridor(corridorId, this);
                if (rehabCorridor.HasRehab)
                {
                    _rehabReportCorridors.Add(rehabCorridor);
                }
            }
            _hasRehab = _rehabReportCorridors.Count > 0;
            return _rehabReportCorridors.Count;
        }

        /// <summary>
        /// Appends without clearing or checking for duplicates, so the caller must ensure the id is
        /// not already loaded. A corridor without rehab is not added, so a later call builds it
        /// again.
        /// </summary>
        public void BuildToInclude(ObjectId corridorIdInclude)
        {
            Database db = AeccApi.CurDatabase;
            CivilDocument civDoc = CivilDocument.GetCivilDocument(db);
            CorridorCollection corrs = civDoc.CorridorCollection;
            foreach (ObjectId corridorId in corrs)
            {
                if (corridorId == corridorIdInclude)
                {
                    RehabReportCorridor rehabCorridor = new RehabReportCorridor(corridorId, this);
                    if (rehabCorridor.HasRehab)
                    {
                        _rehabReportCorridors.Add(rehabCorridor);
                    }
                }
            }
            _hasRehab = _rehabReportCorridors.Count > 0;
        }

        /// <summary>
        /// Treats all regions as one flat sequence across corridors, then baselines. Example: with
        /// baseline A holding two regions and baseline B holding three, index 3 counts down 3, 2,
        /// 1, 0 and returns B's second region. A negative index or one past the end returns null.
        /// </summary>
        internal RehabReportRegion SetCurrentRegionForTest(int regionIndexInput)
        {
            int regionIndex = regionIndexInput;
            if (_rehabReportCorridors != null)
            {
                foreach (RehabReportCorridor corr in _rehabReportCorridors)
                {
                    foreach (RehabReportBaseline baseline in corr.RehabReportBaselines)
                    {
                        foreach (RehabReportRegion region in baseline.RehabBaselineRegions)
                        {
                            if (regionIndex == 0)
                            {
                                return region;
                            }
                            regionIndex--;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Acts only when a corridor and baseline are current. An unknown name sets the current
        /// region to null.
        /// </summary>
        internal void SetCurrentRegionByName(string regionName)
        {
            if (_currentCorridor != null && _currentBaseline != null)
            {
                _currentRegionHasRehab = _currentBaseline.GetReportRegion(regionName);
            }
        }

        /// <summary>
        /// Baseline and region are cleared first, so a false result leaves both null while
        /// _currentCorridor keeps its value. If the id matches the current corridor, missing names
        /// fall back to the first baseline and first region. For example, an unknown baseline name
        /// with baselines [B1, B2] selects B1. Otherwise the loaded corridors are searched and both
        /// names must match exactly. Only that search path changes _currentCorridor.
        /// </summary>
        internal bool SetCurrentRegion(ObjectId corridorId, string baselineName, string regionName)
        {
            _currentBaseline = null;
            _currentRegionHasRehab = null;
            TryToIncludeCorridor(corridorId, baselineName, regionName);
            // When the current corridor matches but has no usable baseline or region, the search
            // branch is not tried and the method returns false.
            if (_currentCorridor != null && _currentCorridor.CorridorId == corridorId)
            {
                _currentCorridor.Refresh();
                RehabReportBaseline baseline = _currentCorridor.GetCurrentBaseline(baselineName);
                if (baseline == null && _currentCorridor.RehabReportBaselines != null && _currentCorridor.RehabReportBaselines.Count > 0)
                    baseline = _currentCorridor.RehabReportBaselines[0];
                if (baseline != null)
                {
                    RehabReportRegion rehabRegion = baseline.GetReportRegion(regionName);
                    if (rehabRegion == null && baseline.RehabBaselineRegions != null && baseline.RehabBaselineRegions.Count > 0)
                        rehabRegion = baseline.RehabBaselineRegions[0];
                    if (rehabRegion != null)
                    {
                        _currentBaseline = baseline;
                        _currentRegionHasRehab = rehabRegion;
                        return true;
                    }
                }
            }
            else if (_rehabReportCorridors != null)
            {
                foreach (RehabReportCorridor corr in _rehabReportCorridors)
                {
                    if (corridorId == corr.CorridorId)
                    {
                        corr.Refresh();
                        RehabReportBaseline baseline = corr.GetCurrentBaseline(baselineName);
                        if (baseline != null)
                        {
                            RehabReportRegion rehabRegion = baseline.GetReportRegion(regionName); ;
                            if (rehabRegion != null)
                            {
                                _currentCorridor = corr;
                                _currentBaseline = baseline;
                                _currentRegionHasRehab = rehabRegion;
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Loads the corridor only when no loaded corridor has this id, which keeps BuildToInclude
        /// from adding a duplicate.
        /// </summary>
        private void TryToIncludeCorridor(ObjectId corridorId, string baselineName, string regionName)
        {
            RehabReportCorridor corr = this.RehabReportCorridors.Find(c =>
                {
                    return c.CorridorId == corridorId;
                });
            if (corr == null)
                BuildToInclude(corridorId);
        }

        /// <summary>
        /// Returns the first loaded corridor with this id, or null when none is loaded.
        /// </summary>
        internal RehabReportCorridor GetCurrentCorridor(ObjectId corridorId)
        {
            if (_rehabReportCorridors != null)
            {
                foreach (RehabReportCorridor corr in _rehabReportCorridors)
                {
                    if (corridorId == corr.CorridorId)
                    {
                        return corr;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null both when the corridor is not loaded and when it has no baseline with this
        /// exact name.
        /// </summary>
        internal RehabReportBaseline GetCurrentBaseline(ObjectId corridorId, string baselineName)
        {
            if (_rehabReportCorridors != null)
            {
                foreach (RehabReportCorridor corr in _rehabReportCorridors)
                {
                    if (corridorId == corr.CorridorId)
                    {
                        return corr.GetCurrentBaseline(baselineName);
                    }
                }
            }
            return null;
        }

        private RehabReportDatabase()
        {
        }
        #region Implement IXmlSerializable members

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        public void ReadXml(XmlReader reader)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Any exception is logged and swallowed, so the writer keeps whatever was written before
        /// the failure and the caller is not told.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            try
            {
                writer.WriteAttributeString("Version", "1.0");
                writer.WriteAttributeString("FileName", this.FileName);
                writer.WriteStartElement("Corridors");
                foreach (RehabReportCorridor corridor in RehabReportCorridors)
                {
                    XmlSerializer ser = new XmlSerializer(corridor.GetType());
                    ser.Serialize(writer, corridor);
                }
                writer.WriteEndElement();
            }
            catch (System.Exception ex)
            {
                Utils.WriteExceptionLog("write xml", ex);
            }
        }

        #endregion
    }
}
