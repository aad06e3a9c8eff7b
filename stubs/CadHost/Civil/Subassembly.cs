// Stand-in of the civil subassembly: its parent assembly, how its geometry is made (from code: the
// routine that makes it) and its parameters' values.
// <Subassembly Handle="41" Name="Lane R">
//   <GeometryGenerator MacroOrClassName="Subassembly.Overlay_Mill_1Lane_1Side" ProjectOrAssemblyName="C3DStockSubassemblies.dll" />
//   <Param Key="LaneWidth" Value="3.6" />  <Param Key="Side" Type="Long" Value="2" />
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Subassembly : Entity
    {
        private readonly List<ParamDouble> doubles = new List<ParamDouble>();
        private readonly List<ParamLong> longs = new List<ParamLong>();

        private readonly SubassemblyGeometryGenerator generator = new SubassemblyGeometryGenerator();

        public ParamDoubleCollection ParamsDouble => new ParamDoubleCollection(doubles);
        public ParamLongCollection ParamsLong => new ParamLongCollection(longs);

        /// <summary>A parameter's value in the drawing file: Type is Double (the default), Long, String or Bool.</summary>
        internal static object ReadValue(XElement p, string attribute)
        {
            var text = (string)p.Attribute(attribute);
            if (text == null) return null;
            switch (((string)p.Attribute("Type") ?? "Double").ToLowerInvariant())
            {
                case "long": return (int)DrawingFile.Parse(typeof(int), text, null);
                case "string": return text;
                case "bool": return (bool)DrawingFile.Parse(typeof(bool), text, null);
                default: return (double)DrawingFile.Parse(typeof(double), text, null);
            }
        }

        internal static XElement WriteValue(XElement p, object value)
        {
            if (!(value is double)) p.Add(new XAttribute("Type", value is int ? "Long" : value is bool ? "Bool" : "String"));
            p.Add(new XAttribute("Value", DrawingFile.Format(value)));
            return p;
        }

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve)
        {
            var g = e.Element("GeometryGenerator");
            if (g != null) DrawingFile.ReadAttributes(GeometryGenerator, g, resolve);
            // Only Double and Long parameters are kept: String and Bool ones are read, then
            // dropped, and WriteChildren writes none back. The real Subassembly holds them in
            // ParamsString and ParamsBool.
            doubles.Clear();
            longs.Clear();
            foreach (var p in e.Elements("Param"))
            {
                var value = ReadValue(p, "Value");
                if (value is double d) doubles.Add(new ParamDouble((string)p.Attribute("Key"), d));
                else if (value is int i) longs.Add(new ParamLong((string)p.Attribute("Key"), i));
            }
        }

        internal override void WriteChildren(XElement e)
        {
            e.Add(DrawingFile.WriteAttributes("GeometryGenerator", GeometryGenerator));
            foreach (var p in doubles) e.Add(WriteValue(new XElement("Param", new XAttribute("Key", p.Key)), p.Value));
            foreach (var p in longs) e.Add(WriteValue(new XElement("Param", new XAttribute("Key", p.Key)), p.Value));
        }

        public ObjectId AssemblyId { get; internal set; }
        public SubassemblyGeometryGenerateMode GeometryGenerateMode { get => generator.GeometryGenerateMode; internal set => generator.GeometryGenerateMode = value; }
        [XmlIgnore] public SubassemblyGeometryGenerator GeometryGenerator => generator;
    }
}
