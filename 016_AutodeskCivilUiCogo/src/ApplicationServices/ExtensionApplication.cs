/*
 * When AutoCAD calls Initialize, three static BalanceViewModelMgr handlers are attached to
 * document manager events, so that class hears when a drawing is activated, about to be
 * deactivated or about to be destroyed.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.UiCogo.ViewModel;

namespace Autodesk.Civil.UiCogo.ApplicationServices
{
	public class ExtensionApplication : IExtensionApplication
	{
		#region Constructors/Destructors
		/// <summary>
		/// Class constructor
		/// </summary>
		public ExtensionApplication()
		{
		}

        public void Initialize()
		{
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentActivated += BalanceViewModelMgr.DocumentManager_DocumentActivated;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentToBeDestroyed += BalanceViewModelMgr.DocumentManager_DocumentToBeDestroyed;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentToBeDeactivated += BalanceViewModelMgr.DocumentManager_DocumentToBeDeactivated;
        }

		/// <summary>
		/// Nothing is detached here, so the three handlers stay attached after it runs.
		/// </summary>
		public void Terminate()
		{
		}
		#endregion
	}
}
