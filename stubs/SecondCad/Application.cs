// Stand-in of the second CAD program's COM application, in process: it starts a session of the
// program, opens a drawing or design file, runs key-ins, saves the file as a design file of the
// given format and quits. Before a drawing is opened, the configuration variables _DWGOPEN_SEED,
// _DWGOPEN_DWS and _DWGOPEN_REMAP may name the seed file, the standards file and the remapping
// file of the conversion: the seed gives the design file its start, the other two are recorded in it,
// as is the active workset.
using System.Collections.Generic;
using Bentley.MstnPlatformNET;

namespace Bentley.Interop.MicroStationDGN
{
    public enum MsdDesignFileFormat { V7 = 1, V8 = 2 }

    public partial class Application
    {
        private readonly Session session;

        public Application() { session = Session.Start(System.Console.Out); }

        public bool Visible { get; set; }
        /// <summary>The program's version: 10 and later are the editions with workspaces and worksets.</summary>
        public string Version => "10.0";
        public Workspace ActiveWorkspace => new Workspace(session);
        public CadInputQueue CadInputQueue => new CadInputQueue(session);
        public DesignFile ActiveDesignFile => session.ActiveFile == null ? null : new DesignFile(session);

        public DesignFile OpenDesignFile(string fileName, bool readOnly)
        {
            session.Open(fileName, readOnly);
            return ActiveDesignFile;
        }

        public void Quit() => session.Quit();
    }

    public partial class Workspace
    {
        private readonly Session session;
        internal Workspace(Session session) { this.session = session; }

        public string ConfigurationVariableValue(string name) =>
            session.Variables.TryGetValue(name, out var value) ? value : string.Empty;

        public void AddConfigurationVariable(string name, string value, bool locked) => session.Variables[name] = value;
    }

    public partial class CadInputQueue
    {
        private readonly Session session;
        internal CadInputQueue(Session session) { this.session = session; }
        public void SendKeyin(string keyin) => session.Keyin(keyin);
    }

    public partial class DesignFile
    {
        private readonly Session session;
        internal DesignFile(Session session) { this.session = session; }

        public void SaveAs(string newFileName, bool overwrite, MsdDesignFileFormat format)
        {
            var file = session.ActiveFile;
            if (!overwrite && System.IO.File.Exists(newFileName)) throw new System.IO.IOException("The file exists: " + newFileName);
            if (!file.IsDesignFile)
            {
                file["Standards"] = Value("_DWGOPEN_DWS");
                file["Remapping"] = Value("_DWGOPEN_REMAP");
                // A design file made in the program belongs to the active workset, unless one was written into it.
                if (file["WorkSet"] == null && session.ActiveWorkSet != null) session.ActiveWorkSet.WorkSetInfo.Write(file);
            }
            file.SaveAs(newFileName, format.ToString(), file.IsDesignFile ? null : Value("_DWGOPEN_SEED"));
        }

        private string Value(string name) => session.Variables.TryGetValue(name, out var v) && v.Length > 0 ? v : null;
    }
}
