/*
 * Keeps one record per drawing database for the rehab report feature and drives palette visibility
 * from document events. A lazily created single instance maps each Database to a RehabDocInfo; Add
 * or AddOrUpdate fill the map and Remove empties it. The static handlers look the document's
 * database up in that map. Deactivation hides the palette, activation shows it again if its Show
 * flag is set and reloads the UI, and destruction drops the entry and hides the palette.
 * ResponsePaletteStatusChange is set false while these handlers change Visible themselves, and
 * back to true afterwards.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Autodesk.Civil.AeccRehabReports.View;
using Autodesk.Civil.AeccRehabReports.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.AeccRehabReports
{
    /// <summary>
    /// Rehab Doc info
    /// </summary>
    internal class RehabDocsMgr
    {
        /// <summary>
        /// Single shared instance, created on the first Instance call; the constructor is private,
        /// so no other code can make another.
        /// </summary>
        static RehabDocsMgr g_mgr;
        /// <summary>
        /// One entry per Database, holding the palette, UI page, Show flag and report database for
        /// it.
        /// </summary>
        Dictionary<Database, RehabDocInfo> _dictDoc2PS = new Dictionary<Database, RehabDocInfo>();
        RehabDocsMgr() { }
        public static RehabDocsMgr Instance()
        {
            if (g_mgr == null)
            {
                g_mgr = new RehabDocsMgr();
            }
            return g_mgr;
        }

        public bool Contains(Database doc)
        {
            return _dictDoc2PS.Keys.Contains(doc);
        }

        /// <summary>
        /// Returns null both for a null argument and for a database with no entry, so callers
        /// cannot tell these apart.
        /// </summary>
        public RehabDocInfo GetRehabDocInfo(Database doc)
        {
            if (doc == null)
                return null;
            RehabDocInfo ps = null;
            if (_dictDoc2PS.Keys.Contains(doc))
            {
                ps = _dictDoc2PS[doc];
            }
            return ps;
        }

        /// <summary>
        /// Returns true only when a new entry was created; an existing entry is updated in place,
        /// keeps its RehabReportDatabase, and false is returned.
        /// </summary>
        public bool AddOrUpdate(Database db, PaletteSet ps, AeccRehabReportUI page, bool show = true)
        {
            if (!_dictDoc2PS.Keys.Contains(db))
            {
                _dictDoc2PS.Add(db, new RehabDocInfo(db, ps, page, show));
                return true;
            }
            else
            {
                var info = _dictDoc2PS[db];
                info.PaletteSet = ps;
                info.RehabReportUI = page;
                info.Show = show;
                // Only this update branch sets the flag back to true; the new-entry branch leaves
                // it as it was.
                ResponsePaletteStatusChange = true;
            }
            return false;
        }

        /// <summary>
        /// Registers a database with no palette or UI and Show false, so activation shows nothing
        /// for it until AddOrUpdate supplies them; an existing entry is left untouched.
        /// </summary>
        public bool Add(Database db)
        {
            if (!_dictDoc2PS.Keys.Contains(db))
            {
                _dictDoc2PS.Add(db, new RehabDocInfo(db, null, null, false));
                return true;
            }
            return false;
        }

        public bool Remove(Database db)
        {
            if (_dictDoc2PS.Keys.Contains(db))
            {
                _dictDoc2PS.Remove(db);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The entry is removed before the palette is hidden, so by the time Visible changes the
        /// database is no longer in the map.
        /// </summary>
        public static void DocumentManager_DocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e)
        {
            Document doc = e.Document;
            if (doc == null)
                return;
            Database db = doc.Database;
            if (db == null)
                return;
            RehabDocsMgr mgr = Instance();
            if (mgr.Contains(db))
            {
                RehabDocInfo info = Instance().GetRehabDocInfo(db);
                if (info == null)
                    return;
                mgr.Remove(db);

                ResponsePaletteStatusChange = false;
                if (info.PaletteSet != null)
                    info.PaletteSet.Visible = false;
                ResponsePaletteStatusChange = true;
            }
        }

        internal PaletteSet GetPaletteSet(Database db)
        {
            if (db == null)
                return null;
            PaletteSet ps = null;
            if (_dictDoc2PS.Keys.Contains(db))
            {
                ps = _dictDoc2PS[db].PaletteSet;
            }
            return ps;
        }

        internal AeccRehabReportUI GetAeccRehabReportUI(Database db)
        {
            if (db == null)
                return null;

            if (_dictDoc2PS.Keys.Contains(db))
            {
                return _dictDoc2PS[db].RehabReportUI;
            }
            return null;
        }

        /// <summary>
        /// Hides the palette without touching info.Show, so a later DocumentActivated for the same
        /// database shows it again.
        /// </summary>
        public static void DocumentManager_DocumentToBeDeactivated(object sender, DocumentCollectionEventArgs e)
        {
            if (e.Document == null)
                return;
            if (Instance().Contains(e.Document.Database))
            {
                PaletteSet ps = Instance().GetPaletteSet(e.Document.Database);
                if (ps == null)
                    return;
                ResponsePaletteStatusChange = false;
                ps.Visible = false;
                ResponsePaletteStatusChange = true;
            }
        }

        /// <summary>
        /// Static, so one flag is shared by all documents; it is false only during the visibility
        /// changes made by the handlers here, and true after each of them and after AddOrUpdate
        /// updates an entry.
        /// </summary>
        public static bool ResponsePaletteStatusChange
        {
            get; set;
        }

        /// <summary>
        /// The database is handed to RehabManager for every activated document, before and
        /// regardless of whether it has an entry here.
        /// </summary>
        public static void DocumentManager_DocumentActivated(object sender, DocumentCollectionEventArgs e)
        {
            if (e.Document != null)
            {
                RehabManager.Instance.TryToSetCurrentDatabaseOnDocActivated(e.Document.Database);

                if (Instance().Contains(e.Document.Database))
                {
                    var info = Instance().GetRehabDocInfo(e.Document.Database);
                    if (info == null)
                        return;
                    ResponsePaletteStatusChange = false;
                    // The palette is shown only if both palette and UI exist, the palette is
                    // hidden now and Show is true; the UI is reloaded after it becomes visible.
                    if (info.PaletteSet != null && info.RehabReportUI != null)
                    {
                        if (!info.PaletteSet.Visible)
                        {
                            if (info.Show)
                            {
                                info.PaletteSet.Visible = info.Show;
                                info.RehabReportUI.UIReloadAfterChangeRegion();
                            }
                        }
                    }
                    ResponsePaletteStatusChange = true;
                }
            }
        }
    }
    
    /// <summary>
    /// All rehabs information about one autocad document include:
    /// Rehab PaletteSet in this document
    /// Rehab UI information in this document
    /// Rehab report database in this document
    /// </summary>
    public class RehabDocInfo
    {
        PaletteSet _ps;
        AeccRehabReportUI _rehabReportUI;
        bool _show;
        RehabReportDatabase _rehabReportDatabase;
        Database _db;

        /// <summary>
        /// A null database throws; each RehabDocInfo creates its own RehabReportDatabase from the
        /// database, while the palette and UI may be null.
        /// </summary>
        public RehabDocInfo(Database db, PaletteSet ps, AeccRehabReportUI rehabReportUI, bool show = true)
        {
            if (db == null)
                throw new ArgumentNullException();
            _ps = ps;
            _rehabReportUI = rehabReportUI;
            _show = show;
            _db = db;
            _rehabReportDatabase = new RehabReportDatabase(db);
        }

        public PaletteSet PaletteSet { get { return _ps; } set { _ps = value; } }

        public AeccRehabReportUI RehabReportUI { get { return _rehabReportUI; } set { _rehabReportUI = value; } }

        public bool Show { get { return _show; } set { _show = value; } }

        public RehabReportDatabase RehabReportDatabase { get { return _rehabReportDatabase; } }
    }
}
