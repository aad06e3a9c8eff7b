/*
 * Wraps one corridor for reporting. Build reads the corridor in a transaction and keeps only
 * baselines that need processing, are not feature-line based and report rehab. It then sets
 * HasRehab from whether any were kept. The constructor builds once, then subscribes to the
 * corridor's Modified and Erased events. Those handlers set flags and re-raise the event to this
 * object's own subscribers. Refresh rebuilds only while the Modified flag is set, and Build clears
 * it again.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    [XmlRoot("Corridor")]
    public class RehabReportCorridor : IXmlSerializable
    {
        private ObjectId _corridorId;

        private string _name;

        private bool _hasRehab;

        public bool IsCorridorModified = false;
        public bool IsCorridorErased = false;

        public event EventHandler Modified;
        public event ObjectErasedEventHandler Erased;

        RehabReportDatabase _rehabDb;

        public ObjectId CorridorId
        {
            get { return _corridorId; }
        }

        public List<RehabReportBaseline> RehabReportBaselines
        {
            get { return this._rehabReportBaselines; }
        }
        private List<RehabReportBaseline> _rehabReportBaselines = new List<RehabReportBaseline>();

        public string Name
        {
            get { return _name; }
        }

        public bool HasRehab
        {
            get { return _hasRehab; }
        }

        /// <summary>
        /// The database and corridor id are stored before Build, because Build opens the corridor
        /// through _corridorId.
        /// </summary>
        public RehabReportCorridor(ObjectId corridorId, RehabReportDatabase rehabDb)
        {
            _rehabDb = rehabDb;
            this._corridorId = corridorId;
            Build();
            using (Transaction tr = _corridorId.Database.TransactionManager.StartTransaction())
            {
                Corridor corridor = tr.GetObject(_corridorId, OpenMode.ForRead) as Corridor;
                corridor.Modified += new EventHandler(Corr_Modified);
                corridor.Erased += new ObjectErasedEventHandler(Corr_Erased);
            }
        }

        /// <summary>
        /// The flag is set before forwarding, so subscribers already see IsCorridorErased as true.
        /// </summary>
        void Corr_Erased(object sender, ObjectErasedEventArgs e)
        {
            Utils.WriteLog("Corr_Erased");
            this.IsCorridorErased = true;
            if (this.Erased != null)
                Erased(sender, e);
        }

        /// <summary>
        /// The flag is set before forwarding, so a subscriber that calls Refresh triggers a
        /// rebuild.
        /// </summary>
        void Corr_Modified(object sender, EventArgs e)
        {
            Utils.WriteLog("Corr_Modified");
            this.IsCorridorModified = true;
            if (this.Modified != null)
                this.Modified(sender, e);
        }

        /// <summary>
        /// Returns the first baseline whose name matches exactly, using ordinal and case-sensitive
        /// string equality. Returns null when none matches.
        /// </summary>
        public RehabReportBaseline GetCurrentBaseline(string baselineName)
        {
            if (_rehabReportBaselines != null)
            {
                foreach (RehabReportBaseline baseline in _rehabReportBaselines)
                {
                    if (baseline.Name == baselineName)
                        return baseline;
                }
            }
            return null;
        }
        /// <summary>
        /// Clears the list first, so repeated builds replace the baselines instead of appending
        /// duplicates.
        /// </summary>
        internal void Build()
        {
            IsCorridorModified = false;
            _rehabReportBaselines.Clear();
            using (Transaction tr = _corridorId.Database.TransactionManager.StartTransaction())
            {
                Corridor corridor = (Corridor)tr.GetObject(_corridorId, OpenMode.ForRead);
                if (corridor != null)
                {
                    _name = corridor.Name;
                    BaselineCollection bl = corridor.Baselines;
                    foreach (Baseline b in bl)
                    {
                        // Skips baselines that do not need processing or are feature-line based. A
                        // kept baseline is added only if its wrapper reports rehab.
                        if (b.NeedsProcessing && !b.IsFeatureLineBased())
                        {
                            RehabReportBaseline rehabBaseline = new RehabReportBaseline(this, b);
                            if (rehabBaseline.HasRehab)
                            {
                                _rehabReportBaselines.Add(rehabBaseline);
                            }
                        }
                    }
                }
            }

            // HasRehab is recomputed on every build, so a corridor whose rehab baselines disappear
            // reports false after Refresh.
            _hasRehab = _rehabReportBaselines.Count > 0;
        }

        internal void Refresh()
        {
            if (this.IsCorridorModified)
            {
                Build();
            }
        }

        private RehabReportCorridor()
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
        /// Writes the Name attribute first, as XmlWriter requires. Each baseline is then serialized
        /// with a serializer built for its runtime type, inside one Baselines element.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("Name", this.Name);
            writer.WriteStartElement("Baselines");
            foreach (RehabReportBaseline baseline in RehabReportBaselines)
            {
                XmlSerializer ser = new XmlSerializer(baseline.GetType());
                ser.Serialize(writer, baseline);
            }
            writer.WriteEndElement();
        }
        #endregion
    }
}
