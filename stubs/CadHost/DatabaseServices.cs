// Stand-in of the CAD host's drawing database: objects with ids and handles, symbol tables, transactions and basic entities, all in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Exception = Autodesk.AutoCAD.Runtime.Exception;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead = 0, ForWrite = 1 }

    public struct Handle
    {
        public Handle(long value) { Value = value; }
        public long Value { get; }
        public override string ToString() => Value.ToString("X");
        public static bool operator ==(Handle a, Handle b) => a.Value == b.Value;
        public static bool operator !=(Handle a, Handle b) => a.Value != b.Value;
        public override bool Equals(object o) => o is Handle h && h.Value == Value;
        public override int GetHashCode() => Value.GetHashCode();
    }

    /// <summary>Identifies an object of an open drawing; the stand-in keeps the object itself.</summary>
    public partial struct ObjectId : IComparable<ObjectId>
    {
        internal ObjectId(DBObject obj) { Object = obj; }
        internal DBObject Object { get; }
        public static ObjectId Null => default;
        public bool IsNull => Object == null;
        public bool IsValid => Object != null;
        public bool IsErased => Object != null && Object.IsErased;
        /// <summary>Erased, or owned by an erased object.</summary>
        public bool IsEffectivelyErased => IsErased || (Object != null && Object.OwnerId != this && Object.OwnerId.IsEffectivelyErased);
        public Handle Handle => Object?.Handle ?? default;
        /// <summary>The id as a number (the stand-in gives the handle's value).</summary>
        public long OldId => Handle.Value;
        public Database Database => Object?.Database;
        public RXClass ObjectClass => Object == null ? null : RXClass.GetClass(Object.GetType());
        public DBObject GetObject(OpenMode mode) => GetObject(mode, false);
        public DBObject GetObject(OpenMode mode, bool openErased)
        {
            var tr = Database?.TransactionManager.TopTransaction;
            if (tr == null) throw new Exception(ErrorStatus.NoActiveTransactions);
            return tr.GetObject(this, mode, openErased);
        }
        public int CompareTo(ObjectId other) => Handle.Value.CompareTo(other.Handle.Value);
        public static bool operator ==(ObjectId a, ObjectId b) => ReferenceEquals(a.Object, b.Object);
        public static bool operator !=(ObjectId a, ObjectId b) => !(a == b);
        public override bool Equals(object o) => o is ObjectId id && id == this;
        public override int GetHashCode() => Object?.GetHashCode() ?? 0;
        public override string ToString() => "(" + Handle + ")";
    }

    /// <summary>
    /// An id read as dynamic reads and sets the properties of its object (pt.Easting for a point's id),
    /// as the host lets it.
    /// </summary>
    public partial struct ObjectId : System.Dynamic.IDynamicMetaObjectProvider
    {
        System.Dynamic.DynamicMetaObject System.Dynamic.IDynamicMetaObjectProvider.GetMetaObject(System.Linq.Expressions.Expression parameter) =>
            new DynamicId(parameter, this);

        public static object GetDynamicMember(ObjectId id, string name) =>
            id.Object.GetType().GetProperty(name).GetValue(id.Object);
        public static object SetDynamicMember(ObjectId id, string name, object value)
        {
            id.Object.GetType().GetProperty(name).SetValue(id.Object, value);
            return value;
        }

        private sealed class DynamicId : System.Dynamic.DynamicMetaObject
        {
            internal DynamicId(System.Linq.Expressions.Expression e, ObjectId id) : base(e, System.Dynamic.BindingRestrictions.Empty, id) { }
            private System.Linq.Expressions.Expression Id => System.Linq.Expressions.Expression.Convert(Expression, typeof(ObjectId));
            private System.Dynamic.BindingRestrictions Restrictions => System.Dynamic.BindingRestrictions.GetTypeRestriction(Expression, typeof(ObjectId));
            public override System.Dynamic.DynamicMetaObject BindGetMember(System.Dynamic.GetMemberBinder binder) =>
                new System.Dynamic.DynamicMetaObject(System.Linq.Expressions.Expression.Call(typeof(ObjectId).GetMethod(nameof(GetDynamicMember)), Id, System.Linq.Expressions.Expression.Constant(binder.Name)), Restrictions);
            public override System.Dynamic.DynamicMetaObject BindSetMember(System.Dynamic.SetMemberBinder binder, System.Dynamic.DynamicMetaObject value) =>
                new System.Dynamic.DynamicMetaObject(System.Linq.Expressions.Expression.Call(typeof(ObjectId).GetMethod(nameof(SetDynamicMember)), Id,
                    System.Linq.Expressions.Expression.Constant(binder.Name), System.Linq.Expressions.Expression.Convert(value.Expression, typeof(object))), Restrictions);
        }
    }

    public class ObjectIdCollection : System.Collections.ObjectModel.Collection<ObjectId>, IDisposable
    {
        public ObjectIdCollection() { }
        public ObjectIdCollection(ObjectId[] ids) : base(ids.ToList()) { }
        public void Dispose() { }
    }

    public class ObjectErasedEventArgs : EventArgs { }
    public delegate void ObjectErasedEventHandler(object sender, ObjectErasedEventArgs e);

    public class ObjectEventArgs : EventArgs { }
    public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);

    /// <summary>An object of the drawing. Public read/write properties are what the drawing file keeps.</summary>
    public abstract partial class DBObject : GraphicsInterface.Drawable
    {
        [XmlIgnore] public ObjectId ObjectId => Database == null ? ObjectId.Null : new ObjectId(this);
        [XmlIgnore] public ObjectId Id => ObjectId;
        [XmlIgnore] public Handle Handle { get; internal set; }
        public ObjectId OwnerId { get; internal set; }
        [XmlIgnore] public Database Database { get; internal set; }
        [XmlIgnore] public bool IsErased { get; private set; }
        [XmlIgnore] public bool IsWriteEnabled { get; internal set; }
        /// <summary>The extended data (the drawing file keeps it as XData children).</summary>
        [XmlIgnore] public ResultBuffer XData { get; set; }

        public event ObjectErasedEventHandler Erased;
        public event EventHandler Modified;

        public void Erase() => Erase(true);
        public void Erase(bool erasing)
        {
            if (IsErased == erasing) return;
            IsErased = erasing;
            Erased?.Invoke(this, new ObjectErasedEventArgs());
            Database?.OnObjectErased();
        }
        public void UpgradeOpen()
        {
            IsWriteEnabled = true;
            Database?.TransactionManager.TopTransaction?.Track(this);
        }

        /// <summary>Reported when a transaction that opened the object for write ends.</summary>
        public event ObjectClosedEventHandler ObjectClosed;
        internal void OnClosed() => ObjectClosed?.Invoke(this, new ObjectClosedEventArgs(ObjectId));

        internal void OnModified()
        {
            Modified?.Invoke(this, EventArgs.Empty);
            Database?.OnObjectModified();
        }

        /// <summary>Reads what the drawing file holds for this object beside its attributes (vertices, rows…).</summary>
        internal virtual void ReadChildren(System.Xml.Linq.XElement e, Func<string, ObjectId> resolve) { }
        /// <summary>Writes what <see cref="ReadChildren"/> reads.</summary>
        internal virtual void WriteChildren(System.Xml.Linq.XElement e) { }
    }

    public abstract partial class Entity : DBObject
    {
        /// <summary>What draws the entity (the entity itself).</summary>
        [XmlIgnore] public GraphicsInterface.Drawable Drawable => this;
        public string Layer { get; set; } = "0";
        [XmlIgnore]
        public ObjectId LayerId
        {
            get => Database?.GetSymbolTable<LayerTable>().GetRecordId(Layer) ?? ObjectId.Null;
            set => Layer = ((LayerTableRecord)value.Object).Name;
        }
        public int ColorIndex { get; set; } = 256;
        [XmlIgnore]
        public Colors.Color Color
        {
            get => Colors.Color.FromColorIndex(ColorIndex == 256 ? Colors.ColorMethod.ByLayer : Colors.ColorMethod.ByAci, (short)ColorIndex);
            set => ColorIndex = value.ColorIndex;
        }
        [XmlIgnore]
        public ObjectId BlockId => OwnerId;
        public void SetLayerId(ObjectId layerId, bool doSubents) => LayerId = layerId;
        /// <summary>The box that holds the entity; kinds whose extents the stand-in does not know have none.</summary>
        [XmlIgnore]
        public virtual Extents3d GeometricExtents => throw new Exception(ErrorStatus.NotApplicable, "No extents.");
        public string Linetype { get; set; } = "ByLayer";
        /// <summary>The stand-in keeps no linetype table: the id is only what was set.</summary>
        [XmlIgnore] public ObjectId LinetypeId { get; set; }
        public double LinetypeScale { get; set; } = 1.0;
        public LineWeight LineWeight { get; set; } = LineWeight.ByLayer;
        public string PlotStyleName { get; set; } = "ByLayer";
        [XmlIgnore] public Colors.Transparency Transparency { get; set; } = Colors.Transparency.ByLayer;

        /// <summary>Adds the simpler entities that this one is made of; an entity with none cannot be exploded.</summary>
        public virtual void Explode(DBObjectCollection entitySet) => throw new Exception(ErrorStatus.NotApplicable);
        public bool Visible { get; set; } = true;

        /// <summary>The entity's geometry in plan, for the kinds whose geometry the stand-in knows (see PlanPath).</summary>
        internal virtual PlanPath Path => null;

        /// <summary>The entity's snap points of one mode near the pick point: ends are the vertices of its path,
        /// the nearest point is the point of its path nearest the pick (none for kinds without geometry).</summary>
        public virtual void GetObjectSnapPoints(ObjectSnapModes snapMode, int gsSelectionMark, Point3d pickPoint, Point3d lastPoint,
            Matrix3d viewTransform, Point3dCollection snapPoints, IntegerCollection geometryIds)
        {
            var path = Path;
            if (path == null || path.Points.Count == 0) return;
            if (snapMode == ObjectSnapModes.ModeEnd) foreach (var p in path.Points) snapPoints.Add(p);
            if (snapMode == ObjectSnapModes.ModeNear) snapPoints.Add(path.ClosestPoint(pickPoint, false));
        }

        /// <summary>Where the entity crosses another in plan, with this entity's elevations there (both must have geometry
        /// in the stand-in); the stand-in extends neither.</summary>
        public void IntersectWith(Entity entityPointer, Intersect intersectType, Point3dCollection points, IntPtr thisGraphicSystemMarker, IntPtr otherGraphicSystemMarker)
        {
            if (Path == null || entityPointer.Path == null) throw new Exception(ErrorStatus.NotApplicable, "No geometry to intersect.");
            foreach (var p in Path.Crossings(entityPointer.Path)) points.Add(p);
        }
    }

    public enum Intersect { OnBothOperands = 0 }

    /// <summary>A curve; the kinds whose geometry the stand-in knows give it as a path in plan (see PlanPath).</summary>
    public abstract partial class Curve : Entity
    {
        public virtual Point3d StartPoint { get; set; }
        public virtual Point3d EndPoint { get; set; }

        private PlanPath Known => Path ?? throw new Exception(ErrorStatus.NotApplicable, "The curve has no geometry.");

        public virtual double StartParam => 0;
        public virtual double EndParam => Known.SegmentCount;
        public Point3d GetClosestPointTo(Point3d givenPoint, bool extend) => Known.ClosestPoint(givenPoint, extend);
        /// <summary>The point nearest the given one when looking along the direction (the stand-in looks along Z: in plan).</summary>
        public Point3d GetClosestPointTo(Point3d givenPoint, Vector3d direction, bool extend) => Known.ClosestPoint(givenPoint, extend);
        public double GetParameterAtPoint(Point3d point) =>
            Known.TryLocate(point, out var i, out var t) ? PlanPath.Parameter(i, t) : throw new Exception(ErrorStatus.InvalidInput, "The point is not on the curve.");
        public Point3d GetPointAtParameter(double value) => Known.PointAtParameter(value);
        public double GetDistAtPoint(Point3d point) =>
            Known.TryLocate(point, out var i, out var t) ? Known.DistanceAt(i, t) : throw new Exception(ErrorStatus.InvalidInput, "The point is not on the curve.");

        /// <summary>The curve projected along the direction onto the plane: the stand-in projects on a horizontal plane along Z.</summary>
        public virtual Curve GetProjectedCurve(Plane planeToProjectOn, Vector3d projectDirection)
        {
            var path = Known;
            var projected = new Polyline { Elevation = planeToProjectOn.Origin.Z, Closed = path.Closed };
            for (int i = 0; i < path.Points.Count; i++) projected.AddVertexAt(i, new Point2d(path.Points[i].X, path.Points[i].Y), path.Bulges[i], 0, 0);
            return projected;
        }

        /// <summary>A line for each straight segment, an arc for each curved one.</summary>
        public override void Explode(DBObjectCollection entitySet)
        {
            var path = Known;
            for (int i = 0; i < path.SegmentCount; i++)
            {
                if (!path.IsArc(i)) { entitySet.Add(new Line(path.Start(i), path.End(i))); continue; }
                var (center, radius, start, sweep) = path.Arc(i);
                double from = sweep > 0 ? start : start + sweep;
                entitySet.Add(new Arc(new Point3d(center.X, center.Y, path.Start(i).Z), radius, from, from + Math.Abs(sweep)));
            }
        }
    }

    public partial class Line : Curve
    {
        public Line() { }
        public Line(Point3d start, Point3d end) { StartPoint = start; EndPoint = end; }
        private Point3d start, end;
        public override Point3d StartPoint { get => start; set => start = value; }
        public override Point3d EndPoint { get => end; set => end = value; }
        internal override PlanPath Path => new PlanPath(new[] { start, end }, null, false);
        public Vector3d Delta => EndPoint - StartPoint;
        public double Length => Delta.Length;
        public double Angle => new Vector2d(Delta.X, Delta.Y).Angle;
    }

    public partial class DBPoint : Entity
    {
        public DBPoint() { }
        public DBPoint(Point3d position) { Position = position; }
        public Point3d Position { get; set; }

        public override void GetObjectSnapPoints(ObjectSnapModes snapMode, int gsSelectionMark, Point3d pickPoint, Point3d lastPoint,
            Matrix3d viewTransform, Point3dCollection snapPoints, IntegerCollection geometryIds)
        {
            if (snapMode == ObjectSnapModes.ModeNode || snapMode == ObjectSnapModes.ModeNear) snapPoints.Add(Position);
        }
    }

    public abstract partial class SymbolTableRecord : DBObject
    {
        public string Name { get; set; }
    }

    public abstract partial class SymbolTable : DBObject, IEnumerable<ObjectId>
    {
        internal readonly List<SymbolTableRecord> Records = new List<SymbolTableRecord>();
        internal ObjectId GetRecordId(string name) =>
            Records.FirstOrDefault(r => !r.IsErased && string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase))?.ObjectId ?? ObjectId.Null;
        public bool Has(string name) => !GetRecordId(name).IsNull;
        public ObjectId this[string name]
        {
            get { var id = GetRecordId(name); if (id.IsNull) throw new Exception(ErrorStatus.KeyNotFound); return id; }
        }
        public ObjectId Add(SymbolTableRecord record)
        {
            Database.AddObject(record, ObjectId);
            Records.Add(record);
            return record.ObjectId;
        }
        public IEnumerator<ObjectId> GetEnumerator() => Records.Where(r => !r.IsErased).Select(r => r.ObjectId).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class LayerTable : SymbolTable { }
    public partial class LayerTableRecord : SymbolTableRecord
    {
        public int ColorIndex { get; set; } = 7;
        public bool IsFrozen { get; set; }
        /// <summary>The stand-in keeps no linetype table: the id is only what was set.</summary>
        [XmlIgnore] public ObjectId LinetypeObjectId { get; set; }
        public LineWeight LineWeight { get; set; } = LineWeight.LineWeight025;
        public string PlotStyleName { get; set; } = "Normal";
        [XmlIgnore] public Colors.Transparency Transparency { get; set; } = new Colors.Transparency(255);
        [XmlIgnore]
        public Colors.Color Color { get => Colors.Color.FromColorIndex(Colors.ColorMethod.ByAci, (short)ColorIndex); set => ColorIndex = value.ColorIndex; }
    }

    public partial class BlockTable : SymbolTable { }
    public partial class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";
        public const string PaperSpace = "*Paper_Space";
        internal readonly List<Entity> Entities = new List<Entity>();
        [XmlIgnore] public bool IsLayout => Name.StartsWith("*", StringComparison.Ordinal);
        /// <summary>NotAnXref for a block of the drawing; an xref's state otherwise.</summary>
        public XrefStatus XrefStatus { get; set; }
        /// <summary>The layout whose space this block is (null for other blocks).</summary>
        [XmlIgnore] public ObjectId LayoutId => Database?.ObjectsOf<Layout>().FirstOrDefault(l => l.BlockTableRecordId == ObjectId)?.ObjectId ?? ObjectId.Null;
        public ObjectId AppendEntity(Entity entity)
        {
            Database.AddObject(entity, ObjectId);
            Entities.Add(entity);
            return entity.ObjectId;
        }
        public IEnumerator<ObjectId> GetEnumerator() => Entities.Where(e => !e.IsErased).Select(e => e.ObjectId).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        /// <summary>Moves the entities from their block into this one.</summary>
        public void AssumeOwnershipOf(ObjectIdCollection entityIds)
        {
            foreach (ObjectId id in entityIds)
            {
                var entity = (Entity)id.Object;
                if (entity.OwnerId.Object is BlockTableRecord old) old.Entities.Remove(entity);
                entity.OwnerId = ObjectId;
                Entities.Add(entity);
            }
        }
        /// <summary>The references that insert this block (erased ones too when asked).</summary>
        public ObjectIdCollection GetBlockReferenceIds(bool directOnly, bool includeErased) =>
            new ObjectIdCollection(Database.Objects.OfType<BlockReference>().Where(r => r.BlockTableRecord == ObjectId && (includeErased || !r.IsErased)).Select(r => r.ObjectId).ToArray());
    }

    /// <summary>An open drawing: every object by handle, its symbol tables and its transactions.</summary>
    public partial class Database : IDisposable
    {
        private readonly Dictionary<long, DBObject> objects = new Dictionary<long, DBObject>();
        private readonly Dictionary<Type, SymbolTable> tables = new Dictionary<Type, SymbolTable>();
        private long nextHandle = 1;

        public Database() : this(true, false) { }
        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            TransactionManager = new TransactionManager();
            AddTable(new BlockTable(), typeof(BlockTableRecord));
            AddTable(new LayerTable(), typeof(LayerTableRecord));
            var blocks = GetSymbolTable<BlockTable>();
            blocks.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
            blocks.Add(new BlockTableRecord { Name = BlockTableRecord.PaperSpace });
            GetSymbolTable<LayerTable>().Add(new LayerTableRecord { Name = "0" });
            Clayer = GetSymbolTable<LayerTable>()["0"];
            IsModified = false;
        }

        private void AddTable(SymbolTable table, Type recordType)
        {
            AddObject(table, ObjectId.Null);
            tables[recordType] = table;
        }
        internal T GetSymbolTable<T>() where T : SymbolTable => tables.Values.OfType<T>().First();
        internal SymbolTable TableOf(Type recordType)
        {
            var table = tables.FirstOrDefault(t => t.Key.IsAssignableFrom(recordType)).Value;
            // Tables that not every drawing uses are made when first asked for.
            if (table == null && recordType == typeof(RegAppTableRecord)) AddTable(table = new RegAppTable(), recordType);
            if (table == null && recordType == typeof(ViewportTableRecord)) AddTable(table = new ViewportTable(), recordType);
            return table;
        }

        public TransactionManager TransactionManager { get; }
        public string Filename { get; internal set; } = "";
        public ObjectId BlockTableId => GetSymbolTable<BlockTable>().ObjectId;
        public ObjectId LayerTableId => GetSymbolTable<LayerTable>().ObjectId;
        public ObjectId Clayer { get; set; }
        public ObjectId CurrentSpaceId => GetSymbolTable<BlockTable>()[BlockTableRecord.ModelSpace];
        public ObjectId RegAppTableId => TableOf(typeof(RegAppTableRecord)).ObjectId;
        /// <summary>The viewport table, with the active viewport's record "*Active" (both made when first asked for).</summary>
        public ObjectId ViewportTableId
        {
            get
            {
                var table = TableOf(typeof(ViewportTableRecord));
                if (!table.Has("*Active")) table.Add(new ViewportTableRecord { Name = "*Active" });
                return table.ObjectId;
            }
        }
        public ObjectId CurrentViewportTableRecordId => ((SymbolTable)ViewportTableId.Object)["*Active"];
        public bool TileMode { get; set; } = true;
        /// <summary>The database's COM object.</summary>
        public object AcadDatabase => new Interop.Common.AcadDatabaseClass(this);
        /// <summary>The viewports of the current layout (paper space viewports).</summary>
        public ObjectIdCollection GetViewports(bool includeAll) => new ObjectIdCollection(ObjectsOf<Viewport>().Select(v => v.ObjectId).ToArray());

        /// <summary>Copies the objects into the block of another drawing (their layers too), recording each copy's id in the mapping.</summary>
        public void WblockCloneObjects(ObjectIdCollection identifiers, ObjectId id, IdMapping mapping, DuplicateRecordCloning cloning, bool deferTranslation)
        {
            var owner = (BlockTableRecord)id.Object;
            var layers = owner.Database.GetSymbolTable<LayerTable>();
            foreach (ObjectId source in identifiers)
            {
                var copy = DrawingFile.Clone(source.Object);
                if (copy is Entity entity)
                {
                    if (!layers.Has(entity.Layer)) layers.Add((LayerTableRecord)DrawingFile.Clone(((Entity)source.Object).LayerId.Object));
                    owner.AppendEntity(entity);
                }
                else owner.Database.AddObject(copy, id);
                mapping.Add(new IdPair(source, copy.ObjectId));
            }
        }
        /// <summary>The version that the drawing file was saved in.</summary>
        public DwgVersion OriginalFileVersion { get; internal set; } = DwgVersion.AC1032;
        /// <summary>Changed since it was opened or saved (the DBMOD system variable).</summary>
        internal bool IsModified { get; set; }
        /// <summary>The name of the current layout (see LayoutManager).</summary>
        internal string CurrentLayout { get; set; } = "Model";
        private DBDictionary namedObjects;
        /// <summary>The named objects dictionary (outside the drawing file): the stand-in's holds no entries.</summary>
        public ObjectId NamedObjectsDictionaryId => (namedObjects ?? (namedObjects = new DBDictionary { Database = this })).ObjectId;

        public event ObjectEventHandler ObjectAppended;
        public event ObjectEventHandler ObjectModified;
        public event ObjectErasedEventHandler ObjectErased;

        /// <summary>Every object of the drawing, in handle order.</summary>
        internal IEnumerable<DBObject> Objects => objects.Values.OrderBy(o => o.Handle.Value).ToList();
        /// <summary>The live objects of type T, in handle order.</summary>
        internal IEnumerable<T> ObjectsOf<T>() => Objects.Where(o => !o.IsErased).OfType<T>();

        internal void AddObject(DBObject obj, ObjectId owner)
        {
            if (obj.Database == this) return;
            if (obj.Database != null) throw new Exception(ErrorStatus.InvalidInput, "The object belongs to another drawing.");
            obj.Database = this;
            obj.Handle = new Handle(nextHandle++);
            obj.OwnerId = owner;
            objects[obj.Handle.Value] = obj;
            obj.IsWriteEnabled = true;
            TransactionManager.TopTransaction?.Created(obj);
            IsModified = true;
            ObjectAppended?.Invoke(this, new ObjectEventArgs());
        }
        internal void RemoveObject(DBObject obj)
        {
            objects.Remove(obj.Handle.Value);
            if (obj.OwnerId.Object is BlockTableRecord btr) btr.Entities.Remove(obj as Entity);
            if (obj.OwnerId.Object is SymbolTable table) table.Records.Remove(obj as SymbolTableRecord);
            obj.Database = null;
        }
        internal void Rehandle(DBObject obj, long handle)
        {
            if (objects.TryGetValue(handle, out var other) && other != obj)
            {
                // Another object holds that handle (a default table or record): it moves to a new one.
                other.Handle = new Handle(Math.Max(nextHandle, handle + 1));
                objects[other.Handle.Value] = other;
                nextHandle = other.Handle.Value + 1;
            }
            objects.Remove(obj.Handle.Value);
            obj.Handle = new Handle(handle);
            objects[handle] = obj;
            nextHandle = Math.Max(nextHandle, handle + 1);
        }
        internal void OnObjectModified() { IsModified = true; ObjectModified?.Invoke(this, new ObjectEventArgs()); }
        internal void OnObjectErased() { IsModified = true; ObjectErased?.Invoke(this, new ObjectErasedEventArgs()); }

        public ObjectId GetObjectId(bool createIfNotFound, Handle handle, int reserved) =>
            objects.TryGetValue(handle.Value, out var o) ? o.ObjectId : ObjectId.Null;

        /// <summary>Reads a drawing file of the stand-in's format (see <see cref="DrawingFile"/>); its survey databases' figure records are written anew.</summary>
        public void ReadDwgFile(string fileName, FileShare share, bool allowCPConversion, string password)
        {
            DrawingFile.Read(this, fileName);
            Filename = fileName;
            foreach (var project in ObjectsOf<Autodesk.AECC.Interop.Survey.AeccSurveyProject>()) Autodesk.AECC.Interop.Survey.SurveyFigureRecords.Write(project);
            IsModified = false;
        }
        /// <summary>Reads a drawing file of the stand-in's format (it reads the whole file, whatever the sharing asked for).</summary>
        public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password) =>
            ReadDwgFile(fileName, FileShare.Read, allowCPConversion, password);
        /// <summary>Lets go of the file read: the stand-in holds none open.</summary>
        public void CloseInput(bool closeFile) { }
        /// <summary>Copies the objects into the model space of the other drawing.</summary>
        public void Wblock(Database outputDatabase, ObjectIdCollection outObjIds, Point3d basePoint, DuplicateRecordCloning duplicateRecordCloning) =>
            WblockCloneObjects(outObjIds, outputDatabase.CurrentSpaceId, new IdMapping(), duplicateRecordCloning, false);
        public event DatabaseIOEventHandler BeginSave;
        public event DatabaseIOEventHandler SaveComplete;

        /// <summary>Writes the drawing file; a version other than the newest is noted in it.</summary>
        public void SaveAs(string fileName, DwgVersion version)
        {
            BeginSave?.Invoke(this, new DatabaseIOEventArgs(fileName));
            DrawingFile.Write(this, fileName, version);
            Filename = fileName;
            IsModified = false;
            SaveComplete?.Invoke(this, new DatabaseIOEventArgs(fileName));
        }

        /// <summary>A new drawing holding a copy of this one's model space (paper layouts stay out).</summary>
        public Database Wblock()
        {
            var db = DrawingFile.Copy(this);
            foreach (var btr in db.ObjectsOf<BlockTableRecord>().Where(b => b.IsLayout && b.ObjectId != db.CurrentSpaceId).ToList())
                foreach (var e in btr.Entities.ToList()) db.RemoveObject(e);
            foreach (var layout in db.ObjectsOf<Layout>().ToList()) db.RemoveObject(layout);
            return db;
        }

        /// <summary>The drawing and its xrefs: the first node is the drawing itself, then one node per xref block.</summary>
        public XrefGraph GetHostDwgXrefGraph(bool includeGhosts) =>
            new XrefGraph(ObjectsOf<BlockTableRecord>().Where(b => b.XrefStatus != XrefStatus.NotAnXref));

        /// <summary>Binds the xref blocks: they become blocks of the drawing.</summary>
        public void BindXrefs(ObjectIdCollection xrefIds, bool insertBind)
        {
            foreach (var id in xrefIds) ((BlockTableRecord)id.Object).XrefStatus = XrefStatus.NotAnXref;
        }

        /// <summary>Detaches the xref: its block goes.</summary>
        public void DetachXref(ObjectId xrefId) => xrefId.Object.Erase();
        public void Dispose() { }
    }

    public enum DwgVersion { Current = 0, Newest = 0, AC1015 = 23, AC1800 = 25, AC1021 = 27, AC1024 = 29, AC1027 = 31, AC1032 = 33 }

    public partial class Transaction : IDisposable
    {
        private readonly TransactionManager manager;
        private readonly List<DBObject> written = new List<DBObject>();
        private readonly List<DBObject> created = new List<DBObject>();
        private bool done;
        internal Transaction(TransactionManager manager) { this.manager = manager; }

        internal void Track(DBObject obj) { if (!written.Contains(obj)) written.Add(obj); }
        internal void Created(DBObject obj) => created.Add(obj);

        public virtual DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false);
        public virtual DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer) => GetObject(id, mode, openErased);
        public virtual DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
        {
            if (id.IsNull) throw new Exception(ErrorStatus.NullObjectId);
            if (id.IsErased && !openErased) throw new Exception(ErrorStatus.WasErased);
            var obj = id.Object;
            if (mode == OpenMode.ForWrite) { obj.IsWriteEnabled = true; Track(obj); }
            return obj;
        }
        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (!add) return;
            if (!created.Contains(obj)) created.Add(obj);
        }
        /// <summary>Ends the transaction; the objects opened for write report that they were modified.</summary>
        public virtual void Commit()
        {
            if (done) return;
            done = true;
            manager.End(this);
            foreach (var o in written.Except(created).Where(o => o.Database != null)) o.OnModified();
            foreach (var o in written.Except(created).Where(o => o.Database != null)) o.OnClosed();
        }
        /// <summary>Ends the transaction, taking the objects that it added out of the drawing again.</summary>
        public virtual void Abort()
        {
            if (done) return;
            done = true;
            manager.End(this);
            foreach (var o in created.Where(o => o.Database != null)) o.Database.RemoveObject(o);
        }
        public void Dispose() => Abort();
    }

    public partial class OpenCloseTransaction : Transaction
    {
        internal OpenCloseTransaction(TransactionManager manager) : base(manager) { }
    }

    public partial class TransactionManager
    {
        private readonly Stack<Transaction> stack = new Stack<Transaction>();
        internal TransactionManager() { }
        public Transaction TopTransaction => stack.Count == 0 ? null : stack.Peek();
        public Transaction StartTransaction() { var t = new Transaction(this); stack.Push(t); return t; }
        public OpenCloseTransaction StartOpenCloseTransaction() { var t = new OpenCloseTransaction(this); stack.Push(t); return t; }
        public DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
        {
            if (TopTransaction == null) throw new Exception(ErrorStatus.NoActiveTransactions);
            return TopTransaction.GetObject(id, mode, openErased);
        }
        public void Dispose() { }
        internal void End(Transaction t)
        {
            if (stack.Contains(t)) { while (stack.Pop() != t) { } }
        }
    }

    /// <summary>The host's services: the working drawing and the registry root of the product.</summary>
    public partial class HostApplicationServices
    {
        public static HostApplicationServices Current { get; } = new HostApplicationServices();
        public static Database WorkingDatabase { get; set; }
        public string UserRegistryProductRootKey => @"Software\CadHost\R24.0\ACAD-0001:409";
        public string MachineRegistryProductRootKey => @"Software\CadHost\R24.0\ACAD-0001:409";
    }

    public abstract partial class DBObject
    {
        /// <summary>A copy of the object outside any drawing (what the drawing file keeps of it, ids aside).</summary>
        public object Clone() => DrawingFile.Clone(this);

        /// <summary>The object's COM wrapper (see Interop/).</summary>
        [XmlIgnore] public object AcadObject => new Interop.ComEntity();
    }

    public partial class Database
    {
        /// <summary>The current dimension style (the stand-in has no dimension style table: a null id).</summary>
        public ObjectId Dimstyle { get; set; }
    }

    public abstract partial class Entity
    {
        /// <summary>The entity's box as a drawable tells it; none for kinds whose extents the stand-in does not know.</summary>
        [XmlIgnore]
        public override Extents3d? Bounds
        {
            get { try { return GeometricExtents; } catch (System.Exception) { return null; } }
        }
    }

    public partial class Line
    {
        public void TransformBy(Matrix3d transform)
        {
            StartPoint = StartPoint.TransformBy(transform);
            EndPoint = EndPoint.TransformBy(transform);
        }
        [XmlIgnore] public override Extents3d GeometricExtents => Extents3d.Of(StartPoint, EndPoint);
    }

    public partial class TransactionManager
    {
        /// <summary>Asks for the screen to be updated when the transaction ends: the stand-in has no screen.</summary>
        public void QueueForGraphicsFlush() { }
    }
}

namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod { ByLayer = 0xC0, ByBlock = 0xC1, ByColor = 0xC2, ByAci = 0xC3, None = 0xC8 }

    /// <summary>A colour by index (the stand-in keeps the index).</summary>
    public partial class Color
    {
        private Color(ColorMethod method, short index) { ColorMethod = method; ColorIndex = index; }
        public ColorMethod ColorMethod { get; }
        public short ColorIndex { get; }
        public static Color FromColorIndex(ColorMethod method, short index) =>
            new Color(method, method == ColorMethod.ByLayer ? (short)256 : method == ColorMethod.ByBlock ? (short)0 : index);

        /// <summary>A true colour (see FromRgb).</summary>
        public static Color FromColor(System.Drawing.Color color) => FromRgb(color.R, color.G, color.B);
        /// <summary>Colours from colour books: the stand-in has none.</summary>
        public string BookName => string.Empty;
        public string ColorName => string.Empty;
        public bool HasBookName => false;
        public bool IsByLayer => ColorMethod == ColorMethod.ByLayer;
        public bool IsByBlock => ColorMethod == ColorMethod.ByBlock;
        public override string ToString() => IsByLayer ? "BYLAYER" : IsByBlock ? "BYBLOCK" : ColorIndex.ToString();
    }

}

namespace Autodesk.AutoCAD.Colors
{
    /// <summary>Colours by RGB: the stand-in's own index palette (1-7 the basic colours red … white, 8-9 and
    /// 250-255 greys, 10-249 24 hues in ten shades); a true colour keeps the nearest index of that palette
    /// (black, like white, is 7).</summary>
    public partial class Color
    {
        private System.Drawing.Color rgb;
        public static Color FromRgb(byte red, byte green, byte blue)
        {
            var wanted = System.Drawing.Color.FromArgb(red, green, blue);
            short best = 7;
            if (red == 0 && green == 0 && blue == 0) return new Color(ColorMethod.ByColor, best) { rgb = wanted };
            for (short i = 1; i < 256; i++)
                if (Distance(Palette(i), wanted) < Distance(Palette(best), wanted)) best = i;
            return new Color(ColorMethod.ByColor, best) { rgb = wanted };
        }
        public System.Drawing.Color ColorValue => ColorMethod == ColorMethod.ByColor ? rgb : Palette(ColorIndex);
        private static int Distance(System.Drawing.Color a, System.Drawing.Color b) =>
            (a.R - b.R) * (a.R - b.R) + (a.G - b.G) * (a.G - b.G) + (a.B - b.B) * (a.B - b.B);
        private static System.Drawing.Color Palette(short index)
        {
            int[] basic = { 0x000000, 0xFF0000, 0xFFFF00, 0x00FF00, 0x00FFFF, 0x0000FF, 0xFF00FF, 0xFFFFFF, 0x808080, 0xC0C0C0 };
            if (index < 10 && index >= 0) return System.Drawing.Color.FromArgb(basic[index] | unchecked((int)0xFF000000));
            if (index >= 250) { var g = 51 + (index - 250) * 40; return System.Drawing.Color.FromArgb(g, g, g); }
            int hue = (index - 10) / 10 * 15, shade = (index - 10) % 10;
            double v = 1.0 - shade / 2 * 0.175, sat = shade % 2 == 0 ? 1.0 : 0.5, h = hue / 60.0, f = h - Math.Floor(h);
            double p = v * (1 - sat), q = v * (1 - sat * f), t = v * (1 - sat * (1 - f));
            var (r, gr, b) = ((int)h % 6) switch { 0 => (v, t, p), 1 => (q, v, p), 2 => (p, v, t), 3 => (p, q, v), 4 => (t, p, v), _ => (v, p, q) };
            return System.Drawing.Color.FromArgb((int)Math.Round(r * 255), (int)Math.Round(gr * 255), (int)Math.Round(b * 255));
        }
    }
}
