using System.Windows.Forms;

namespace ValbeMex.UI
{
    /// <summary>
    /// The settings dialog of the multi feature grade command. SetFeatureGradeMgr creates it and
    /// nothing shows it; the project's files hold no more of it.
    /// </summary>
    public class DlgSettings : Form
    {
    }
}
