using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace AeccPartPublishingWizard
{
    /// <summary>
    /// Runs host commands from a result buffer
    /// </summary>
    public class CommandHelper
    {
        /// <summary>
        /// Runs the command that the buffer's first value names; the values after it answer its prompts in turn
        /// </summary>
        public void CommandFromResBuf(ResultBuffer resBuf)
        {
            var ed = Application.DocumentManager.MdiActiveDocument.Editor;
            ed.Command(resBuf.AsArray().Select(value => value.Value).ToArray());
        }
    }
}
