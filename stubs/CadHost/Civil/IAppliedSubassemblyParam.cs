// Stand-in of the civil interface of an applied subassembly's parameter.

namespace Autodesk.Civil.DatabaseServices
{
    public partial interface IAppliedSubassemblyParam
    {
        string KeyName { get; }
        object ValueAsObject { get; }
    }
}
