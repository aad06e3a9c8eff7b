/*
 * Connects the plug-in to AutoCAD's load and unload cycle. The assembly attribute names
 * Initalization as the extension application. Its Initialize loads localized strings and hooks
 * three document-collection events to TraverseDocsMgr handlers, and Terminate unhooks them.
 */
#region Namespaces
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD;

using Autodesk.AutoCAD.PlottingServices;

using cogo = Autodesk.Civil.DatabaseServices;
using System.Diagnostics.Eventing;



[assembly: ExtensionApplication(typeof(IxmeLin.Initalization))]
#endregion

namespace IxmeLin
{
    public class Initalization : IExtensionApplication
    {
        /// <summary>
        /// Runs once when the assembly is loaded; the strings are set before any handler is
        /// attached, so they are in place when the first document event arrives.
        /// </summary>
        public void Initialize()
        {
            Utilities.SetLocalizedStrings();
            Application.DocumentManager.DocumentActivated += new DocumentCollectionEventHandler(TraverseDocsMgr.DocumentManager_DocumentActivated);
            Application.DocumentManager.DocumentToBeDeactivated += new DocumentCollectionEventHandler(TraverseDocsMgr.DocumentManager_DocumentToBeDeactivated);
            Application.DocumentManager.DocumentToBeDestroyed += new DocumentCollectionEventHandler(TraverseDocsMgr.DocumentManager_DocumentToBeDestroyed);
        }

        private void Application_SystemVariableChanged(object sender, SystemVariableChangedEventArgs e)
        {
        }

        /// <summary>
        /// Each -= passes a new delegate, which still detaches the one added in Initialize because
        /// delegates to the same static method compare equal.
        /// </summary>
        public void Terminate()
        {
            Application.DocumentManager.DocumentActivated -= new DocumentCollectionEventHandler(TraverseDocsMgr.DocumentManager_DocumentActivated);
            Application.DocumentManager.DocumentToBeDeactivated -= new DocumentCollectionEventHandler(TraverseDocsMgr.DocumentManager_DocumentToBeDeactivated);
            Application.DocumentManager.DocumentToBeDestroyed -= new DocumentCollectionEventHandler(TraverseDocsMgr.DocumentManager_DocumentToBeDestroyed);
        }
    }
}
