// Stand-in of the CAD host's map from copied objects to their copies.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum DuplicateRecordCloning { NotApplicable = 0, Ignore = 1, Replace = 2, MangleName = 4 }

    public struct IdPair
    {
        public IdPair(ObjectId key, ObjectId value) { Key = key; Value = value; }
        public ObjectId Key { get; }
        public ObjectId Value { get; }
    }

    public partial class IdMapping : Runtime.DisposableWrapper
    {
        private readonly Dictionary<ObjectId, IdPair> pairs = new Dictionary<ObjectId, IdPair>();
        public void Add(IdPair pair) => pairs[pair.Key] = pair;
        /// <summary>The pair of the source id; an object that was not copied gives a null copy id.</summary>
        public IdPair Lookup(ObjectId key) => pairs.TryGetValue(key, out var p) ? p : new IdPair(key, ObjectId.Null);
    }
}
