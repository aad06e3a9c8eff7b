using System;
using System.IO;
using System.Linq;
using Autodesk.Civil.SyroLin;
using Xunit;

namespace Tests
{
    public class Part013Tests
    {
        [Fact]
        public void InitializeLoadsTheCollaborationPartByItsAssemblyName()
        {
            // The collaboration part is not built yet: the load is tried by name and fails for want of the file.
            var e = Record.Exception(() => new ExtensionApplication().Initialize());
            Assert.IsType<FileNotFoundException>(e);
            Assert.Contains("BelretecCollaboration", e.Message);
        }
    }
}
