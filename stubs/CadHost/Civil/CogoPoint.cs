// Stand-in of the civil CogoPoint object.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class CogoPoint : Entity
    {
        public bool IsSurveyPoint { get; internal set; }
    }
}
