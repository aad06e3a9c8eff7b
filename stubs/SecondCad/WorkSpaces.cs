// Stand-in of the second CAD program's workspaces and worksets (folders and files of its
// configuration, see Session.cs) and of the manager of the active workset.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Bentley.DgnPlatformNET;
using Bentley.MstnPlatformNET;

namespace Bentley.DgnPlatformNET
{
    public partial class DgnWorkSpace
    {
        private readonly string folder;
        internal DgnWorkSpace(string folder) { this.folder = folder; }
        public string Name => Path.GetFileName(folder);
        public IEnumerable<DgnWorkSet> WorkSets =>
            Directory.GetFiles(folder, "*.cfg").OrderBy(f => f, System.StringComparer.Ordinal).Select(f => new DgnWorkSet(Name, Path.GetFileNameWithoutExtension(f))).ToList();
    }

    public partial class DgnWorkSet
    {
        internal DgnWorkSet(string workSpaceName, string name) { WorkSpaceName = workSpaceName; Name = name; }
        public string Name { get; }
        public string WorkSpaceName { get; }
        public WorkSetInfo WorkSetInfo => new WorkSetInfo(this);
    }

    /// <summary>The workset's settings that a design file keeps.</summary>
    public partial class WorkSetInfo
    {
        private readonly DgnWorkSet workSet;
        internal WorkSetInfo(DgnWorkSet workSet) { this.workSet = workSet; }

        /// <summary>Writes the workspace and workset into the design file (saved at once, as the program saves its changes).</summary>
        public void Write(DgnFile file)
        {
            file["WorkSpace"] = workSet.WorkSpaceName;
            file["WorkSet"] = workSet.Name;
            file.Save();
        }
    }
}

namespace Bentley.MstnPlatformNET.Internal
{
    public static partial class WorkSpaceManager
    {
        public static DgnWorkSet ActiveWorkSet
        {
            get => Session.Instance?.ActiveWorkSet;
            set => Session.Instance.ActiveWorkSet = value;
        }

        public static IEnumerable<DgnWorkSpace> FetchWorkSpaces() => Session.Instance.WorkSpaces();
    }
}
