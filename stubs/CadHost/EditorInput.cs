// Stand-in of the CAD host's command-line editor: prompts read their answers from the start's typed lines
// (points "x,y[,z]", entities by handle with an optional pick point, keywords by name, an empty line
// for the default, end of input cancels) and messages print on its output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using CadHost;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus { None = 5000, OK = 5100, Keyword = -5005, Cancel = -5002, Error = -5001 }

    public class Keyword
    {
        internal Keyword(string global, string local, string display, bool visible, bool enabled)
        {
            GlobalName = global; LocalName = local; DisplayName = display; Visible = visible; Enabled = enabled;
        }
        public string GlobalName { get; }
        public string LocalName { get; }
        public string DisplayName { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
    }

    public class KeywordCollection : IEnumerable
    {
        private readonly List<Keyword> items = new List<Keyword>();
        public void Add(string globalName) => Add(globalName, globalName, globalName, true, true);
        public void Add(string globalName, string localName) => Add(globalName, localName, localName, true, true);
        public void Add(string globalName, string localName, string displayName) => Add(globalName, localName, displayName, true, true);
        public void Add(string globalName, string localName, string displayName, bool visible, bool enabled) =>
            items.Add(new Keyword(globalName, localName, displayName, visible, enabled));
        public void Clear() => items.Clear();
        public int Count => items.Count;
        public string Default { get; set; }
        public IEnumerator GetEnumerator() => items.GetEnumerator();

        /// <summary>The keyword that the typed text names (its global or local name, or a unique start of it).</summary>
        internal Keyword Match(string text)
        {
            var live = items.Where(k => k.Enabled).ToList();
            var exact = live.FirstOrDefault(k => string.Equals(k.LocalName, text, StringComparison.OrdinalIgnoreCase) || string.Equals(k.GlobalName, text, StringComparison.OrdinalIgnoreCase));
            if (exact != null || text.Length == 0) return exact;
            var starts = live.Where(k => k.LocalName.StartsWith(text, StringComparison.OrdinalIgnoreCase)).ToList();
            return starts.Count == 1 ? starts[0] : null;
        }
        internal string Display() => string.Join("/", items.Where(k => k.Visible).Select(k => k.DisplayName));
    }

    public class PromptOptions
    {
        protected PromptOptions(string message) { Message = message; }
        public string Message { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
        public bool AppendKeywordsToMessage { get; set; } = true;

        /// <summary>Sets the message (its keyword list in brackets) and the keywords' global names.</summary>
        public void SetMessageAndKeywords(string messageAndKeywords, string globalKeywords)
        {
            var open = messageAndKeywords.IndexOf('[');
            var close = messageAndKeywords.IndexOf(']');
            var globals = globalKeywords.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var locals = open >= 0 && close > open ? messageAndKeywords.Substring(open + 1, close - open - 1).Split('/') : globals;
            Keywords.Clear();
            for (int i = 0; i < globals.Length; i++)
                Keywords.Add(globals[i], i < locals.Length ? locals[i] : globals[i]);
            Message = messageAndKeywords;
            AppendKeywordsToMessage = false;
        }

        internal string Text(string defaultText)
        {
            var msg = Message ?? "";
            if (AppendKeywordsToMessage && Keywords.Count > 0)
            {
                var kw = " [" + Keywords.Display() + "]";
                var colon = msg.TrimEnd().EndsWith(":") ? msg.TrimEnd().Length - 1 : msg.Length;
                msg = msg.Substring(0, colon) + kw + msg.Substring(colon);
            }
            if (defaultText != null)
            {
                var colon = msg.TrimEnd().EndsWith(":") ? msg.TrimEnd().Length - 1 : msg.Length;
                msg = msg.Substring(0, colon) + " <" + defaultText + ">" + msg.Substring(colon);
            }
            return msg;
        }
    }

    public class PromptEditorOptions : PromptOptions
    {
        protected PromptEditorOptions(string message) : base(message) { }
    }

    public class PromptCornerOptions : PromptEditorOptions
    {
        public PromptCornerOptions(string message, Point3d basePoint) : base(message) { BasePoint = basePoint; UseBasePoint = true; }
        protected PromptCornerOptions(string message) : base(message) { }
        public Point3d BasePoint { get; set; }
        public bool UseBasePoint { get; set; }
        public bool UseDashedLine { get; set; }
        public bool AllowNone { get; set; }
        public bool AllowArbitraryInput { get; set; }
    }

    public class PromptPointOptions : PromptCornerOptions
    {
        public PromptPointOptions(string message) : base(message) { }
        public PromptPointOptions(string messageAndKeywords, string globalKeywords) : base("") { SetMessageAndKeywords(messageAndKeywords, globalKeywords); }
    }

    public class PromptEntityOptions : PromptEditorOptions
    {
        private readonly List<(Type type, bool exact)> allowed = new List<(Type, bool)>();
        public PromptEntityOptions(string message) : base(message) { }
        public PromptEntityOptions(string messageAndKeywords, string globalKeywords) : base("") { SetMessageAndKeywords(messageAndKeywords, globalKeywords); }
        public bool AllowNone { get; set; }
        internal string RejectMessage { get; private set; } = "Invalid selection.";
        public void SetRejectMessage(string message) => RejectMessage = message;
        public void AddAllowedClass(Type type, bool exactMatch) => allowed.Add((type, exactMatch));
        internal bool Allows(DBObject obj) =>
            allowed.Count == 0 || allowed.Any(a => a.exact ? obj.GetType() == a.type : a.type.IsInstanceOfType(obj));
    }

    public class PromptKeywordOptions : PromptEditorOptions
    {
        public PromptKeywordOptions(string message) : base(message) { }
        public PromptKeywordOptions(string messageAndKeywords, string globalKeywords) : base("") { SetMessageAndKeywords(messageAndKeywords, globalKeywords); }
        public bool AllowNone { get; set; }
    }

    public class PromptStringOptions : PromptEditorOptions
    {
        public PromptStringOptions(string message) : base(message) { }
        public bool AllowSpaces { get; set; }
        public string DefaultValue { get; set; }
        public bool UseDefaultValue { get; set; }
    }

    public abstract class PromptNumericalOptions : PromptEditorOptions
    {
        protected PromptNumericalOptions(string message) : base(message) { }
        public bool AllowNone { get; set; }
        public bool AllowNegative { get; set; } = true;
        public bool UseDefaultValue { get; set; }
    }

    public class PromptDoubleOptions : PromptNumericalOptions
    {
        public PromptDoubleOptions(string message) : base(message) { }
        public PromptDoubleOptions(string messageAndKeywords, string globalKeywords) : base("") { SetMessageAndKeywords(messageAndKeywords, globalKeywords); }
        private double defaultValue;
        /// <summary>The value that Enter gives; setting it offers it (UseDefaultValue).</summary>
        public double DefaultValue { get => defaultValue; set { defaultValue = value; UseDefaultValue = true; } }
    }

    public class PromptIntegerOptions : PromptNumericalOptions
    {
        public PromptIntegerOptions(string message) : base(message) { }
        public int DefaultValue { get; set; }
        public int LowerLimit { get; set; } = int.MinValue;
        public int UpperLimit { get; set; } = int.MaxValue;
    }

    public class PromptDistanceOptions : PromptDoubleOptions
    {
        public PromptDistanceOptions(string message) : base(message) { }
    }

    public class PromptAngleOptions : PromptDoubleOptions
    {
        public PromptAngleOptions(string message) : base(message) { }
    }

    public class PromptSelectionOptions : PromptOptions
    {
        public PromptSelectionOptions() : base("Select objects:") { }
        public string MessageForAdding { get => Message; set => Message = value; }
    }

    public class PromptResult
    {
        internal PromptResult(PromptStatus status, string text) { Status = status; StringResult = text; }
        public PromptStatus Status { get; }
        public string StringResult { get; }
        public override string ToString() => Status + " " + StringResult;
    }

    public class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, string text, Point3d value) : base(status, text) { Value = value; }
        public Point3d Value { get; }
    }

    public class PromptEntityResult : PromptResult
    {
        internal PromptEntityResult(PromptStatus status, string text, ObjectId id, Point3d picked) : base(status, text) { ObjectId = id; PickedPoint = picked; }
        public ObjectId ObjectId { get; }
        public Point3d PickedPoint { get; }
    }

    public class PromptDoubleResult : PromptResult
    {
        internal PromptDoubleResult(PromptStatus status, string text, double value) : base(status, text) { Value = value; }
        public double Value { get; }
    }

    public class PromptIntegerResult : PromptResult
    {
        internal PromptIntegerResult(PromptStatus status, string text, int value) : base(status, text) { Value = value; }
        public int Value { get; }
    }

    public class PromptSelectionResult : PromptResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value) : base(status, null) { Value = value; }
        public SelectionSet Value { get; }
    }

    public class SelectedObject
    {
        internal SelectedObject(ObjectId id) { ObjectId = id; }
        public ObjectId ObjectId { get; }
        /// <summary>The sub-entity picked: the stand-in's typed selection picks whole objects only.</summary>
        public IntPtr GraphicsSystemMarkerPtr => IntPtr.Zero;
    }

    public class SelectionSet : IEnumerable
    {
        private readonly List<ObjectId> ids;
        internal SelectionSet(IEnumerable<ObjectId> ids) { this.ids = ids.ToList(); }
        public int Count => ids.Count;
        public SelectedObject this[int i] => new SelectedObject(ids[i]);
        public ObjectId[] GetObjectIds() => ids.ToArray();
        public IEnumerator GetEnumerator() => ids.Select(i => new SelectedObject(i)).GetEnumerator();
    }

    /// <summary>The command line of one document.</summary>
    public partial class Editor
    {
        private ObjectId[] implied = new ObjectId[0];
        internal Editor(Document doc) { Document = doc; }
        public Document Document { get; }
        /// <summary>The active layout viewport (the first viewport of the drawing; none in model space).</summary>
        public ObjectId ActiveViewportId => Document.Database.ObjectsOf<Viewport>().FirstOrDefault()?.ObjectId ?? ObjectId.Null;

        public void WriteMessage(string message, params object[] args) =>
            Host.Output.Write(args == null || args.Length == 0 ? message : string.Format(message, args));

        /// <summary>Reads answers until one is accepted: the parser returns a result, or null to ask again.</summary>
        private static T Ask<T>(PromptOptions o, string defaultText, Func<string, T> parse, Func<Keyword, T> keyword, Func<T> cancel) where T : class
        {
            while (true)
            {
                var line = Host.ReadLine(o.Text(defaultText));
                if (line == null) return cancel();
                var kw = line.Length > 0 ? o.Keywords.Match(line.Trim()) : null;
                if (kw != null) return keyword(kw);
                var r = parse(line.Trim());
                if (r != null) return r;
            }
        }

        internal static bool TryPoint(string s, out Point3d p)
        {
            p = Point3d.Origin;
            var parts = s.Split(',');
            if (parts.Length < 2 || parts.Length > 3) return false;
            var n = new double[3];
            for (int i = 0; i < parts.Length; i++)
                if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i])) return false;
            p = new Point3d(n[0], n[1], n[2]);
            return true;
        }

        private ObjectId FindHandle(string s) =>
            long.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var h) ? Document.Database.GetObjectId(false, new Handle(h), 0) : ObjectId.Null;

        public PromptPointResult GetPoint(string message) => GetPoint(new PromptPointOptions(message));
        public PromptPointResult GetPoint(PromptPointOptions o) =>
            Ask(o, null,
                s =>
                {
                    if (s.Length == 0) return o.AllowNone ? new PromptPointResult(PromptStatus.None, "", Point3d.Origin) : null;
                    if (TryTrack(s, out var track)) return new PromptPointResult(PromptStatus.OK, null, MoveCursor(track));
                    if (o.AllowArbitraryInput) return new PromptPointResult(PromptStatus.Keyword, s, Point3d.Origin);
                    WriteMessage("\nInvalid point.");
                    return null;
                },
                k => new PromptPointResult(PromptStatus.Keyword, k.GlobalName, Point3d.Origin),
                () => new PromptPointResult(PromptStatus.Cancel, null, Point3d.Origin));

        /// <summary>
        /// In this stub GetCorner passes on only the message, AllowNone and the base point, so the
        /// corner options' keywords, arbitrary input and dashed line are dropped and their keywords
        /// cannot be typed; AutoCAD's GetCorner offers the keywords set on the options.
        /// </summary>
        public PromptPointResult GetCorner(PromptCornerOptions o) =>
            GetPoint(new PromptPointOptions(o.Message) { AllowNone = o.AllowNone, BasePoint = o.BasePoint, UseBasePoint = o.UseBasePoint });

        public PromptEntityResult GetEntity(string message) => GetEntity(new PromptEntityOptions(message));
        public PromptEntityResult GetEntity(PromptEntityOptions o) =>
            Ask(o, null,
                s =>
                {
                    if (s.Length == 0) return o.AllowNone ? new PromptEntityResult(PromptStatus.None, "", ObjectId.Null, Point3d.Origin) : null;
                    var parts = s.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    var id = FindHandle(parts[0]);
                    if (id.IsNull || id.IsErased || !(id.Object is Entity)) { WriteMessage("\nNo object has handle " + parts[0] + "."); return null; }
                    if (!o.Allows(id.Object)) { WriteMessage("\n" + o.RejectMessage); return null; }
                    var picked = Point3d.Origin;
                    if (parts.Length > 1 && !TryPoint(parts[1], out picked)) return null;
                    return new PromptEntityResult(PromptStatus.OK, null, id, picked);
                },
                k => new PromptEntityResult(PromptStatus.Keyword, k.GlobalName, ObjectId.Null, Point3d.Origin),
                () => new PromptEntityResult(PromptStatus.Cancel, null, ObjectId.Null, Point3d.Origin));

        public PromptSelectionResult GetSelection() => GetSelection(new PromptSelectionOptions(), null);
        public PromptSelectionResult GetSelection(SelectionFilter filter) => GetSelection(new PromptSelectionOptions(), filter);
        public PromptSelectionResult GetSelection(PromptSelectionOptions o) => GetSelection(o, null);
        /// <summary>Reads the handles of the selected objects, separated by spaces, on one line.</summary>
        public PromptSelectionResult GetSelection(PromptSelectionOptions o, SelectionFilter filter)
        {
            var line = Host.ReadLine(o.Text(null));
            if (line == null) return new PromptSelectionResult(PromptStatus.Cancel, null);
            var ids = line.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(FindHandle)
                .Where(id => !id.IsNull && !id.IsErased && id.Object is Entity && (filter == null || filter.Accepts(id.Object))).Distinct().ToList();
            return ids.Count == 0 ? new PromptSelectionResult(PromptStatus.Error, null) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(ids));
        }

        /// <summary>The pick-first selection (set by the start's SELECT).</summary>
        public PromptSelectionResult SelectImplied() =>
            implied.Length == 0 ? new PromptSelectionResult(PromptStatus.Error, null) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(implied));
        public void SetImpliedSelection(ObjectId[] ids)
        {
            var old = implied;
            implied = ids ?? new ObjectId[0];
            if (!old.SequenceEqual(implied)) ContextualTabs.SelectionChanged(this);
        }

        public PromptResult GetKeywords(string message, params string[] globalKeywords)
        {
            var o = new PromptKeywordOptions(message);
            foreach (var k in globalKeywords) o.Keywords.Add(k);
            return GetKeywords(o);
        }
        public PromptResult GetKeywords(PromptKeywordOptions o) =>
            Ask(o, o.Keywords.Default,
                s =>
                {
                    if (s.Length == 0 && o.Keywords.Default != null) return new PromptResult(PromptStatus.OK, o.Keywords.Match(o.Keywords.Default)?.GlobalName ?? o.Keywords.Default);
                    if (s.Length == 0 && o.AllowNone) return new PromptResult(PromptStatus.None, "");
                    WriteMessage("\nInvalid option keyword.");
                    return null;
                },
                k => new PromptResult(PromptStatus.OK, k.GlobalName),
                () => new PromptResult(PromptStatus.Cancel, null));

        public PromptResult GetString(string message) => GetString(new PromptStringOptions(message));
        public PromptResult GetString(PromptStringOptions o)
        {
            var line = Host.ReadLine(o.Text(o.UseDefaultValue ? o.DefaultValue : null));
            if (line == null) return new PromptResult(PromptStatus.Cancel, null);
            if (line.Length == 0 && o.UseDefaultValue) line = o.DefaultValue;
            // Without AllowSpaces this stub only trims the typed line and keeps any inner spaces,
            // so "a b" comes back whole; in AutoCAD a space ends the string input when spaces are
            // not allowed.
            if (!o.AllowSpaces) line = line.Trim();
            return new PromptResult(PromptStatus.OK, line);
        }

        private T GetNumber<T>(PromptNumericalOptions o, string defaultText, Func<string, (bool ok, double v)> parse, Func<PromptStatus, string, double, T> make) where T : PromptResult =>
            Ask(o, defaultText,
                s =>
                {
                    if (s.Length == 0 && o.UseDefaultValue) return make(PromptStatus.OK, null, parse(defaultText).v);
                    if (s.Length == 0) return o.AllowNone ? make(PromptStatus.None, "", 0) : null;
                    var (ok, v) = parse(s);
                    if (!ok)
                    {
                        WriteMessage("\nRequires a number.");
                        return null;
                    }
                    if (!o.AllowNegative && v < 0) { WriteMessage("\nValue must be positive."); return null; }
                    return make(PromptStatus.OK, null, v);
                },
                k => make(PromptStatus.Keyword, k.GlobalName, 0),
                () => make(PromptStatus.Cancel, null, 0));

        private static (bool, double) Number(string s) => (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var v), v);

        public PromptDoubleResult GetDouble(string message) => GetDouble(new PromptDoubleOptions(message));
        public PromptDoubleResult GetDouble(PromptDoubleOptions o) =>
            GetNumber(o, o.UseDefaultValue ? o.DefaultValue.ToString(CultureInfo.InvariantCulture) : null, Number, (st, s, v) => new PromptDoubleResult(st, s, v));

        public PromptDoubleResult GetDistance(string message) => GetDistance(new PromptDistanceOptions(message));
        public PromptDoubleResult GetDistance(PromptDistanceOptions o) => GetDouble(o);

        /// <summary>Reads an angle in degrees and returns it in radians.</summary>
        public PromptDoubleResult GetAngle(string message) => GetAngle(new PromptAngleOptions(message));
        public PromptDoubleResult GetAngle(PromptAngleOptions o) =>
            GetNumber(o, o.UseDefaultValue ? (o.DefaultValue * 180 / Math.PI).ToString(CultureInfo.InvariantCulture) : null, Number,
                (st, s, v) => new PromptDoubleResult(st, s, v * Math.PI / 180));

        public PromptIntegerResult GetInteger(string message) => GetInteger(new PromptIntegerOptions(message));
        public PromptIntegerResult GetInteger(PromptIntegerOptions o) =>
            GetNumber(o, o.UseDefaultValue ? o.DefaultValue.ToString(CultureInfo.InvariantCulture) : null,
                s => int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) && i >= o.LowerLimit && i <= o.UpperLimit ? (true, i) : (false, 0),
                (st, s, v) => new PromptIntegerResult(st, s, (int)v));

        /// <summary>True while no command runs (a palette's buttons act between commands).</summary>
        public bool IsQuiescent => Host.Running == 0;

        /// <summary>The entities of model space whose extents meet the window (in plan) and that the filter keeps.</summary>
        public PromptSelectionResult SelectCrossingWindow(Point3d pt1, Point3d pt2, SelectionFilter filter)
        {
            double x0 = Math.Min(pt1.X, pt2.X), x1 = Math.Max(pt1.X, pt2.X), y0 = Math.Min(pt1.Y, pt2.Y), y1 = Math.Max(pt1.Y, pt2.Y);
            // This stub picks entities by their stored extents in the current space, whether or
            // not they lie in the current view, and skips any whose Bounds is null; AutoCAD's
            // crossing window only finds objects that are visible on screen at the time.
            var ids = Document.Database.ObjectsOf<Entity>().Where(e => e.OwnerId == Document.Database.CurrentSpaceId && (filter == null || filter.Accepts(e)))
                .Where(e => e.Bounds is Extents3d b && b.MinPoint.X <= x1 && b.MaxPoint.X >= x0 && b.MinPoint.Y <= y1 && b.MaxPoint.Y >= y0)
                .Select(e => e.ObjectId).ToList();
            return ids.Count == 0 ? new PromptSelectionResult(PromptStatus.Error, null) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(ids));
        }

        /// <summary>Redraws the drawing: the temporary vectors go, and each object is drawn again (through the drawable overrules);
        /// the stand-in keeps what they draw as the screen's content.</summary>
        public void Regen()
        {
            Vectors.Clear();
            Screen = GraphicsInterface.DrawableOverrule.DrawAll(Document.Database);
        }

        /// <summary>What the last regeneration drew, object by object.</summary>
        internal List<(Entity entity, GraphicsInterface.WorldGeometry geometry)> Screen = new List<(Entity, GraphicsInterface.WorldGeometry)>();

        public Matrix3d CurrentUserCoordinateSystem { get; set; } = Matrix3d.Identity;
        private ViewTableRecord view = new ViewTableRecord { Height = 1, Width = 1 };
        /// <summary>
        /// This stub hands back the one stored record, so changes made to it take effect at once
        /// without SetCurrentView, and the first call gives a 1 by 1 view; AutoCAD builds a new
        /// record on each call.
        /// </summary>
        public ViewTableRecord GetCurrentView() => view;
        public void SetCurrentView(ViewTableRecord value) => view = value;
        /// <summary>Shows the viewports' settings: the stand-in has no screen, so nothing to do.</summary>
        public void UpdateTiledViewportsFromDatabase() { }

        /// <summary>Runs a command now, its input given: the values answer its prompts in turn ("" for Enter).</summary>
        public void Command(params object[] parameter) =>
            Host.Command(parameter.Select(v => v is Point3d p ? DrawingFile.Format(p) : Convert.ToString(v, CultureInfo.InvariantCulture)).ToList());
    }

    public enum DxfCode
    {
        Start = 0, LayerName = 8,
        ExtendedDataAsciiString = 1000, ExtendedDataRegAppName = 1001, ExtendedDataControlString = 1002,
        ExtendedDataXCoordinate = 1010, ExtendedDataWorldXDir = 1013, ExtendedDataReal = 1040, ExtendedDataInteger16 = 1070,
    }

    /// <summary>Keeps the objects whose class (code 0, the DXF name, wildcards by comma) and layer (code 8) fit.</summary>
    public class SelectionFilter
    {
        private readonly DatabaseServices.TypedValue[] values;
        public SelectionFilter(DatabaseServices.TypedValue[] values) { this.values = values; }
        internal bool Accepts(DBObject obj) => values.All(v =>
        {
            var wanted = v.Value.ToString().Split(',').Select(x => x.Trim());
            switch (v.TypeCode)
            {
                // Each comma-separated entry must be "*" or equal the DXF class name, ignoring
                // case, so a pattern such as "*LINE" matches nothing in this stub; AutoCAD matches
                // such wildcard patterns.
                case (short)DxfCode.Start: return wanted.Any(w => w == "*" || string.Equals(w, obj.GetRXClass().DxfName, StringComparison.OrdinalIgnoreCase));
                // As for the class, a layer entry matches only as "*" or as the exact layer name,
                // ignoring case; AutoCAD applies wildcard patterns to layer names as well.
                case (short)DxfCode.LayerName: return obj is Entity e && wanted.Any(w => w == "*" || string.Equals(w, e.Layer, StringComparison.OrdinalIgnoreCase));
                // Any other group code passes every object in this stub, so filters on color,
                // space, linetype and the like keep all objects, while AutoCAD tests them.
                default: return true;
            }
        });
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>The editor's temporary vectors: the stand-in keeps them (nothing is rendered).</summary>
    public partial class Editor
    {
        internal readonly List<(Point3d from, Point3d to, int color, bool highlighted)> Vectors = new List<(Point3d, Point3d, int, bool)>();
        /// <summary>A temporary vector, until the next regeneration.</summary>
        public void DrawVector(Point3d from, Point3d to, int color, bool drawHighlighted) => Vectors.Add((from, to, color, drawHighlighted));
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct TypedValue
    {
        public TypedValue(int typeCode, object value) { TypeCode = (short)typeCode; Value = value; }
        public TypedValue(int typeCode) : this(typeCode, null) { }
        public short TypeCode { get; }
        public object Value { get; }
    }

    public abstract partial class DBObject
    {
        public Runtime.RXClass GetRXClass() => Runtime.RXClass.GetClass(GetType());
    }
}
