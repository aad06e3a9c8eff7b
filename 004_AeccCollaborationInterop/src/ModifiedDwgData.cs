using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace AeccCollaborationInterop
{
    /// <summary>
    /// The cloud drawings saved while open (by file name), so that closing one tells whether it was modified.
    /// </summary>
    internal class ModifiedDwgData
    {
        private readonly HashSet<string> modified = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> toBeDestroyed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The drawing of the active document; a save without its drawing counts for this one.</summary>
        public Database ActivatedDb { get; set; }

        public void Add(Database db)
        {
            db = db ?? ActivatedDb;
            if (db != null) modified.Add(db.Filename);
        }

        public bool IsModified(Database db) => db != null && modified.Contains(db.Filename);

        /// <summary>Notes a modified drawing whose document is about to close.</summary>
        public void ToBeDestroyed(Database db)
        {
            if (IsModified(db)) toBeDestroyed.Add(db.Filename);
        }

        public bool IsTobeDestroyed(string filePath) => toBeDestroyed.Contains(filePath);

        /// <summary>A modified drawing whose document went without the notice that it would close.</summary>
        public bool IsBreakDown(string filePath) => modified.Contains(filePath) && !toBeDestroyed.Contains(filePath);

        public void Remove(string filePath)
        {
            modified.Remove(filePath);
            toBeDestroyed.Remove(filePath);
        }
    }
}
