/*
 * Abstract collection level for Civil items whose item loading only defers to the base.
 */
namespace ValbeMex.Domain {
    using Autodesk.AutoCAD.DatabaseServices;

    public abstract class BaseCivilItemCol : BaseAcadItemCol {
        // Methods
        protected override void getItems() {
            base.getItems();
        }
    }
}
