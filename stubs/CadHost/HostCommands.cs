// Stand-in of the CAD host's own commands that the plug-ins run (through Editor.Command) or that do the
// host's part of a job. What only the real host can do (shading, rendering) is recorded, and the picture
// that PNGOUT writes is a plain stand-in picture; REGEN prints the texts that the objects draw.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace CadHost
{
    internal static class HostCommands
    {
        /// <summary>Runs the host command of that name; false when it is none of them.</summary>
        internal static bool Run(Document doc, string name)
        {
            switch (name.ToUpperInvariant())
            {
                case "VSCURRENT": VisualStyle(doc); return true;
                case "ZOOM": Zoom(doc); return true;
                case "PNGOUT": PngOut(doc); return true;
                case "IFCEXPORT": IfcExport.Run(doc); return true;
                case "REGEN": Regen(doc); return true;
                default: return false;
            }
        }

        /// <summary>Regenerates the drawing; the stand-in has no screen, so it prints the texts that the objects drew, object by object.</summary>
        private static void Regen(Document doc)
        {
            doc.Editor.Regen();
            foreach (var (entity, geometry) in doc.Editor.Screen.Where(d => d.geometry.Texts.Count > 0))
                Host.Output.Write("\n" + entity.Handle + " " + entity.GetType().Name + ": " + string.Join(" | ", geometry.Texts.Select(t => t.text)));
        }

        /// <summary>Sets the active viewport's visual style: the stand-in keeps the option given.</summary>
        private static void VisualStyle(Document doc)
        {
            var option = Host.ReadLine("Enter a visual style option: ");
            if (option == null) return;
            using (var tr = doc.TransactionManager.StartTransaction())
            {
                var vport = (ViewportTableRecord)tr.GetObject(doc.Database.CurrentViewportTableRecordId, OpenMode.ForWrite);
                vport.VisualStyle = option.Trim().TrimStart('_');
                tr.Commit();
            }
        }

        /// <summary>ZOOM Center: centres the view on a point, with the height given (Enter keeps it).</summary>
        private static void Zoom(Document doc)
        {
            var option = Host.ReadLine("Enter a zoom option [Center]: ");
            if (option == null || !option.Trim().TrimStart('_').StartsWith("C", StringComparison.OrdinalIgnoreCase)) return;
            var center = Host.ReadLine("Specify center point: ");
            if (center == null || !Autodesk.AutoCAD.EditorInput.Editor.TryPoint(center.Trim(), out var c)) return;
            var view = doc.Editor.GetCurrentView();
            var height = Host.ReadLine("Enter magnification or height <" + view.Height + ">: ");
            doc.Editor.SetCurrentView(new ViewTableRecord
            {
                CenterPoint = new Point2d(c.X, c.Y),
                Height = double.TryParse(height, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var h) ? h : view.Height,
                Width = view.Width,
            });
        }

        /// <summary>Writes the view as a PNG file: the stand-in writes a plain grey picture of 256 by 256 pixels.</summary>
        private static void PngOut(Document doc)
        {
            var file = Host.ReadLine("Enter file name: ");
            if (file == null || file.Trim().Length == 0) return;
            Host.ReadLine("Select objects or <all objects and viewports>: ");
            using (var picture = new Bitmap(256, 256))
            {
                using (var g = Graphics.FromImage(picture)) g.Clear(Color.LightGray);
                picture.Save(Path.GetFullPath(file.Trim()), ImageFormat.Png);
            }
        }
    }
}
