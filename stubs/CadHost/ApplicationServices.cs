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
            ["ANGBASE"] = 0.0,
            ["CANNOSCALEVALUE"] = 1.0,
        };

        public static object GetSystemVariable(string name)
        {
            if (name.Equals("DBMOD", StringComparison.OrdinalIgnoreCase)) return (short)(DocumentManager.MdiActiveDocument?.Database.IsModified == true ? 1 : 0);
            if (!SystemVariables.TryGetValue(name, out var v)) throw new Exception(ErrorStatus.InvalidInput, "Unknown system variable " + name);
            return v;
        }

        /// <summary>The variable's value, or null when the host has no variable of that name.</summary>
        public static object TryGetSystemVariable(string name) => SystemVariables.TryGetValue(name, out var v) ? v : null;

        public static void SetSystemVariable(string name, object value)
        {
            if (!SystemVariables.TryGetValue(name, out var old)) throw new Exception(ErrorStatus.InvalidInput, "Unknown system variable " + name);
            SystemVariables[name] = old is string ? value.ToString() : Convert.ChangeType(value, old.GetType());
            SystemVariableChanged?.Invoke(null, new SystemVariableChangedEventArgs(name));
        }

        public static event SystemVariableChangedEventHandler SystemVariableChanged;

        /// <summary>The user's profiles (the stand-in has one profile with default settings).</summary>
        public static UserConfigurationManager UserConfigurationManager { get; } = new UserConfigurationManager();

        /// <summary>The host's alert box: the stand-in prints its text.</summary>
        public static void ShowAlertDialog(string message) => CadHost.Host.Output.WriteLine("** " + message);

        /// <summary>Redraws the screen: the stand-in has none.</summary>
        public static void UpdateScreen() { }

        /// <summary>Shows a WPF window beside the host's, or as a modal dialog (WPF does not run under Mono: a
        /// caller that creates a window ends in the runtime's missing-assembly error, which the start reports).</summary>
        public static void ShowModelessWindow(System.Windows.Window window) => window.Show();
        public static bool? ShowModalWindow(System.Windows.Window window) => window.ShowDialog();
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>The application with its user interface services; its core members come from the core application.</summary>
    public partial class Application : Core.Application
    {
        protected Application() { }

        /// <summary>Shows the form as a modal dialog; typed lines act on it (see the start's UiDriver). The start disposes it when the command ends.</summary>
        public static System.Windows.Forms.DialogResult ShowModalDialog(System.Windows.Forms.Form form)
        {
            CadHost.Host.CommandForms.Add(form);
            return form.ShowDialog();
        }

        /// <summary>Opens the help at a topic: the stand-in prints the topic.</summary>
        public static void InvokeHelp(string helpFile, string topic) => CadHost.Host.Output.WriteLine("Help: " + topic);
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

        private Document active;
        /// <summary>The active document; setting it activates that document.</summary>
        public Document MdiActiveDocument { get => active; set => Activate(value); }
        public Document CurrentDocument => MdiActiveDocument;
        public int Count => documents.Count;
        public IEnumerator GetEnumerator() => documents.ToList().GetEnumerator();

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
            Raise(DocumentCreateStarted, new DocumentCollectionEventArgs(doc));
            documents.Add(doc);
            Raise(DocumentCreated, new DocumentCollectionEventArgs(doc));
            Activate(doc);
            return doc;
        }

        internal void Activate(Document doc)
        {
            if (active == doc) return;
            if (MdiActiveDocument != null) Raise(DocumentToBeDeactivated, new DocumentCollectionEventArgs(MdiActiveDocument));
            Raise(DocumentToBeActivated, new DocumentCollectionEventArgs(doc));
            active = doc;
            HostApplicationServices.WorkingDatabase = doc.Database;
            Raise(DocumentBecameCurrent, new DocumentCollectionEventArgs(doc));
            Raise(DocumentActivated, new DocumentCollectionEventArgs(doc));
        }

        internal void Close(Document doc)
        {
            if (!documents.Contains(doc)) return;
            Raise(DocumentToBeDestroyed, new DocumentCollectionEventArgs(doc));
            documents.Remove(doc);
            if (active == doc)
            {
                active = null;
                HostApplicationServices.WorkingDatabase = null;
                if (documents.Count > 0) Activate(documents.Last());
            }
            Raise(DocumentDestroyed, new DocumentDestroyedEventArgs(doc.Name));
        }
    }

    public partial class DocumentCollection
    {
        /// <summary>Calls each handler of a document event; one that fails is reported and the others still run, as the host does.</summary>
        private void Raise(Delegate handlers, EventArgs e)
        {
            if (handlers == null) return;
            foreach (var handler in handlers.GetInvocationList())
            {
                try { handler.DynamicInvoke(this, e); }
                catch (System.Exception x)
                {
                    var error = x is System.Reflection.TargetInvocationException && x.InnerException != null ? x.InnerException : x;
                    CadHost.Host.Output.WriteLine("Error in " + handler.Method.DeclaringType + "." + handler.Method.Name + ": " + error.Message.Split('\n')[0]);
                }
            }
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
        public bool IsReadOnly { get; internal set; }
        public Editor Editor { get; }
        public DatabaseServices.TransactionManager TransactionManager => Database.TransactionManager;
        public DocumentLock LockDocument() => new DocumentLock();
        /// <summary>The undo groups that commands opened (true) and closed (false), in order: the stand-in keeps no undo history.</summary>
        internal List<bool> UndoMarks { get; } = new List<bool>();
        /// <summary>The view changed (zoom, pan); the stand-in has no view to change.</summary>
        public event EventHandler ViewChanged;

        /// <summary>Queues the text as if typed: the start runs it once the current command ends.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand) =>
            CadHost.Host.Queue(command);

        public void CloseAndDiscard() => Core.Application.DocumentManager.Close(this);
    }
}
