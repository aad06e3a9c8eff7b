/*
 * Checks that the extension's Initialize runs without throwing and leaves an assembly with the
 * expected name loaded in the app domain.
 */
using System;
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
            Assert.Null(Record.Exception(() => new ExtensionApplication().Initialize()));
            Assert.Contains(AppDomain.CurrentDomain.GetAssemblies(), a => a.GetName().Name == "BelretecCollaboration");
        }
    }
}
