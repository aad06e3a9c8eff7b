using System;
using System.Collections.Generic;
using System.IO;

namespace Autodesk.Civil.AeccExportToDwgDgn.Source
{
    /// <summary>
    /// The host's DGN setups file (an INI file): the [EXPORTSECTION] that the export rewrites, and
    /// one section per mapping setup, named by it, whose lines BOOK|:COLOR=INDEX map colour book
    /// colours to colour indexes.
    /// </summary>
    class DgnSetupsIniFile
    {
        private static DgnSetupsIniFile _global;

        /// <summary>The setups file of the host, read once (null reads it again).</summary>
        internal static DgnSetupsIniFile GlobalDgnSetupsIniFile
        {
            get { return _global ?? (_global = new DgnSetupsIniFile(Utils.GetDgnMappingFilePath())); }
            set { _global = value; }
        }

        internal readonly List<DgnMappingSetup> _dgnMappingSetups = new List<DgnMappingSetup>();

        internal DgnSetupsIniFile(string iniFile)
        {
            if (!File.Exists(iniFile))
            {
                return;
            }
            DgnMappingSetup setup = null;
            foreach (string raw in File.ReadAllLines(iniFile))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2);
                    setup = name == "EXPORTSECTION" ? null : new DgnMappingSetup { Name = name };
                    if (setup != null)
                    {
                        _dgnMappingSetups.Add(setup);
                    }
                }
                else if (setup != null && line.Contains("="))
                {
                    setup.DwgToDgnColors[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
                }
            }
        }
    }

    /// <summary>A mapping setup of the DGN setups file: its colour book colours mapped to colour indexes.</summary>
    class DgnMappingSetup
    {
        public string Name { get; set; }
        public Dictionary<string, string> DwgToDgnColors { get; } = new Dictionary<string, string>();
    }
}
