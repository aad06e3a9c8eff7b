using System.Windows.Forms;

namespace Autodesk.Civil.AeccRehabReports.View
{
    /// <summary>
    /// The rehab CSV dialog, in its plainest form: only ExtensionApplication.REHABMANAGERCSVTest_Command
    /// opens it, and no command runs that method.
    /// </summary>
    public class AeccRehabCSVDlg : Form
    {
        public AeccRehabCSVDlg()
        {
            Text = "Rehab CSV";
        }
    }
}
