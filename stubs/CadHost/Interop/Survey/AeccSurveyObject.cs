// Stand-in of the CAD host's COM interop: the base of the survey database's objects, which the
// stand-in keeps in the drawing (each survey object is an object of the drawing file, owned by its
// project, network, setup or figure).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AECC.Interop.Survey
{
    public abstract class AeccSurveyObject : DBObject
    {
        /// <summary>The survey objects of type T that this one owns, in handle order.</summary>
        internal IEnumerable<T> Children<T>() where T : DBObject =>
            Database == null ? Enumerable.Empty<T>() : Database.ObjectsOf<T>().Where(o => o.OwnerId == ObjectId);

        /// <summary>Adds a new survey object owned by this one.</summary>
        internal T AddChild<T>(T child) where T : DBObject
        {
            Database.AddObject(child, ObjectId);
            return child;
        }

        /// <summary>Writes the object's changes back to the survey database: the stand-in keeps them in the drawing.</summary>
        public void Save() => OnModified();
    }

    /// <summary>A list of survey objects as the survey interfaces hand it out: by index, by name, in order.</summary>
    public interface IAeccSurveyItems<TI> : IEnumerable
    {
        int Count { get; }
        [System.Runtime.CompilerServices.IndexerName("ItemAt")] TI this[int index] { get; }
        TI Item(object index);
        TI FindItem(object name);
    }

    public class AeccSurveyItems<T, TI> : Land.AeccNamedItems<T>, IAeccSurveyItems<TI> where T : TI
    {
        internal AeccSurveyItems(IEnumerable<T> items, Func<T, string> name) : base(items, name) { }
        [System.Runtime.CompilerServices.IndexerName("ItemAt")] public TI this[int index] => At(index);
        public TI Item(object index) => At(index);
        public TI FindItem(object key) => Named(key);
        public IEnumerator GetEnumerator() => Enumerate();
    }
}
