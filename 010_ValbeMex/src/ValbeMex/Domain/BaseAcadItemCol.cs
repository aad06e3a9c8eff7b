/*
 * Abstract collection level for AutoCAD items whose item loading only defers to the base.
 */
namespace ValbeMex.Domain {
    using Autodesk.AutoCAD.DatabaseServices;

    public abstract class BaseAcadItemCol : BaseItemCol {
        // Methods
        protected override void getItems() {
            base.getItems();
        }
    }
}
