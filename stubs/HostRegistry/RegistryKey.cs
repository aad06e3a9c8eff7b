// Stand-in of a key of the CAD host's registry access (see Registry.cs).
using System;
using System.Linq;

namespace Autodesk.AutoCAD.Runtime
{
    public sealed partial class RegistryKey : IDisposable
    {
        private readonly string path;
        internal RegistryKey(string path) { this.path = path; }

        /// <summary>The subkey, or null when it does not exist.</summary>
        public RegistryKey OpenSubKey(string name)
        {
            var sub = path + @"\" + name.Trim('\\');
            return Registry.Keys.Keys.Any(k => k.Equals(sub, StringComparison.OrdinalIgnoreCase) || k.StartsWith(sub + @"\", StringComparison.OrdinalIgnoreCase))
                ? new RegistryKey(sub) : null;
        }

        /// <summary>The value, or null when the key has no value of that name.</summary>
        public object GetValue(string name) =>
            Registry.Keys.TryGetValue(path, out var values) && values.TryGetValue(name, out var v) ? v : null;

        public void Dispose() { }
    }
}
