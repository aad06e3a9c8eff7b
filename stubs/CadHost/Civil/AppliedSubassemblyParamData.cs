// Part of the civil stand-in: what the drawing keeps of an applied subassembly's parameter (its key, the
// value the subassembly took at the station, and the override set there, if any).

namespace Autodesk.Civil.DatabaseServices
{
    internal sealed class AppliedSubassemblyParamData
    {
        internal AppliedSubassemblyParamData(string key, object value, object overrideValue)
        {
            Key = key; Value = value; Override = overrideValue;
        }
        internal string Key { get; }
        internal object Value { get; }
        internal object Override { get; set; }
    }
}
