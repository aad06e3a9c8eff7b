/*
 * Tracks which AutoCAD documents have a traverse palette, and shows, hides or forgets that palette
 * as documents are activated, deactivated or closed. A single shared TraverseDocsMgr holds a map
 * from each document to a TraverseInfo, which bundles the palette set, its grid page and whether
 * the palette should be shown. The static event handlers go through Instance() to look up a
 * document's entry. They raise ForceChangePaletteStatus only around each Visible assignment.
 * Entries are added with Add and dropped in DocumentToBeDestroyed, so the map lives as long as the
 * documents do.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxmeLin
{
    /// <summary>
    /// Per-document record: the palette and page are fixed at construction, while Show can be
    /// changed later and is what DocumentActivated restores.
    /// </summary>
    public class TraverseInfo
    {
        public TraverseInfo(PaletteSet ps, DataGridPage dgPage, bool show = true)
        {
            m_ps = ps;
            m_dgPage = dgPage;
            m_show = show;
        }

        private PaletteSet m_ps;
        public PaletteSet PaletteSet { get { return m_ps; } }
        private DataGridPage m_dgPage;
        public DataGridPage DataGridPage { get { return m_dgPage; } }
        private bool m_show;
        public bool Show { get { return m_show; } set { m_show = value; } }
    }
    public class TraverseDocsMgr
    {
        /// <summary>
        /// Keyed by Document, so at most one palette, page and show flag exist per open document.
        /// </summary>
        private Dictionary<Document, TraverseInfo> _dictDoc2PS = new Dictionary<Document, TraverseInfo>();

        #region Singleton 
        private static TraverseDocsMgr g_mgr = null;
        
        static TraverseDocsMgr() { }
        /// <summary>
        /// Creates the manager on the first call and returns that same object on every later call,
        /// so all handlers share one map.
        /// </summary>
        public static TraverseDocsMgr Instance()
        {
            if (g_mgr == null) { g_mgr = new TraverseDocsMgr(); }
            return g_mgr;
        }
        #endregion

        #region Document Events
        /// <summary>
        /// Set to true only for the length of a Visible assignment in these handlers and reset
        /// right after, so it reads true only while one of them is changing palette visibility.
        /// </summary>
        public static bool ForceChangePaletteStatus { get; set; }

        public static void DocumentManager_DocumentActivated(object sender, DocumentCollectionEventArgs e)
        {
            if (e.Document != null && Instance().Contains(e.Document))
            {
                // Visibility is restored from the stored Show flag rather than forced on, so a
                // palette the user left hidden stays hidden when its document comes back.
                TraverseInfo ti = Instance().GetTraverseInfo(e.Document);
                ForceChangePaletteStatus = true;
                ti.PaletteSet.Visible = ti.Show;
                ForceChangePaletteStatus = false;
                // Refreshes the grid after the palette is shown, so it reflects the document that
                // just became active.
                ti.DataGridPage.RefreshTraverse();
            }
        }

        public static void DocumentManager_DocumentToBeDeactivated(object sender, DocumentCollectionEventArgs e)
        {
            if (Instance().Contains(e.Document))
            {
                PaletteSet ps = Instance().GetPaletteSet(e.Document);
                ForceChangePaletteStatus = true;
                // Show is left untouched, so hiding here does not lose the setting that
                // DocumentActivated reapplies.
                ps.Visible = false;
                ForceChangePaletteStatus = false;

                DataGridPage page = Instance().GetDataGridPage(e.Document);
                // Clears the transient graphics drawn for this document before another document
                // becomes active.
                page.m_TraverseSideMgr.TransientDrawer.Clear();
            }
        }

        public static void DocumentManager_DocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e)
        {
            Document doc = e.Document;
            TraverseDocsMgr dm = TraverseDocsMgr.Instance();
            if (dm.Contains(doc))
            {
                // The info is read before Remove, because once the entry is gone GetTraverseInfo
                // would return null and the palette could not be hidden.
                TraverseInfo ti = TraverseDocsMgr.Instance().GetTraverseInfo(e.Document);
                dm.Remove(doc);
                ForceChangePaletteStatus = true;
                ti.PaletteSet.Visible = false;
                ForceChangePaletteStatus = false;
            }
        }
        #endregion

        /// <summary>
        /// Returns whether the specified document is in our collection 
        /// of documents associated with a PaletteSet.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public bool Contains(Document doc)
        {
            return _dictDoc2PS.Keys.Contains(doc);
        }

        /// <summary>
        /// Returns null both for a null document and for one with no entry, so callers must check
        /// the result.
        /// </summary>
        public TraverseInfo GetTraverseInfo(Document doc)
        {
            if (doc == null)
                return null;

            TraverseInfo ti = null;
            if (_dictDoc2PS.Keys.Contains(doc))
            {
                ti = _dictDoc2PS[doc];
            }
            return ti;
        }
        /// <summary>
        /// Returns the PaletteSet associated with the specified document.
        /// Returns null if the document is not in our collection of documents.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public PaletteSet GetPaletteSet(Document doc)
        {
            if (doc == null)
                return null;

            PaletteSet ps = null;
            if (_dictDoc2PS.Keys.Contains(doc))
            {
                ps = _dictDoc2PS[doc].PaletteSet;
            }
            return ps;
        }

        public DataGridPage GetDataGridPage(Document doc)
        {
            if (doc == null)
                return null;

            DataGridPage page = null;
            if (_dictDoc2PS.Keys.Contains(doc))
            {
                page = _dictDoc2PS[doc].DataGridPage;
            }
            return page;
        }

        /// <summary>
        /// Adds the specified document and PaletteSet to our collection.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="ps"></param>
        public bool Add(Document doc, PaletteSet ps, DataGridPage page, bool show = true)
        {
            // A document that is already registered keeps its existing entry, and false is
            // returned. The new palette and page are not stored.
            if (!_dictDoc2PS.Keys.Contains(doc))
            {
                _dictDoc2PS.Add(doc, new TraverseInfo(ps, page, show));
                return true;
            }
            return false;
        }
        /// <summary>
        /// Removes the specified document and its PaletteSet from our collection.
        /// </summary>
        /// <param name="doc"></param>
        public bool Remove(Document doc)
        {
            // Returns false when the document was never added, so removing it twice is harmless.
            if (_dictDoc2PS.Keys.Contains(doc))
            {
                _dictDoc2PS.Remove(doc);
                return true;
            }
            return false;
        }
    }
}
