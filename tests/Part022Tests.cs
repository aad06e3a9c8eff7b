/*
 * Tests for the PublishPartContent command, each run through HostSession on a fresh copy of
 * part.xml, with the prompt answers passed as arguments. Publish runs the command and takes the
 * package path from its output. Manifest reads the package's XML entry. The tests check the
 * package contents, which connection points are picked, the case with no connection points, and a
 * cancelled prompt.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Tests
{
    public class Part022Tests
    {
        /// <summary>Publishes the solid and the centerline of part.xml; gives the output and the package's path.</summary>
        private static (string output, string package) Publish(string solid, string centerline)
        {
            // The solid and centerline handles are the first two answers, and "M" and "Valve"
            // answer the prompts after them; "Valve" comes back as the manifest's PartType.
            var output = HostSession.Run(HostSession.CopyOf("part.xml"), "PublishPartContent", solid, centerline, "M", "Valve");
            // \S+ stops at whitespace, so a path with spaces would be cut short; with no match the
            // package is null and the callers fail when they open it.
            var written = Regex.Match(output, @"Part content written to (\S+\.content)");
            return (output, written.Success ? written.Groups[1].Value : null);
        }

        private static XElement Manifest(string package)
        {
            using (var zip = new ZipFile(package))
            {
                // Single throws unless exactly one entry name ends in lowercase ".xml", which is
                // the manifest.
                var entry = zip.Cast<ZipEntry>().Single(e => e.Name.EndsWith(".xml"));
                return XElement.Load(zip.GetInputStream(entry));
            }
        }

        [Fact]
        public void PublishWritesThePackageWithDrawingPreviewAndManifest()
        {
            var (output, package) = Publish("40", "41");

            Assert.DoesNotContain("Error during Publish", output);
            // The package's file name is the guid that names each of its three entries.
            string guid = Path.GetFileNameWithoutExtension(package);
            using (var zip = new ZipFile(package))
                Assert.Equal(new[] { guid + ".DWG", guid + ".png", guid + ".xml" }, zip.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n));
            var manifest = Manifest(package);
            Assert.Equal("Valve", (string)manifest.Attribute("PartType"));
            Assert.Equal("mm", (string)manifest.Attribute("Units"));
            // The drawing holds the solid in the block named by the block guid, with the connections as extended data.
            var dwg = XElement.Load(Path.Combine(Path.GetDirectoryName(package), guid + ".DWG"));
            // Single fails if no block, or more than one, carries the manifest's BlockGuid.
            var block = dwg.Elements("BlockTableRecord").Single(b => (string)b.Attribute("Name") == (string)manifest.Attribute("BlockGuid"));
            // The solid's Owner handle must equal the block's handle, placing the solid inside
            // that block.
            Assert.Equal((string)block.Attribute("Handle"), (string)dwg.Element("Solid3d").Attribute("Owner"));
            // Entries with codes 1013 and 1040 are dropped, and the remaining values are compared
            // in order.
            Assert.Equal(new[] { "AcPp3D", "1", "101", "{", "S1", "0,2,2", "S2", "10,2,2", "}" },
                block.Elements("XData").Where(x => (string)x.Attribute("Code") != "1013" && (string)x.Attribute("Code") != "1040").Select(x => (string)x.Attribute("Value")));
        }

        [Fact]
        public void OnlyTheConnectionPointsAttachedToTheSolidOrTheCenterlineAreTaken()
        {
            // 53 is attached to the line 41 (flanged), 61 to the solid 60; 50 belongs to the solid 40.
            var connections = Manifest(Publish("60", "41").package).Elements("Connection").ToList();

            // The connections must appear in this order, not only as this set.
            Assert.Equal(new[] { "(10,2,2)", "(20,1,1)" }, connections.Select(c => (string)c.Attribute("location")));
            Assert.Equal(new[] { "eFlanged", "ePushOn" }, connections.Select(c => (string)c.Attribute("endType")));
        }

        [Fact]
        public void WithoutConnectionPointsNothingIsWrittenAndTheHidingLayerGoes()
        {
            var drawing = HostSession.CopyOf("part.xml");
            var output = HostSession.Run(drawing, "PublishPartContent", "70", "71", "", "", "SAVE", "");

            Assert.Contains("Neither 3D Solid nor Entity contain connection points", output);
            Assert.DoesNotContain("Part content written", output);
            // The saved drawing is searched as plain text for the layer name.
            Assert.DoesNotContain("HideConnectorsLayer", File.ReadAllText(drawing));
        }

        [Fact]
        public void CancellingTheCenterlinePromptPutsTheSolidBackOnItsLayer()
        {
            var drawing = HostSession.CopyOf("part.xml");
            HostSession.Run(drawing, "PublishPartContent", "40");   // the end of input cancels the centerline's prompt
            // The active database is saved over the copy so that the state left after cancelling
            // is what gets read back.
            Application.DocumentManager.MdiActiveDocument.Database.SaveAs(drawing, DwgVersion.Current);

            var saved = XElement.Load(drawing);
            Assert.Equal("Parts", (string)saved.Elements("Solid3d").Single(s => (string)s.Attribute("Handle") == "40").Attribute("Layer"));
            Assert.DoesNotContain("HideConnectorsLayer", saved.ToString());
        }
    }
}
