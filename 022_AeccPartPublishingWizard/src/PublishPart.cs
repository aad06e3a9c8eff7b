using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace AeccPartPublishingWizard
{
    /// <summary>
    /// Writes the preview image and the part content package (.content) of a published part
    /// </summary>
    public class PublishPart
    {
        private readonly string m_folder;

        /// <param name="folder">The temporary folder that holds the part's files</param>
        public PublishPart(string folder)
        {
            m_folder = folder;
        }

        /// <summary>
        /// Centres the view on the given point ("x,y") and writes it as a PNG file
        /// </summary>
        public static void CreatePNGFile(string filename, string centerCoord)
        {
            var cmdHelper = new CommandHelper();
            cmdHelper.CommandFromResBuf(new ResultBuffer(
                new TypedValue((int)LispDataType.Text, "_ZOOM"),
                new TypedValue((int)LispDataType.Text, "_C"),
                new TypedValue((int)LispDataType.Text, centerCoord),
                new TypedValue((int)LispDataType.Text, "")));
            cmdHelper.CommandFromResBuf(new ResultBuffer(
                new TypedValue((int)LispDataType.Text, "_PNGOUT"),
                new TypedValue((int)LispDataType.Text, filename),
                new TypedValue((int)LispDataType.Text, "")));
        }

        /// <summary>
        /// Puts the preview image and the manifest beside the part's drawing, named by the part's guid, and
        /// zips the guid-named files of the folder into the package [part guid].content
        /// </summary>
        public void CreateContentFile(PartInformation partInfo, PartConnection[] connections, string pngFile)
        {
            string baseName = Path.Combine(m_folder, partInfo.PartGuid.ToString());
            File.Copy(pngFile, baseName + ".png", true);

            var manifest = new XElement("Part",
                partInfo.GetType().GetProperties().Select(p => new XAttribute(p.Name, p.GetValue(partInfo) ?? "")),
                connections.Select(c => new XElement("Connection",
                    c.GetType().GetFields().Select(f => new XAttribute(f.Name, f.GetValue(c))))));
            manifest.Save(baseName + ".xml");

            string contentFile = baseName + ".content";
            new PublishPartUtils().ZipIntoContentFile(m_folder, contentFile);
            Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\nPart content written to " + contentFile + "\n");
        }
    }
}
