/*
 * Tests the IFC export of civil objects. One test runs the export command on a sample drawing and
 * checks the counts and the STEP lines it writes. The others call the object factory directly to
 * check how it sorts object ids and which framework objects it wraps.
 */
using System.IO;
using Autodesk.Aec.Ifc.FrameWork;
using Autodesk.Aec.Ifc.Interop;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Xunit;

namespace Tests
{
    public class Part012Tests
    {
        [Fact]
        public void IfcExportAsksTheFactoryForTheDrawingsAlignmentsAndLeavesOutTheLabels()
        {
            var file = Path.GetTempFileName();
            var output = HostSession.Run(HostSession.Data("ifc.xml"), "IFCEXPORT", file);

            Assert.Contains("Object type: Alignment (AeccDbAlignment, icon 16x16)", output);
            Assert.Contains("Exported 2 object(s), 1 filtered, 1 not supported", output);
            // The second alignment has no description, so its second argument is written as $, the
            // STEP marker for an unset value.
            Assert.Equal(new[] { "#1=IFCALIGNMENT('Main Street','Centerline');", "#2=IFCALIGNMENT('Side Street',$);" }, File.ReadAllLines(file));
        }

        [Fact]
        public void SortPutsTheOtherObjectsFirstThenTheAlignmentsEachInTheirOrder()
        {
            var db = new Database();
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                var a1 = space.AppendEntity(new Alignment());
                var line = space.AppendEntity(new Line());
                var a2 = space.AppendEntity(new Alignment());
                var label = space.AppendEntity(new AlignmentStationLabeling());
                // The ids go in mixed as alignment, line, alignment, label.
                var ids = new ObjectIdCollection(new[] { a1, line, a2, label });

                // Sort reorders the collection in place through ref, so ids is checked afterwards.
                // The label counts as an "other" object, not as an alignment.
                OpC3DObjectFactory.GetInstance().Sort(ref ids, db.TransactionManager);

                Assert.Equal(new[] { line, label, a1, a2 }, ids);
            }
        }

        [Fact]
        public void AFrameworkAlignmentGivesAnAlignmentObjectAndAnythingElseNone()
        {
            var factory = OpC3DObjectFactory.GetInstance();
            var fw = new FwAlignment { Name = "Imported" };

            var op = factory.CreateObject(fw);

            Assert.IsType<OpAlignment>(op);
            // The wrapper hands back the same framework object it was created from.
            Assert.Same(fw, op.Export(null));
            Assert.Null(factory.CreateObject((FwObjectBase)null));
        }
    }
}
