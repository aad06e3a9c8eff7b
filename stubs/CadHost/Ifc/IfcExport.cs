// Stand-in of the CAD host's IFC export (command IFCEXPORT): it asks each loaded object factory of the IFC
// framework for the objects of model space, as the host's export does, and writes what the created
// objects give, one line each in the plain form  #n=IFCALIGNMENT('name','description');
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Aec.Ifc.FrameWork;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace CadHost
{
    internal static class IfcExport
    {
        /// <summary>The factories of the loaded plug-ins: each subclass's instance from its static GetInstance.</summary>
        private static List<OpObjectFactoryBase> Factories() =>
            AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .Where(t => { try { return typeof(OpObjectFactoryBase).IsAssignableFrom(t) && !t.IsAbstract; } catch (TypeLoadException) { return false; } })
                .Select(t => t.GetMethod("GetInstance", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null)?.Invoke(null, null) as OpObjectFactoryBase)
                .Where(f => f != null).ToList();

        internal static void Run(Document doc)
        {
            var file = Host.ReadLine("IFC file name: ");
            if (file == null || file.Trim().Length == 0) return;
            var factories = Factories();
            foreach (var type in factories.SelectMany(f => f.ObjectTypes))
                Host.Output.Write("\nObject type: " + type.DisplayName + " (" + type.Class.Name + ", icon " + type.Icon.Width + "x" + type.Icon.Height + ")");

            var db = doc.Database;
            var site = new OpSpatialContainerBase();
            var lines = new List<string>();
            int filtered = 0, left = 0;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ids = new ObjectIdCollection();
                foreach (ObjectId id in (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead))
                {
                    if (factories.Any(f => f.FilteredObjectTypes.Contains(id.ObjectClass.Name))) filtered++;
                    else ids.Add(id);
                }
                foreach (var factory in factories)
                {
                    var sorted = new ObjectIdCollection(ids.ToArray());
                    factory.Sort(ref sorted, db.TransactionManager);
                    foreach (ObjectId id in sorted)
                    {
                        var op = factory.CreateObject(id, Matrix3d.Identity, db.TransactionManager, site);
                        if (op == null) { left++; continue; }
                        var fw = op.Export(db.TransactionManager);
                        lines.Add("#" + (lines.Count + 1) + "=IFC" + fw.GetType().Name.Substring(2).ToUpperInvariant() + "(" +
                            string.Join(",", fw.GetType().GetProperties().Select(p => Value(p.GetValue(fw)))) + ");");
                        Host.Output.Write("\n" + id.ObjectClass.Name + " " + id.Handle + ": " + lines.Last());
                    }
                }
                tr.Commit();
            }
            // Only the data lines are written, with none of the ISO-10303-21 header and DATA
            // section that an IFC file carries.
            File.WriteAllLines(Path.GetFullPath(file.Trim()), lines);
            Host.Output.Write("\nExported " + lines.Count + " object(s), " + filtered + " filtered, " + left + " not supported, to " + file.Trim());
        }

        private static string Value(object v) =>
            v == null ? "$" : v is string s ? "'" + s.Replace("'", "''") + "'" : Convert.ToString(v, CultureInfo.InvariantCulture);
    }
}
