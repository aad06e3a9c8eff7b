using Autodesk.Civil;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;

namespace AeccSetFeatureElevCorridor.Domain
{
    /// <summary>
    /// Summary description for BaseCivilItem.
    /// </summary>
    public class BaseCivilItem : BaseAcadItem
    {
        /// <summary>
        /// A value indicating whether this instance is reference.
        /// </summary>
        public bool pIsReference { get; set; }

        /// <summary>
        /// The current CivilDocument.
        /// </summary>
        public CivilDocument pCvDoc { get; set; }

        /// <summary>
        /// The current civil site.
        /// </summary>
        public Autodesk.Civil.DatabaseServices.Site pSite { get; set; }

        /// <summary>
        /// The drawing base point.
        /// </summary>
        public Point3d pBasePoint { set; get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseCivilItem"/> class.
        /// </summary>
        public BaseCivilItem(){}

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseCivilItem"/> class.
        /// </summary>
        /// <param name="db">The db.</param>
        public BaseCivilItem(Database db)
            : base(db)
        {
            if (pCvDoc == null)
            {
                // The civil document comes from the given database, not from the active drawing.
                pCvDoc = CivilDocument.GetCivilDocument(db);
            }
        }

        /// <summary>
        /// Sets the civil document.
        /// </summary>
        /// <param name="db">The db.</param>
        protected void SetCvDoc(Database db)
        {
            // pDb is always replaced, but an already-set pCvDoc is kept even when db belongs to
            // another drawing.
            this.pDb = db;
            if (pCvDoc == null)
            {
                pCvDoc = CivilDocument.GetCivilDocument(db);
            }
        }

        /// <summary>
        /// Sets the civil document and database.
        /// </summary>
        protected void SetActiveCvDoc()
        {
            // The database is set first, so pDoc and pDb refer to the active document before the
            // civil document is looked up.
            this.SetActiveDatabase();
            if (pCvDoc == null)
            {
                // The civil document is taken from the active document only when none is set yet.
                pCvDoc = CivilApplication.ActiveDocument;
            }
        }
    }
}
