/*
 * Wraps one corridor baseline for rehab reporting. The constructor stores the parent corridor
 * wrapper and the baseline, then immediately calls Build. Build loads the baseline profile in a
 * read transaction on the corridor's database and wraps each region that needs processing, keeping
 * only those that report rehab. GetReportRegion looks kept regions up by name, and WriteXml emits
 * them under a Regions element; reading XML is not supported.
 */
using System;
using System.Collections.Generic;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    [XmlRoot("Baseline")]
    public class RehabReportBaseline : IXmlSerializable
    {
        private string _name;
        private Baseline _baseline;
        private RehabReportCorridor _rehabReportCorridor;
        private List<RehabReportRegion> _rehabBaselineRegions = new List<RehabReportRegion>();
        private bool _hasRehab;
        private Profile _baselineProfile;

        /// <summary>
        /// Holds only the regions whose HasRehab was true when Build last ran.
        /// </summary>
        public List<RehabReportRegion> RehabBaselineRegions { get { return _rehabBaselineRegions; } }

        public RehabReportCorridor RehabReportCorridor
        {
            get
            {
                return _rehabReportCorridor;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public string CorridorName
        {
            get
            {
                return RehabReportCorridor.Name;
            }
        }

        public bool HasRehab
        {
            get{ return _hasRehab; }
        }

        public ObjectId getAlignmentID()
        {
            return _baseline.AlignmentId;
        }

        /// <summary>
        /// Each call opens its own transaction on the corridor's database, reads the alignment's
        /// name and disposes the transaction on return.
        /// </summary>
        public string getAlignmentName()
        {
            using (var transaction = RehabReportCorridor.CorridorId.Database.TransactionManager.StartTransaction())
            {
                var alignment = transaction.GetObject(_baseline.AlignmentId, OpenMode.ForRead) as Alignment;
                return alignment.Name;
            }
        }

        /// <summary>
        /// Same pattern as getAlignmentName, reading the profile through the baseline's ProfileId.
        /// </summary>
        public string getProfileName()
        {
            using (var transaction = RehabReportCorridor.CorridorId.Database.TransactionManager.StartTransaction())
            {
                var profile = transaction.GetObject(_baseline.ProfileId, OpenMode.ForRead) as Profile;
                return profile.Name;
            }
        }

        public ObjectId getProfileID()
        {
            return _baseline.ProfileId;
        }
        
        public Profile BaselineProfile
        {
            get
            {
                return _baselineProfile;
            }
        }


        /// <summary>
        /// Build runs last because it needs both the corridor, for its database, and the baseline,
        /// for its regions and profile.
        /// </summary>
        public RehabReportBaseline(RehabReportCorridor rehabReportCorridor, Baseline baseline)
        {
            this._rehabReportCorridor = rehabReportCorridor;
            this._baseline = baseline;
            this._name = _baseline.Name;
            Build();
        }

        internal void Build()
        {
            using (var transaction = _rehabReportCorridor.CorridorId.Database.TransactionManager.StartTransaction())
            {
                // The profile is loaded only when the id passes ValidAndNotErased; otherwise
                // BaselineProfile stays null.
                if (_baseline.ProfileId.ValidAndNotErased())
                {
                    _baselineProfile = transaction.GetObject(_baseline.ProfileId, OpenMode.ForRead) as Profile;
                }
            }

            // Clearing first lets Build be rerun without duplicating regions.
            _rehabBaselineRegions.Clear();
            //get all rehab baseline regions
            var regions = _baseline.BaselineRegions;
            // regionID advances for every processed region, including those later dropped for
            // having no rehab, so kept regions can have gaps in their IDs.
            var regionID = 0;

            // Tracks the end station of the previous processed region, whether or not that region
            // was kept.
            var lastRegionEndStation = double.MinValue;
            foreach (var region in regions)
            {
                if (!region.NeedsProcessing)
                {
                    continue;
                }

                // The last argument is true when this region's start station does not equal the
                // previous processed region's end station; e.g. regions 0–100 then 100–250 give
                // false for the second, while 0–100 then 120–250 give true.
                var newRegion = new RehabReportRegion(this, region, regionID, !lastRegionEndStation.EqualTo(region.StartStation));
                lastRegionEndStation = region.EndStation;
                regionID++;

                if (newRegion.HasRehab)
                {
                    _rehabBaselineRegions.Add(newRegion);
                }
            }

            _hasRehab = _rehabBaselineRegions.Count > 0;
        }

        private RehabReportBaseline()
        {

        }

        /// <summary>
        /// Returns the first kept region whose Name matches exactly, or null when none does;
        /// duplicate names resolve to the earliest region in Build order.
        /// </summary>
        public RehabReportRegion GetReportRegion(string regionName)
        {
            if (_rehabBaselineRegions != null)
            {
                foreach (var rehabBaselineRegion in _rehabBaselineRegions)
                {
                    if (rehabBaselineRegion.Name == regionName)
                    {
                        return rehabBaselineRegion;
                    }
                }
            }
            return null;
        }

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The Name attribute is written before any child element, as XmlWriter requires; each
        /// region is serialized with an XmlSerializer built for its runtime type, so a derived
        /// region type is written as itself.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("Name", Name);
            writer.WriteStartElement("Regions");
            foreach (var region in RehabBaselineRegions)
            {
                var regionSerializer = new XmlSerializer(region.GetType());
                regionSerializer.Serialize(writer, region);
            }
            writer.WriteEndElement();
        }

        #endregion
    }
}
