/*
 * Keeps one balance view model per drawing document in a static map, so each drawing keeps its own
 * balance state when the window reopens or the user switches drawings. Document events drive it:
 * on activation the open balance window is rebound to the new document's view model, and when a
 * document is destroyed its preview is cleared and its entry removed.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.UiCogo.View;
using System.Collections.Generic;

namespace Autodesk.Civil.UiCogo.ViewModel
{
    public static class BalanceViewModelMgr
    {
        /// <summary>
        /// Entries stay until RemoveBalanceViewModel drops them.
        /// </summary>
        private static Dictionary<Document, BalanceViewModel> MapDocToBalanceVm = new Dictionary<Document, BalanceViewModel>();
        /// <summary>
        /// Reuses the stored view model and points it at the given window, or creates, stores and
        /// returns a new one.
        /// </summary>
        public static BalanceViewModel GetBalanceViewModel(this Document doc, BalanceWindow window)
        {
            if (MapDocToBalanceVm.ContainsKey(doc))
            {
                var balanceVm = MapDocToBalanceVm[doc];
                balanceVm.SetBalanceWindow(window);
                return balanceVm;
            }

            BalanceViewModel viewModel = new BalanceViewModel(window);
            doc.AddBalanceViewModel(viewModel);
            return viewModel;
        }

        public static void AddBalanceViewModel(this Document doc, BalanceViewModel balanceVm)
        {
            // Replaces any view model already stored for this document.
            MapDocToBalanceVm[doc] = balanceVm;
        }

        public static void RemoveBalanceViewModel(this Document doc)
        {
            if (MapDocToBalanceVm.ContainsKey(doc))
            {
                MapDocToBalanceVm.Remove(doc);
            }
        }

        public static void DocumentManager_DocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e)
        {
            if (e.Document != null && (MapDocToBalanceVm.ContainsKey(e.Document)))
            {
                var balanceVm = MapDocToBalanceVm[e.Document];
                // The preview is cleared before the entry is removed.
                balanceVm.adjustPreview.ClearPreview();
            }
            e.Document.RemoveBalanceViewModel();
        }

        public static void DocumentManager_DocumentActivated(object sender, DocumentCollectionEventArgs e)
        {
            SetActivatedDocument(e.Document);
        }

        public static void DocumentManager_DocumentToBeDeactivated(object sender, DocumentCollectionEventArgs e)
        {
        }
        public static void SetActivatedDocument(Document curDoc)
        {
            // With no balance window open, only the stale preview of the activated document is
            // cleared.
            if (TraverseAdjustmentCommands.TraverseAdjustmentWindow == null)
            {
                if (curDoc != null && MapDocToBalanceVm.ContainsKey(curDoc))
                    MapDocToBalanceVm[curDoc].adjustPreview.ClearPreview();
                return;
            }
            else if (curDoc == null)
            {
                //Close balance dialog if it is opened and no active document
                TraverseAdjustmentCommands.TraverseAdjustmentWindow.Close();
                return;
            }

            // Binds the open window to the activated document's view model, creating one if
            // needed, and redraws its grid.
            var cogoViewCtrl = GetBalanceViewModel(curDoc, TraverseAdjustmentCommands.TraverseAdjustmentWindow);
            TraverseAdjustmentCommands.TraverseAdjustmentWindow.SetDataContext(cogoViewCtrl);
            TraverseAdjustmentCommands.TraverseAdjustmentWindow.RefreshDataGridAfterInputChanged();
        }
    }
}
