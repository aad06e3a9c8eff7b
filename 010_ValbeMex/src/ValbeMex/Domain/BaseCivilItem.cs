namespace ValbeMex.Domain {
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.Civil.DatabaseServices;

    /// <summary>
    /// Adds the name and reference flag of a Civil 3D entity to the copied drawing properties.
    /// </summary>
    public class BaseCivilItem : BaseAcadItem {
        // ReSharper disable once InconsistentNaming
        public bool pIsReference { get; set; }

        // ReSharper disable once InconsistentNaming
        public Site pSite { get; set; }

        // ReSharper disable once InconsistentNaming
        public string pName { get; set; }

        // ReSharper disable once InconsistentNaming
        public string pDescription { get; set; }

        public BaseCivilItem() {
        }

        public BaseCivilItem(Entity cvEnt)
            : base(cvEnt) {
            this.pName = cvEnt.Name;

            // The reference flag is copied once here, so it only reflects the entity's state at
            // construction time.
            if (cvEnt.IsReferenceObject) {
                this.pIsReference = true;
            } else {
                this.pIsReference = false;
            }
        }
    }
}
