// Stand-in of the CAD host's registry access (an assembly of its own, see HostRegistry.csproj): the keys
// and values that the host itself writes, kept in memory. The product's data folder (DataDir) is the
// folder "Data" beside the start.
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Runtime
{
    public static partial class Registry
    {
        /// <summary>The values of each key, by the key's full path.</summary>
        internal static readonly Dictionary<string, Dictionary<string, object>> Keys =
            new Dictionary<string, Dictionary<string, object>>(StringComparer.OrdinalIgnoreCase)
            {
                [@"HKEY_LOCAL_MACHINE\" + HostApplicationServices.Current.MachineRegistryProductRootKey + @"\AEC\Directories"] =
                    new Dictionary<string, object> { ["DataDir"] = Path.Combine(CadHost.Host.Folder, "Data") + Path.DirectorySeparatorChar },
            };

        public static RegistryKey LocalMachine { get; } = new RegistryKey("HKEY_LOCAL_MACHINE");
    }
}
