using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Tests
{
    /// <summary>A small drive of the file-sync connector stand-in in a fresh temporary folder, made the connector's drive.</summary>
    internal static class ConnectorWorkspace
    {
        /// <summary>The tests that set the connector's folder (a process-wide setting) run one at a time.</summary>
        public const string Collection = "file-sync connector";

        /// <summary>Acme/Tunnel/ and Acme/Bridge/Plans/: Sheets/, notes.txt (uploading), road.dwg,
        /// site.dwg (locked by other.user, Status Draft), view.png.</summary>
        public static string Create()
        {
            var root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var plans = Path.Combine(root, "Acme", "Bridge", "Plans");
            Directory.CreateDirectory(Path.Combine(plans, "Sheets"));
            Directory.CreateDirectory(Path.Combine(root, "Acme", "Tunnel"));
            File.Copy(HostSession.Data("start.xml"), Path.Combine(plans, "site.dwg"));
            File.Copy(HostSession.Data("start.xml"), Path.Combine(plans, "road.dwg"));
            File.WriteAllText(Path.Combine(plans, "notes.txt"), "notes");
            using (var picture = new Bitmap(4, 2)) picture.Save(Path.Combine(plans, "view.png"), ImageFormat.Png);
            File.WriteAllText(Path.Combine(root, ".connector.xml"),
                "<Connector>\n  <PropertyDefinition Id=\"status\" Name=\"Status\" />\n" +
                "  <Item Path=\"Acme\\Bridge\\Plans\\site.dwg\" LockOwner=\"other.user\" LockLocation=\"PC-2\" LockTime=\"2024-05-01T10:00:00Z\">\n" +
                "    <Property Id=\"status\">Draft</Property>\n  </Item>\n" +
                "  <Item Path=\"Acme\\Bridge\\Plans\\notes.txt\" State=\"Uploading\" />\n</Connector>\n");
            Environment.SetEnvironmentVariable("CONNECTOR_WORKSPACE", root);
            return root;
        }

        /// <summary>Points the connector at a folder that does not exist: the connector is not running.</summary>
        public static void Stop() =>
            Environment.SetEnvironmentVariable("CONNECTOR_WORKSPACE", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
    }
}
