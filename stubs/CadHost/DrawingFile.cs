// Stand-in of the CAD host's drawing file: a plain XML file of the stand-in's own.
// Each object is an element named by its class, with a Handle attribute and one attribute per public
// read/write property of a plain type (text, numbers, flags, enums, points "x,y,z", ids as handles);
// what an object holds beside that (vertices, rows…) is in child elements that the class reads itself.
// Entities without an Owner attribute go to model space; a layer or block named like an existing one
// (layer 0, *Model_Space) takes that record's place. A drawing saved at an older version says so:
// <Drawing Version="AC1027">.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    internal static class DrawingFile
    {
        private static Dictionary<string, Type> types;

        private static Type FindType(string name)
        {
            if (types == null)
            {
                types = new Dictionary<string, Type>();
                foreach (var t in typeof(DBObject).Assembly.GetTypes().Where(t => typeof(DBObject).IsAssignableFrom(t) && !t.IsAbstract))
                {
                    types[t.FullName] = t;
                    if (!types.ContainsKey(t.Name)) types[t.Name] = t; else types[t.Name] = null; // ambiguous: full name only
                }
            }
            if (!types.TryGetValue(name, out var type) || type == null)
                throw new FormatException("The drawing file names an unknown object type: " + name);
            return type;
        }

        private static string ElementName(Type t) => FindTypeOrNull(t.Name) == t ? t.Name : t.FullName;
        private static Type FindTypeOrNull(string name) { try { return FindType(name); } catch (FormatException) { return null; } }

        /// <summary>The properties that the file keeps: public getter, any setter, not marked XmlIgnore, of a plain type.</summary>
        private static IEnumerable<PropertyInfo> Kept(Type t) =>
            t.GetProperties(BindingFlags.Public | BindingFlags.Instance)
             .Where(p => p.GetIndexParameters().Length == 0 && p.GetSetMethod(true) != null && p.GetCustomAttribute<XmlIgnoreAttribute>() == null && IsPlain(p.PropertyType));

        private static bool IsPlain(Type t) =>
            t == typeof(string) || t.IsPrimitive || t.IsEnum || t == typeof(Point3d) || t == typeof(Point2d) || t == typeof(Vector3d) || t == typeof(ObjectId);

        internal static string Format(object v)
        {
            switch (v)
            {
                case null: return null;
                case Point3d p: return Join(p.X, p.Y, p.Z);
                case Point2d p: return Join(p.X, p.Y);
                case Vector3d p: return Join(p.X, p.Y, p.Z);
                case ObjectId id: return id.IsNull ? null : id.Handle.ToString();
                case double d: return d.ToString("R", CultureInfo.InvariantCulture);
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
                default: return v.ToString();
            }
        }
        private static string Join(params double[] v) => string.Join(",", v.Select(d => d.ToString("R", CultureInfo.InvariantCulture)));

        internal static object Parse(Type t, string s, Func<string, ObjectId> resolve)
        {
            if (t == typeof(string)) return s;
            if (t.IsEnum) return Enum.Parse(t, s, true);
            if (t == typeof(ObjectId)) return resolve(s);
            if (t == typeof(Point3d) || t == typeof(Point2d) || t == typeof(Vector3d))
            {
                var n = s.Split(',').Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                if (t == typeof(Point2d)) return new Point2d(n[0], n[1]);
                var z = n.Length > 2 ? n[2] : 0;
                return t == typeof(Point3d) ? (object)new Point3d(n[0], n[1], z) : new Vector3d(n[0], n[1], z);
            }
            return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }

        public static void Read(Database db, string path)
        {
            var root = XDocument.Load(path).Root;
            db.OriginalFileVersion = root.Attribute("Version") == null ? DwgVersion.AC1032 : (DwgVersion)Enum.Parse(typeof(DwgVersion), (string)root.Attribute("Version"));
            var byHandle = new Dictionary<string, DBObject>(StringComparer.OrdinalIgnoreCase);
            var pairs = new List<(XElement e, DBObject o, bool isNew)>();
            // Pass 1: create each object (or find the existing record of that name) and give it its handle.
            foreach (var e in root.Elements())
            {
                var type = FindType(e.Name.LocalName);
                DBObject obj = null;
                var name = (string)e.Attribute("Name");
                if (typeof(SymbolTableRecord).IsAssignableFrom(type) && name != null)
                {
                    var id = db.TableOf(type)?.GetRecordId(name) ?? ObjectId.Null;
                    obj = id.IsNull ? null : id.Object;
                }
                var isNew = obj == null;
                if (isNew) obj = (DBObject)Activator.CreateInstance(type, true);
                var handle = (string)e.Attribute("Handle");
                pairs.Add((e, obj, isNew));
                if (handle != null) byHandle[handle] = obj;
            }
            Func<string, ObjectId> resolve = h => byHandle.TryGetValue(h, out var o) ? new ObjectId(o) : ObjectId.Null;
            // Pass 2: put the new objects in the drawing, keeping the file's handles.
            foreach (var (e, obj, isNew) in pairs)
            {
                if (isNew)
                {
                    var owner = (string)e.Attribute("Owner");
                    var ownerObj = owner == null ? null : resolve(owner).Object;
                    if (obj is SymbolTableRecord rec) db.TableOf(obj.GetType()).Add(rec);
                    else if (obj is Entity ent && (ownerObj == null || ownerObj is BlockTableRecord))
                        ((BlockTableRecord)(ownerObj ?? db.CurrentSpaceId.Object)).AppendEntity(ent);
                    else db.AddObject(obj, ownerObj?.ObjectId ?? ObjectId.Null);
                }
                var handle = (string)e.Attribute("Handle");
                if (handle != null) db.Rehandle(obj, long.Parse(handle, NumberStyles.HexNumber));
            }
            // Pass 3: the properties and the children.
            foreach (var (e, obj, _) in pairs)
            {
                var props = Kept(obj.GetType()).ToDictionary(p => p.Name);
                foreach (var a in e.Attributes())
                    if (a.Name != "Handle" && a.Name != "Owner" && props.TryGetValue(a.Name.LocalName, out var p))
                        p.SetValue(obj, Parse(p.PropertyType, a.Value, resolve));
                obj.ReadChildren(e, resolve);
                var xdata = e.Elements("XData").Select(x => new TypedValue((int)x.Attribute("Code"), XDataValue((int)x.Attribute("Code"), (string)x.Attribute("Value")))).ToArray();
                if (xdata.Length > 0) obj.XData = new ResultBuffer(xdata);
            }
        }

        /// <summary>Reads an element's attributes into the kept properties of a part of an object (a corridor's baseline…).</summary>
        internal static void ReadAttributes(object part, XElement e, Func<string, ObjectId> resolve)
        {
            var props = Kept(part.GetType()).ToDictionary(p => p.Name);
            foreach (var a in e.Attributes())
                if (props.TryGetValue(a.Name.LocalName, out var p)) p.SetValue(part, Parse(p.PropertyType, a.Value, resolve));
        }

        /// <summary>An element holding the kept properties of a part of an object that differ from a new part's.</summary>
        internal static XElement WriteAttributes(string name, object part)
        {
            var e = new XElement(name);
            var blank = Activator.CreateInstance(part.GetType(), true);
            foreach (var p in Kept(part.GetType()))
            {
                var v = Format(p.GetValue(part));
                if (v != null && v != Format(p.GetValue(blank))) e.Add(new XAttribute(p.Name, v));
            }
            return e;
        }

        public static void Write(Database db, string path, DwgVersion version = DwgVersion.Current)
        {
            var root = new XElement("Drawing");
            if (version != DwgVersion.Current && version != DwgVersion.AC1032) root.Add(new XAttribute("Version", version));
            var modelSpace = db.CurrentSpaceId;
            foreach (var obj in db.Objects.Where(o => !o.IsErased && !(o is SymbolTable)))
            {
                var e = new XElement(ElementName(obj.GetType()), new XAttribute("Handle", obj.Handle.ToString()));
                if (!obj.OwnerId.IsNull && obj.OwnerId != modelSpace && !(obj.OwnerId.Object is SymbolTable))
                    e.Add(new XAttribute("Owner", obj.OwnerId.Handle.ToString()));
                object blank = null;
                try { blank = Activator.CreateInstance(obj.GetType(), true); } catch (MissingMethodException) { }
                foreach (var p in Kept(obj.GetType()).Where(p => p.Name != nameof(DBObject.OwnerId)))
                {
                    var v = Format(p.GetValue(obj));
                    if (v != null && (blank == null || v != Format(p.GetValue(blank)))) e.Add(new XAttribute(p.Name, v));
                }
                obj.WriteChildren(e);
                if (obj.XData != null)
                    foreach (TypedValue v in obj.XData) e.Add(new XElement("XData", new XAttribute("Code", v.TypeCode), new XAttribute("Value", Format(v.Value))));
                root.Add(e);
            }
            new XDocument(root).Save(path);
        }

        /// <summary>A polyline's vertices, each with the bulge of the segment that starts at it: Vertex children (Point, Bulge).</summary>
        internal static IEnumerable<(Point2d point, double bulge)> ReadVertices(XElement e, Func<string, ObjectId> resolve) =>
            e.Elements("Vertex").Select(v => ((Point2d)Parse(typeof(Point2d), (string)v.Attribute("Point"), resolve),
                double.Parse((string)v.Attribute("Bulge") ?? "0", CultureInfo.InvariantCulture)));

        internal static IEnumerable<XElement> WriteVertices(IEnumerable<(Point2d point, double bulge)> vertices) =>
            vertices.Select(v => new XElement("Vertex", new XAttribute("Point", Format(v.point)), new XAttribute("Bulge", Format(v.bulge))));

        /// <summary>An extended data value by its code's range: points, reals, 16- and 32-bit integers, else text.</summary>
        private static object XDataValue(int code, string s) =>
            code >= 1010 && code <= 1013 ? Parse(typeof(Point3d), s, null) :
            code >= 1040 && code <= 1042 ? double.Parse(s, CultureInfo.InvariantCulture) :
            code == 1070 ? short.Parse(s, CultureInfo.InvariantCulture) :
            code == 1071 ? (object)int.Parse(s, CultureInfo.InvariantCulture) : s;

        /// <summary>A new object, outside any drawing, holding what the file would keep of the given one (ids aside).</summary>
        internal static DBObject Clone(DBObject obj)
        {
            var copy = (DBObject)Activator.CreateInstance(obj.GetType(), true);
            foreach (var p in Kept(obj.GetType()).Where(p => p.PropertyType != typeof(ObjectId))) p.SetValue(copy, p.GetValue(obj));
            var children = new XElement("Children");
            obj.WriteChildren(children);
            copy.ReadChildren(children, h => ObjectId.Null);
            copy.XData = obj.XData;
            return copy;
        }

        /// <summary>A copy of the drawing (same handles), as if saved and read back.</summary>
        internal static Database Copy(Database db)
        {
            var file = System.IO.Path.GetTempFileName();
            try
            {
                Write(db, file);
                var copy = new Database(false, true);
                Read(copy, file);
                copy.Filename = db.Filename;
                copy.IsModified = false;
                return copy;
            }
            finally { System.IO.File.Delete(file); }
        }
    }
}
