// Stand-in of a civil subassembly's parameter of type double: its key and value.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class ParamDouble
    {
        internal ParamDouble(string key, double value) { Key = key; Value = value; }
        public string Key { get; }
        public double Value { get; }
    }
}
