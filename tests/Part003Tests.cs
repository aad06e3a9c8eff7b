/*
 * Opens two drawings that lie under the connector workspace's drive within this process, with the
 * entitlement check refusing. It checks that nothing is locked or made read-only, and reads the
 * open timings from the shared list of reached waypoints. The class runs in the ConnectorWorkspace
 * collection because its tests share that workspace.
 */
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.Internal;
using Xunit;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Tests
{
    [Collection(ConnectorWorkspace.Collection)]
    public class Part003Tests
    {
        [Fact]
        public void OpeningDrawingsOfTheDriveWithoutEntitlementLocksNothingAndSendsTheOpenTimings()
        {
            // A fresh workspace, so the connector file compared afterwards holds only what Create
            // wrote.
            var root = ConnectorWorkspace.Create();
            var plans = Path.Combine(root, "Acme", "Bridge", "Plans");
            // This sidecar is named after site with an underscore, so it counts. road.grs lacks
            // the underscore, so it does not.
            File.WriteAllText(Path.Combine(plans, "site_1.mms"), "");
            File.WriteAllText(Path.Combine(plans, "road.grs"), "");
            var connector = File.ReadAllText(Path.Combine(root, ".connector.xml"));
            int before;
            // The waypoint list is shared and read under a lock; its count before the run lets the
            // later Skip keep only this run's waypoints.
            lock (AdpWaypoint.Reached) before = AdpWaypoint.Reached.Count;

            // site.dwg is locked by another user, road.dwg by nobody: with entitlement the first would be
            // downgraded to read-only and the second locked; the entitlement service refuses.
            HostSession.Run(null, "OPEN", Path.Combine(plans, "site.dwg"), "OPEN", Path.Combine(plans, "road.dwg"), "CLOSE");

            // An unchanged connector file shows that neither drawing was locked.
            Assert.Equal(connector, File.ReadAllText(Path.Combine(root, ".connector.xml")));
            Assert.All(Application.DocumentManager.Cast<Document>(), d => Assert.False(d.IsReadOnly, d.Name));
            AdpWaypoint[] reached;
            lock (AdpWaypoint.Reached) reached = AdpWaypoint.Reached.ToArray();
            // The startup waypoint is looked for in the whole list, since the plug-ins load only
            // once per process and it may come from an earlier run.
            Assert.Contains(reached, w => w.Name.EndsWith(".PluginStartup") && (string)w.Attributes["SyncLockOption"] == "Enable");
            var opened = reached.Skip(before).Where(w => w.Name.EndsWith(".OpenDrawing")).Select(w => w.Attributes).ToList();
            Assert.Equal(2, opened.Count);
            // Each open reports a cloud drawing, no entitlement, and a project id taken from the
            // two folders below the root, joined with a backslash.
            Assert.All(opened, a => Assert.Equal((true, false, @"Acme\Bridge"), ((bool)a["IsCloud"], (bool)a["Entitlement"], (string)a["BIM360ProjectId"])));
            // Sidecar files count only when named after the drawing with an underscore.
            Assert.Equal((true, false), ((bool)opened[0]["HasMMS"], (bool)opened[0]["HasGRS"]));
            Assert.Equal((false, false), ((bool)opened[1]["HasMMS"], (bool)opened[1]["HasGRS"]));
        }
    }
}
