using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace AeccSetFeatureElevCorridor.Domain
{
    /// <summary>
    /// Summary description for BaseAcadItem.
    /// </summary>
    public class BaseAcadItem:BaseItem
    {
        /// <summary>
        /// The current AutoCAD document.
        /// </summary>
        public string pDwgFile { get; set; }

        public string pLayer { get; set; }

        /// <summary>
        /// The traget AutoCAD file
        /// </summary>
        public string pDestDbFile { get; set; }

        /// <summary>
        /// The current AutoCAD database.
        /// </summary>
        public Database pDb { get; set; }

        /// <summary>
        /// The current AutoCAD Document.
        /// </summary>
        public Document pDoc { get; set; }

        /// <summary>
        /// The object id of the AutoCAD object.
        /// </summary>
        public ObjectId pObjectId { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseAcadItem"/> class.
        /// </summary>
        public BaseAcadItem()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseAcadItem"/> class.
        /// </summary>
        /// <param name="db">The db.</param>
        public BaseAcadItem(Database db)
            : this()
        {
            // Only the database is stored; pDoc and pDwgFile stay unset until SetActiveDoc is
            // called.
            pDb = db;
        }

        /// <summary>
        /// Sets the database.
        /// </summary>
        /// <param name="db">The db.</param>
        protected void SetDatabae(Database db)
        {
        }

        /// <summary>
        /// Sets the active doc.
        /// </summary>
        protected void SetActiveDoc()
        {
            // A document that is already set is kept; only a null pDoc falls back to the active
            // document.
            if (pDoc == null)
            {
                pDoc = Application.DocumentManager.MdiActiveDocument;
            }
            // pDwgFile is refreshed from the document name on every call.
            pDwgFile = pDoc.Name;
        }

        /// <summary>
        /// Sets the active database.
        /// </summary>
        protected void SetActiveDatabase()
        {
            // pDb is always overwritten from the document, replacing any database given to the
            // constructor.
            if (pDoc == null)
            {
                SetActiveDoc();
            }
            pDb = pDoc.Database;
        }
    }
}
