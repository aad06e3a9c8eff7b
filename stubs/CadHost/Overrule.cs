// Stand-in of the CAD host's overrules: objects that change how the host treats objects of a class.
// The stand-in keeps the registrations and the global switch.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Runtime
{
    public partial class Overrule : RXObject
    {
        internal static readonly List<(RXClass cls, Overrule overrule)> Registered = new List<(RXClass, Overrule)>();

        /// <summary>Whether the registered overrules act (one switch for the whole session).</summary>
        public static bool Overruling { get; set; }

        public static void AddOverrule(RXClass targetClass, Overrule overrule, bool addAtHead)
        {
            if (addAtHead) Registered.Insert(0, (targetClass, overrule));
            else Registered.Add((targetClass, overrule));
        }
    }
}
