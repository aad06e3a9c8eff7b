// Stand-in of the CAD host's COM interface of a document: its named selection sets and the export of a
// selection to a picture file, and SendCommand, which runs the command lines now through the start's
// command loop (see Host.SendCommand). The stand-in has no renderer: the export writes a plain picture.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Autodesk.AutoCAD.Interop
{
    public partial interface AcadDocument
    {
        AcadSelectionSets SelectionSets { get; }
        void Export(string FileName, string Extension, AcadSelectionSet SelectionSet);
        void SendCommand(string command);
    }

    public partial class ComDocument : AcadDocument
    {
        internal ComDocument(ApplicationServices.Document document) { Document = document; }
        internal ApplicationServices.Document Document { get; }
        public AcadSelectionSets SelectionSets { get; } = new ComSelectionSets();

        public void SendCommand(string command)
        {
            ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument = Document;
            CadHost.Host.SendCommand(command);
        }

        /// <summary>Writes FileName.Extension: a blank picture of the stand-in (its size grows with the number of objects selected).</summary>
        public void Export(string FileName, string Extension, AcadSelectionSet SelectionSet)
        {
            var count = ((ComSelectionSet)SelectionSet).Items.Count;
            var format = Extension.Equals("bmp", StringComparison.OrdinalIgnoreCase) ? ImageFormat.Bmp : ImageFormat.Png;
            using (var picture = new Bitmap(64 + count, 64 + count))
            {
                using (var g = Graphics.FromImage(picture)) g.Clear(Color.White);
                picture.Save(Path.GetFullPath(FileName + "." + Extension), format);
            }
        }
    }
}
