// Stand-in of the CAD host's dictionary of named objects.
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class DBDictionary : DBObject
    {
        private readonly Dictionary<string, ObjectId> entries = new Dictionary<string, ObjectId>(System.StringComparer.OrdinalIgnoreCase);
        public bool Contains(string key) => entries.ContainsKey(key);
        public ObjectId GetAt(string key) => entries.TryGetValue(key, out var id) ? id : throw new Exception(ErrorStatus.KeyNotFound);
    }
}
