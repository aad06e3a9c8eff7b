// Stand-in of the civil user interface's export services: the conversion of a drawing's civil
// objects to plain objects and of a drawing to DGN. Converting the civil objects is the host's own
// work: the stand-in keeps the objects as they are and writes the drawing at the version asked.
// Its DGN is the second CAD program stand-in's plain format (see stubs/SecondCad/DgnFile.cs).
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.AeccUiMgd
{
    /// <summary>The DWG versions that an export saves in (0: the drawing's own version).</summary>
    public enum ExportSaveFormat { USE_CURRENT_FILE_VERSION = 0, Microstation27 = 27 }

    public enum ExportFeatureLineType { Default = 0, As3DPolyline = 1, As2DPolyline = 2 }

    public static partial class ObjectExploder
    {
        public static ExportFeatureLineType ExportFeatureLineAs3D { get; private set; }
        public static bool IsInC3DExportPaperSpace { get; private set; }

        public static void SetExportFeatureLineAs3D(ExportFeatureLineType type) => ExportFeatureLineAs3D = type;
        public static void SetIsInC3DExportPaperSpace(bool value) => IsInC3DExportPaperSpace = value;
        /// <summary>Set while civil objects are exploded for an export (the stand-in's explode is the same either way).</summary>
        public static bool IsExportingToDwgDgn { get; private set; }
        public static void SetExportToDwgDgnFlag(bool value) => IsExportingToDwgDgn = value;

        /// <summary>
        /// Writes the drawing (the open document's, or else the file's) to the new file at the version
        /// asked, its civil objects kept; no xref was read for it (readXrefDwgFile is empty).
        /// </summary>
        public static void ConvertC3DToACAD(string dwgFile, string toDwgFile, Enum xrefOption, ExportSaveFormat format, out string readXrefDwgFile)
        {
            readXrefDwgFile = string.Empty;
            var doc = AutoCAD.ApplicationServices.Core.Application.DocumentManager.Cast<AutoCAD.ApplicationServices.Document>()
                .FirstOrDefault(d => string.Equals(Path.GetFullPath(d.Database.Filename), Path.GetFullPath(dwgFile), StringComparison.OrdinalIgnoreCase));
            var db = doc?.Database ?? new Database(false, true);
            if (doc == null) db.ReadDwgFile(dwgFile, FileShare.Read, false, null);
            DrawingFile.Write(db, toDwgFile, (DwgVersion)(int)format);
        }

        /// <summary>Writes the drawing file's objects as a DGN of the version given (0: V7, 1: V8), recording the seed and mapping files.</summary>
        public static void ConvertDwgToDgn(string dwgFile, string dgnFile, string seedFile, string mappingFile, int dgnVersion)
        {
            var drawing = XDocument.Load(dwgFile).Root;
            new XDocument(new XElement("DesignFile", new XAttribute("Source", dwgFile), new XAttribute("Format", dgnVersion == 0 ? "V7" : "V8"),
                string.IsNullOrEmpty(seedFile) ? null : new XAttribute("Seed", seedFile), new XAttribute("Mapping", mappingFile), drawing.Elements())).Save(dgnFile);
        }
    }
}
