// Stand-in of a civil subassembly's parameter of type int: its key and value.

namespace Autodesk.Civil.DatabaseServices
{
    public partial class ParamLong
    {
        internal ParamLong(string key, int value) { Key = key; Value = value; }
        public string Key { get; }
        public int Value { get; }
    }
}
