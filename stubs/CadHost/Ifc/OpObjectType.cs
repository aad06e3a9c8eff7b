// Stand-in of the CAD host's IFC export framework: an object type that a factory registers.
using System;
using System.Drawing;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Aec.Ifc.FrameWork
{
    public partial class OpObjectType
    {
        private readonly Func<RXClass, Icon> icon;
        private readonly Func<RXClass, string> displayName;
        public OpObjectType(RXClass rxClass, Func<RXClass, Icon> iconHandler, Func<RXClass, string> displayNameHandler)
        {
            Class = rxClass; icon = iconHandler; displayName = displayNameHandler;
        }
        public RXClass Class { get; }
        public Icon Icon => icon(Class);
        public string DisplayName => displayName(Class);
    }
}
