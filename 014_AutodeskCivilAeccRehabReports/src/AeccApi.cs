/*
 * Static accessors for the active drawing and what hangs off it: its database, transaction
 * manager, editor and civil document. Each property asks the document manager afresh on every
 * access, so results follow whichever drawing is current at the time of the call.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using System.ComponentModel;


namespace Autodesk.Civil.AeccRehabReports
{
    public sealed class AeccApi
    {
        /// <summary>
        /// Current civil document
        /// </summary>
        internal static CivilDocument CurCivilDoc
        {
            get
            {
                // Goes through CurDatabase, so the civil document always matches the drawing that
                // is current when this getter runs.
                Database db = CurDatabase;
                return CivilDocument.GetCivilDocument(db);
            }
        }

        /// <summary>
        /// Current drawing document
        /// </summary>
        public static Document CurDoc
        {
            get
            {
                return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument;
            }
        }

        /// <summary>
        /// Current drawing database
        /// </summary>
        public static Database CurDatabase
        {
            get
            {
                // Returns null when no document is open, and the getters below pass that null on.
                if (CurDoc != null)
                {
                    return CurDoc.Database;
                }
                return null;
            }
        }

        public static TransactionManager CurTransactionManager
        {
            get
            {
                // Null means no drawing is open, so callers must check for null before starting a
                // transaction.
                if (CurDatabase != null)
                {
                    return CurDatabase.TransactionManager;
                }
                return null;
            }
        }


        public static Editor CurEditor
        {
            get
            {
                if (CurDoc != null)
                {
                    return CurDoc.Editor;
                }
                return null;
            }
        }
    }
}
