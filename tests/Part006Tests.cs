/*
 * Exercises AeccDCAPIWrapper's static calls against the connector workspace on one file that
 * exists and one that does not. It also checks that a stopped connector reports itself
 * unavailable, and that the private error-code mapping, reached by reflection, converts each
 * ReturnCode. The class shares the ConnectorWorkspace collection with other tests that use the
 * same workspace.
 */
using System.IO;
using System.Reflection;
using AeccCollaborationUtils;
using Xunit;
using Code = AeccDCAPIWrapper.DesktopConnectorErrorCode;

namespace Tests
{
    [Collection(ConnectorWorkspace.Collection)]
    public class Part006Tests
    {
        [Fact]
        public void ConnectorCallsOnAnExistingAndAMissingItem()
        {
            // A fresh workspace, so site.dwg exists and gone.dwg does not.
            var root = ConnectorWorkspace.Create();
            var plans = Path.Combine(root, "Acme", "Bridge", "Plans");
            var site = Path.Combine(plans, "site.dwg");
            var missing = Path.Combine(plans, "gone.dwg");
            // The wrapper is disposed at the end of the block, after every call has used it.
            using (var dc = new AeccDCAPIWrapper())
            {
                Assert.True(AeccDCAPIWrapper.IsDesktopConnectorAvailable());
                Assert.True(AeccDCAPIWrapper.ServiceAvailable(dc));
                Assert.Equal((true, false), (AeccDCAPIWrapper.FileExist(dc, site), AeccDCAPIWrapper.FileExist(dc, missing)));
                Assert.Equal((Code.Successful, Code.OccursError), (AeccDCAPIWrapper.Download(dc, site), AeccDCAPIWrapper.Download(dc, missing)));
                Assert.Equal(Code.Successful, AeccDCAPIWrapper.SyncFolder(dc, plans));
                // site.dwg counts as synced and not uploading; notes.txt in the same folder
                // answers the other way round.
                Assert.Equal((true, false), (AeccDCAPIWrapper.IfSyncedItem(dc, site), AeccDCAPIWrapper.IfFileIsUploading(dc, site)));
                Assert.Equal((false, true), (AeccDCAPIWrapper.IfSyncedItem(dc, Path.Combine(plans, "notes.txt")), AeccDCAPIWrapper.IfFileIsUploading(dc, Path.Combine(plans, "notes.txt"))));
                Assert.True(AeccDCAPIWrapper.CreateFolder(dc, Path.Combine(plans, "Issued")));
                Assert.True(AeccDCAPIWrapper.FolderExist(dc, Path.Combine(plans, "Issued")));
                // A folder outside the workspace root cannot be created.
                Assert.False(AeccDCAPIWrapper.CreateFolder(dc, Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())));
                Assert.Equal((Code.Successful, Code.OccursError), (AeccDCAPIWrapper.Delete(dc, site), AeccDCAPIWrapper.Delete(dc, missing)));
                // A successful Delete removes the file from disk as well.
                Assert.False(File.Exists(site));
            }
        }

        [Fact]
        public void AStoppedConnectorIsUnavailable()
        {
            // After Stop, both the availability check and a new wrapper's ServiceAvailable report
            // false, with OccursError as the reason.
            ConnectorWorkspace.Stop();
            Assert.False(AeccDCAPIWrapper.IsDesktopConnectorAvailable());
            Assert.Equal(Code.OccursError, AeccDCAPIWrapper.GetAvailabilityError());
            using (var dc = new AeccDCAPIWrapper()) Assert.False(AeccDCAPIWrapper.ServiceAvailable(dc));
        }

        [Fact]
        public void ReturnCodesMapToTheConnectorErrorCodes()
        {
            // ConvertErrorCode is private and static, so it is looked up and invoked by reflection
            // with a null target.
            var convert = typeof(AeccDCAPIWrapper).GetMethod("ConvertErrorCode", BindingFlags.NonPublic | BindingFlags.Static);
            Code Map(ReturnCode c) => (Code)convert.Invoke(null, new object[] { c });
            // Undefined maps to Successful just as Success does.
            Assert.Equal(Code.Successful, Map(ReturnCode.Undefined));
            Assert.Equal(Code.Successful, Map(ReturnCode.Success));
            Assert.Equal(Code.DesktopConnectorNeedLogin, Map(ReturnCode.DesktopConnectorNeedLogin));
            Assert.Equal(Code.DesktopConnectorMinClientVersionUnreached, Map(ReturnCode.DesktopConnectorMinClientVersionUnreached));
            // This code is compared by its numeric value.
            Assert.Equal(260, (int)Map(ReturnCode.DesktopConnectorSharepointFileOverLengthLimit));
            Assert.Equal(Code.OccursError, Map(ReturnCode.DESKTOPCONNECTOR_NOT_RUNNING));
        }
    }
}
