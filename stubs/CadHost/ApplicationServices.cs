// Stand-in of the CAD host's application services: the application, its documents and their events, system variables.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Exception = Autodesk.AutoCAD.Runtime.Exception;

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public partial class Application
    {
        protected Application() { }

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
        public static Windows.Window MainWindow { get; } = new Windows.Window();

        internal static readonly Dictionary<string, object> SystemVariables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["CPROFILE"] = "<<Unnamed Profile>>",
            ["QAFLAGS"] = (short)0,
            ["COLORTHEME"] = (short)0,
            ["LUPREC"] = (short)4,
            ["AUPREC"] = (short)0,
            ["OSMODE"] = (short)0,
            ["LWDISPLAY"] = (short)0,
            ["NOMUTT"] = (short)0,
        };

        public static object GetSystemVariable(string name)
        {
            if (!SystemVariables.TryGetValue(name, out var v)) throw new Exception(ErrorStatus.InvalidInput, "Unknown system variable " + name);
            return v;
        }

        public static void SetSystemVariable(string name, object value)
        {
            if (!SystemVariables.TryGetValue(name, out var old)) throw new Exception(ErrorStatus.InvalidInput, "Unknown system variable " + name);
            SystemVariables[name] = old is string ? value.ToString() : Convert.ChangeType(value, old.GetType());
        }

        /// <summary>Redraws the screen: the stand-in's windows redraw themselves.</summary>
        public static void UpdateScreen() { }

        /// <summary>The user's profiles (the stand-in has one profile with default settings).</summary>
        public static UserConfigurationManager UserConfigurationManager { get; } = new UserConfigurationManager();

        /// <summary>The host's alert box: the stand-in prints its text.</summary>
        public static void ShowAlertDialog(string message) => CadHost.Host.Output.WriteLine("** " + message);
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>The application with its user interface services; its core members come from the core application.</summary>
    public partial class Application : Core.Application
    {
        protected Application() { }

        /// <summary>Shows the form as a modal dialog; typed lines act on it (see the start's UiDriver).</summary>
        public static System.Windows.Forms.DialogResult ShowModalDialog(System.Windows.Forms.Form form) => form.ShowDialog();
    }

    public class DocumentCollectionEventArgs : EventArgs
    {
        public DocumentCollectionEventArgs(Document doc) { Document = doc; }
        public Document Document { get; }
    }
    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

    public class DocumentDestroyedEventArgs : EventArgs
    {
        public DocumentDestroyedEventArgs(string fileName) { FileName = fileName; }
        public string FileName { get; }
    }
    public delegate void DocumentDestroyedEventHandler(object sender, DocumentDestroyedEventArgs e);

    /// <summary>The open drawings; the stand-in's start opens one at a time.</summary>
    public partial class DocumentCollection : IEnumerable
    {
        private readonly List<Document> documents = new List<Document>();
        internal DocumentCollection() { }

        public Document MdiActiveDocument { get; private set; }
        public Document CurrentDocument => MdiActiveDocument;
        public int Count => documents.Count;
        public IEnumerator GetEnumerator() => documents.ToList().GetEnumerator();
        public Document GetDocument(Database db) => documents.FirstOrDefault(d => d.Database == db);

        public event DocumentCollectionEventHandler DocumentCreateStarted;
        public event DocumentCollectionEventHandler DocumentCreated;
        public event DocumentCollectionEventHandler DocumentToBeActivated;
        public event DocumentCollectionEventHandler DocumentActivated;
        public event DocumentCollectionEventHandler DocumentBecameCurrent;
        public event DocumentCollectionEventHandler DocumentToBeDeactivated;
        public event DocumentCollectionEventHandler DocumentToBeDestroyed;
        public event DocumentDestroyedEventHandler DocumentDestroyed;

        /// <summary>Opens a drawing file of the stand-in's format and makes it the active document.</summary>
        public Document Open(string fileName, bool forReadOnly)
        {
            var db = new Database(false, false);
            db.ReadDwgFile(fileName, FileShare.Read, false, null);
            return AddDocument(new Document(db, fileName, forReadOnly));
        }

        /// <summary>A new empty drawing.</summary>
        public Document Add(string templateFileName) =>
            AddDocument(new Document(new Database(true, false), "Drawing" + (documents.Count + 1) + ".dwg", false));

        private Document AddDocument(Document doc)
        {
            DocumentCreateStarted?.Invoke(this, new DocumentCollectionEventArgs(doc));
            documents.Add(doc);
            DocumentCreated?.Invoke(this, new DocumentCollectionEventArgs(doc));
            Activate(doc);
            return doc;
        }

        internal void Activate(Document doc)
        {
            if (MdiActiveDocument == doc) return;
            if (MdiActiveDocument != null) DocumentToBeDeactivated?.Invoke(this, new DocumentCollectionEventArgs(MdiActiveDocument));
            DocumentToBeActivated?.Invoke(this, new DocumentCollectionEventArgs(doc));
            MdiActiveDocument = doc;
            HostApplicationServices.WorkingDatabase = doc.Database;
            DocumentBecameCurrent?.Invoke(this, new DocumentCollectionEventArgs(doc));
            DocumentActivated?.Invoke(this, new DocumentCollectionEventArgs(doc));
        }

        internal void Close(Document doc)
        {
            if (!documents.Contains(doc)) return;
            DocumentToBeDestroyed?.Invoke(this, new DocumentCollectionEventArgs(doc));
            documents.Remove(doc);
            if (MdiActiveDocument == doc)
            {
                MdiActiveDocument = null;
                HostApplicationServices.WorkingDatabase = null;
                if (documents.Count > 0) Activate(documents.Last());
            }
            DocumentDestroyed?.Invoke(this, new DocumentDestroyedEventArgs(doc.Name));
        }
    }

    public sealed class DocumentLock : IDisposable
    {
        public void Dispose() { }
    }

    public partial class Document
    {
        internal Document(Database db, string name, bool readOnly)
        {
            Database = db; Name = name; IsReadOnly = readOnly;
            if (string.IsNullOrEmpty(db.Filename)) db.Filename = name;
            Editor = new Editor(this);
        }
        public Database Database { get; }
        public string Name { get; }
        public bool IsReadOnly { get; }
        public Editor Editor { get; }
        public Hashtable UserData { get; } = new Hashtable();
        public DatabaseServices.TransactionManager TransactionManager => Database.TransactionManager;
        public DocumentLock LockDocument() => new DocumentLock();

        /// <summary>Queues the text as if typed: the start runs it once the current command ends.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand) =>
            CadHost.Host.Queue(command);

        public void CloseAndDiscard() => Core.Application.DocumentManager.Close(this);
    }
}
