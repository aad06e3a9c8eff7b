// Stand-in of the architectural base entity that the civil objects derive from.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public abstract partial class Entity : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        /// <summary>The curve that the object follows in plan; kinds without one have none.</summary>
        public virtual Curve BaseCurve => throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.NotApplicable, "No base curve.");
    }
}
