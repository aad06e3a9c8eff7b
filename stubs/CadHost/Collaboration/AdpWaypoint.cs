// Stand-in of the collaboration utilities: a telemetry waypoint of the cloud collaboration, which the
// plug-in's proxy reports when it is reached.
using System.Collections.Generic;

namespace AeccCollaborationUtils
{
    public partial class AdpWaypoint
    {
        public AdpWaypoint(string name) { Name = name; }
        public string Name { get; }
        public Dictionary<string, object> Attributes { get; } = new Dictionary<string, object>();

        public void addAttribute(string name, string value) => Attributes[name] = value;
        public void addAttribute(string name, bool value) => Attributes[name] = value;

        public bool isAttribute<T>(string name) => Attributes.TryGetValue(name, out var v) && v is T;
        public T getAttributeValue<T>(string name) => (T)Attributes[name];

        public void reached() => Proxy.Instance?.WayPointReached(this);
    }
}
