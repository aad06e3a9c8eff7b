// Stand-in of a civil applied subassembly's parameter at one station, seen as a value of type T. Setting
// the value overrides what the subassembly took there; clearing the override gives that back.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class AppliedSubassemblyParam<T> : IAppliedSubassemblyParam
    {
        private readonly AppliedSubassemblyParamData data;
        internal AppliedSubassemblyParam(AppliedSubassemblyParamData data) { this.data = data; }

        public string KeyName => data.Key;
        public object ValueAsObject => Value;
        public bool IsOverriden => data.Override != null;

        public T Value
        {
            get => (T)(data.Override ?? data.Value);
            set => data.Override = value;
        }

        public void ClearOverride() => data.Override = null;
    }
}
