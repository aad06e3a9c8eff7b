// Stand-in of the CAD host's COM interop: survey figures with their nodes, figure prefix databases
// with their prefixes, and the extended property definitions of a survey database, kept in the
// drawing (each figure is also kept in the survey database's Survey.sdb: see SurveyFigureRecords).
// A figure's nodes are child elements: <Node X=".." Y=".." Bulge=".." Point0=".." />;
// DrawingObject names the feature line that draws it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Interop.Common;

namespace Autodesk.AECC.Interop.Survey
{
    public partial interface IAeccSurveyFigure
    {
        string Name { get; }
        bool IsBreakline { get; }
        IAeccSurveyFigureNodes FigureNodes { get; }
        bool IsBadFigure();
        bool IsInDrawing(AcadDatabase database);
        void AddToDrawing(AcadDatabase database);
        long GetObjectId(AcadDatabase database);
    }
    public partial interface IAeccSurveyFigures : IAeccSurveyItems<IAeccSurveyFigure> { }

    public partial interface IAeccSurveyFigureNode
    {
        double X { get; }
        double Y { get; }
        double Bulge { get; }
        int Point0 { get; }
    }
    public partial interface IAeccSurveyFigureNodes : IAeccSurveyItems<IAeccSurveyFigureNode> { }

    public partial class AeccSurveyFigure : AeccSurveyObject, IAeccSurveyFigure
    {
        public string Name { get; set; } = "";
        public bool IsBreakline { get; set; }
        /// <summary>The ID of the survey network that the figure belongs to.</summary>
        public int NetworkId { get; set; }
        /// <summary>Whether the figure has been added to the drawing.</summary>
        public bool InDrawing { get; set; }
        [XmlIgnore] internal List<AeccSurveyFigureNode> Nodes { get; } = new List<AeccSurveyFigureNode>();

        public IAeccSurveyFigureNodes FigureNodes => new AeccSurveyFigureNodes(Nodes);
        /// <summary>A figure needs two nodes at least.</summary>
        public bool IsBadFigure() => Nodes.Count < 2;
        public bool IsInDrawing(AcadDatabase database) => InDrawing;
        /// <summary>Adds the figure to the drawing, drawn from its records in the survey database (see SurveyFigureRecords).</summary>
        public void AddToDrawing(AcadDatabase database) { SurveyFigureRecords.Redraw(this); InDrawing = true; OnModified(); }
        /// <summary>The figure's object in the drawing (a feature line); none until one is given.</summary>
        public ObjectId DrawingObject { get; set; }
        /// <summary>The id of the figure's object in the drawing (its handle; the figure's own without one).</summary>
        public long GetObjectId(AcadDatabase database) => (DrawingObject.IsNull ? Handle : DrawingObject.Handle).Value;

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve)
        {
            Nodes.Clear();
            foreach (var n in e.Elements("Node"))
                Nodes.Add(new AeccSurveyFigureNode
                {
                    X = Number(n, "X"), Y = Number(n, "Y"), Bulge = Number(n, "Bulge"), Point0 = (int?)n.Attribute("Point0") ?? 0,
                });
        }
        private static double Number(XElement e, string name) => double.Parse((string)e.Attribute(name) ?? "0", CultureInfo.InvariantCulture);

        internal override void WriteChildren(XElement e)
        {
            foreach (var n in Nodes)
                e.Add(new XElement("Node", new XAttribute("X", n.X), new XAttribute("Y", n.Y), new XAttribute("Bulge", n.Bulge), new XAttribute("Point0", n.Point0)));
        }
    }
    public class AeccSurveyFigureNode : IAeccSurveyFigureNode
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Bulge { get; set; }
        /// <summary>The number of the survey point at the node; 0 for none.</summary>
        public int Point0 { get; set; }
    }
    public class AeccSurveyFigures : AeccSurveyItems<AeccSurveyFigure, IAeccSurveyFigure>, IAeccSurveyFigures
    {
        internal AeccSurveyFigures(IEnumerable<AeccSurveyFigure> items) : base(items, f => f.Name) { }
    }
    public class AeccSurveyFigureNodes : AeccSurveyItems<AeccSurveyFigureNode, IAeccSurveyFigureNode>, IAeccSurveyFigureNodes
    {
        internal AeccSurveyFigureNodes(IEnumerable<AeccSurveyFigureNode> items) : base(items, n => n.Point0.ToString()) { }
    }

    public partial interface IAeccSurveyFigurePrefix
    {
        string Name { get; }
        bool IsBreakline { get; }
        bool IsLotLine { get; }
        string Layer { get; }
        string Style { get; }
        string Site { get; }
    }
    public partial interface IAeccSurveyFigurePrefixDatabase : IAeccSurveyItems<IAeccSurveyFigurePrefix>
    {
        string Name { get; }
        IAeccSurveyFigurePrefix GetMatchedFigurePrefix(string figureName);
    }
    public partial interface IAeccSurveyFigurePrefixDatabases : IAeccSurveyItems<IAeccSurveyFigurePrefixDatabase> { }

    /// <summary>A figure prefix database: the prefixes that give new figures their settings.</summary>
    public partial class AeccSurveyFigurePrefixDatabase : AeccSurveyObject
    {
        public string Name { get; set; } = "";
    }
    public partial class AeccSurveyFigurePrefix : AeccSurveyObject, IAeccSurveyFigurePrefix
    {
        public string Name { get; set; } = "";
        public bool IsBreakline { get; set; }
        public bool IsLotLine { get; set; }
        public string Layer { get; set; } = "";
        public string Style { get; set; } = "";
        public string Site { get; set; } = "";
    }
    /// <summary>The prefixes of one prefix database, as its interface hands them out.</summary>
    public class AeccSurveyFigurePrefixes : AeccSurveyItems<AeccSurveyFigurePrefix, IAeccSurveyFigurePrefix>, IAeccSurveyFigurePrefixDatabase
    {
        internal AeccSurveyFigurePrefixes(AeccSurveyFigurePrefixDatabase db) : base(db.Children<AeccSurveyFigurePrefix>(), p => p.Name) { Name = db.Name; }
        public string Name { get; }
        /// <summary>The prefix that the figure's name starts with (the longest one); null for none.</summary>
        public IAeccSurveyFigurePrefix GetMatchedFigurePrefix(string figureName) =>
            this.Cast<AeccSurveyFigurePrefix>().Where(p => (figureName ?? "").StartsWith(p.Name, StringComparison.OrdinalIgnoreCase)).OrderByDescending(p => p.Name.Length).FirstOrDefault();
    }
    public class AeccSurveyFigurePrefixDatabases : AeccSurveyItems<AeccSurveyFigurePrefixes, IAeccSurveyFigurePrefixDatabase>, IAeccSurveyFigurePrefixDatabases
    {
        internal AeccSurveyFigurePrefixDatabases(IEnumerable<AeccSurveyFigurePrefixDatabase> items) : base(items.Select(d => new AeccSurveyFigurePrefixes(d)), d => d.Name) { }
    }

    public partial interface IAeccSurveyXPropertyDefinition
    {
        string XmlName { get; }
        string DisplayName { get; }
        AeccSurveyXPropertyType Type { get; }
        string[] StringArray { get; }
    }
    public partial interface IAeccSurveyUserDefinedXPropertyDefinitions : IAeccSurveyItems<IAeccSurveyXPropertyDefinition> { }
    public partial interface IAeccSurveyLandXMLXPropertyDefinitions : IAeccSurveyItems<IAeccSurveyXPropertyDefinition>
    {
        IAeccSurveyLandXMLXPropertyDefinitions GetItems();
    }

    /// <summary>An extended property that the survey database defines for points or figures (a LandXML one or a user-defined one).</summary>
    public partial class AeccSurveyXPropertyDefinition : AeccSurveyObject, IAeccSurveyXPropertyDefinition
    {
        public AeccSurveyFeatureType FeatureType { get; set; } = AeccSurveyFeatureType.aeccSurveyFeatureTypeFigure;
        public bool LandXml { get; set; }
        public string XmlName { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public AeccSurveyXPropertyType Type { get; set; }
        /// <summary>The values of a string list property, separated by '|'.</summary>
        public string Values { get; set; } = "";
        [XmlIgnore] public string[] StringArray => Values.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
    }
    public class AeccSurveyUserDefinedXPropertyDefinitions : AeccSurveyItems<AeccSurveyXPropertyDefinition, IAeccSurveyXPropertyDefinition>, IAeccSurveyUserDefinedXPropertyDefinitions
    {
        internal AeccSurveyUserDefinedXPropertyDefinitions(IEnumerable<AeccSurveyXPropertyDefinition> items) : base(items, d => d.XmlName) { }
    }
    public class AeccSurveyLandXMLXPropertyDefinitions : AeccSurveyItems<AeccSurveyXPropertyDefinition, IAeccSurveyXPropertyDefinition>, IAeccSurveyLandXMLXPropertyDefinitions
    {
        private readonly List<AeccSurveyXPropertyDefinition> items;
        internal AeccSurveyLandXMLXPropertyDefinitions(IEnumerable<AeccSurveyXPropertyDefinition> items) : base(items, d => d.XmlName) { this.items = items.ToList(); }
        public IAeccSurveyLandXMLXPropertyDefinitions GetItems() => new AeccSurveyLandXMLXPropertyDefinitions(items);
    }
}
