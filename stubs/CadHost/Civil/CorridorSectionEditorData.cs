// Stand-in of the host's corridor section editor, as the data that plug-ins read: whether it runs (and for
// rehab), the corridor, baseline and station that it shows, and the event that it raises when that changes.
// The start's command SECTIONEDITOR opens it on a corridor's baseline and then moves it from station to
// station (Next, Previous, Station) or closes it; a plug-in moves it by setting CurrentStation.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.Civil.AeccUiMgd.Roadway
{
    public partial class CorridorSectionEditorData
    {
        private static readonly CorridorSectionEditorData instance = new CorridorSectionEditorData();
        private SectionStation current;

        private CorridorSectionEditorData() { }

        public static CorridorSectionEditorData Instance() => instance;

        public bool IsCorridorSectionEditorCommandActive { get; private set; }
        public bool IsCSVForCorridorRehab { get; private set; }
        public ObjectId OidCorridor { get; private set; }
        public CorridorBaseline CurrentBaseline { get; private set; }
        public List<SectionStation> StationList { get; } = new List<SectionStation>();

        /// <summary>The station shown; setting it moves the editor there.</summary>
        public SectionStation CurrentStation
        {
            get => current;
            set
            {
                current = value;
                CadHost.Host.Output.Write("\nSection editor at station " + value.m_dRawStation.ToString("0.00###", System.Globalization.CultureInfo.InvariantCulture) + ".");
                DataChanged?.Invoke(this, new CorridorSectionEditorDataEventArgs(DataEventType.SectionNavigateDataChange));
            }
        }

        public event EventHandler<CorridorSectionEditorDataEventArgs> DataChanged;

        [CommandMethod("SECTIONEDITOR")]
        internal static void SectionEditorCommand()
        {
            var doc = Application.DocumentManager.MdiActiveDocument;
            var ed = doc.Editor;
            var data = instance;
            if (!data.IsCorridorSectionEditorCommandActive)
            {
                var eo = new PromptEntityOptions("\nSelect a corridor: ");
                eo.SetRejectMessage("\nThe object is not a corridor.");
                eo.AddAllowedClass(typeof(Corridor), true);
                var er = ed.GetEntity(eo);
                if (er.Status != PromptStatus.OK) return;
                List<double> stations;
                int index = 0;
                using (var tr = doc.TransactionManager.StartTransaction())
                {
                    var corridor = (Corridor)tr.GetObject(er.ObjectId, OpenMode.ForRead);
                    if (corridor.Baselines.Count > 1)
                    {
                        var ir = ed.GetInteger(new PromptIntegerOptions("\nBaseline index: ") { DefaultValue = 0, UseDefaultValue = true, LowerLimit = 0, UpperLimit = corridor.Baselines.Count - 1 });
                        if (ir.Status != PromptStatus.OK) return;
                        index = ir.Value;
                    }
                    if (corridor.Baselines.Count == 0) return;
                    stations = corridor.Baselines[index].Regions.SelectMany(r => r.SortedStations()).Distinct().OrderBy(s => s).ToList();
                }
                var ko = new PromptKeywordOptions("\nFor rehab: ");
                ko.Keywords.Add("Yes");
                ko.Keywords.Add("No");
                ko.Keywords.Default = "Yes";
                var kr = ed.GetKeywords(ko);
                if (kr.Status != PromptStatus.OK || stations.Count == 0) return;
                data.OidCorridor = er.ObjectId;
                data.CurrentBaseline = new CorridorBaseline { m_nBaseline = (uint)index };
                data.IsCSVForCorridorRehab = kr.StringResult == "Yes";
                data.StationList.Clear();
                data.StationList.AddRange(stations.Select(s => new SectionStation { m_dRawStation = s }));
                data.IsCorridorSectionEditorCommandActive = true;
                data.CurrentStation = data.StationList[0];
                return;
            }
            var no = new PromptKeywordOptions("\nSection editor: ");
            foreach (var k in new[] { "Next", "Previous", "Station", "Close" }) no.Keywords.Add(k);
            no.Keywords.Default = "Next";
            var nr = ed.GetKeywords(no);
            if (nr.Status != PromptStatus.OK) return;
            var at = data.StationList.IndexOf(data.current);
            switch (nr.StringResult)
            {
                case "Next": data.CurrentStation = data.StationList[Math.Min(at + 1, data.StationList.Count - 1)]; break;
                case "Previous": data.CurrentStation = data.StationList[Math.Max(at - 1, 0)]; break;
                case "Station":
                    var dr = ed.GetDouble(new PromptDoubleOptions("\nStation: "));
                    if (dr.Status == PromptStatus.OK)
                        data.CurrentStation = data.StationList.OrderBy(s => Math.Abs(s.m_dRawStation - dr.Value)).First();
                    break;
                case "Close":
                    data.IsCorridorSectionEditorCommandActive = false;
                    data.IsCSVForCorridorRehab = false;
                    ed.WriteMessage("\nSection editor closed.");
                    break;
            }
        }
    }
}
