// Stand-in of the CAD host's user configuration: the current profile's sections and their
// properties, kept in memory (one profile, whose General section names no QNEW template).
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public interface IConfigurationSection
    {
        bool ContainsSubsection(string name);
        IConfigurationSection OpenSubsection(string name);
        object ReadProperty(string name, object defaultValue);
    }

    public partial class UserConfigurationManager
    {
        private readonly ConfigurationSection profile = new ConfigurationSection
        {
            Subsections = { ["General"] = new ConfigurationSection { Properties = { ["QnewTemplate"] = "" } } },
        };
        /// <summary>
        /// Every call returns the same in-memory section, so the stub never reads the user's real
        /// profile, which AutoCAD keeps in the registry.
        /// </summary>
        public IConfigurationSection OpenCurrentProfile() => profile;
    }

    internal class ConfigurationSection : IConfigurationSection
    {
        internal Dictionary<string, ConfigurationSection> Subsections { get; } = new Dictionary<string, ConfigurationSection>(StringComparer.OrdinalIgnoreCase);
        internal Dictionary<string, object> Properties { get; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public bool ContainsSubsection(string name) => Subsections.ContainsKey(name);
        public IConfigurationSection OpenSubsection(string name) => Subsections[name];
        public object ReadProperty(string name, object defaultValue) => Properties.TryGetValue(name, out var v) ? v : defaultValue;
    }
}
