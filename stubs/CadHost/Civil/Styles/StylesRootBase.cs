// Stand-in of the civil styles: what the roots of style collections share: each collection or nested root,
// made when first asked for, over the styles of the drawing.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public abstract partial class StylesRootBase
    {
        private readonly Dictionary<string, object> members = new Dictionary<string, object>();

        /// <summary>The drawing whose styles the root holds.</summary>
        internal virtual Database Db { get; set; }

        /// <summary>The member of that name, made when first asked for.</summary>
        internal T Get<T>([CallerMemberName] string name = null)
        {
            if (!members.TryGetValue(name, out var member))
            {
                member = typeof(StyleCollectionBase).IsAssignableFrom(typeof(T))
                    ? Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { Db }, null)
                    : Activator.CreateInstance(typeof(T), true);
                if (member is StylesRootBase root) root.Db = Db;
                members[name] = member;
            }
            return (T)member;
        }
    }
}
