// Stand-in of the host's usage telemetry: a waypoint and its attributes. A reached waypoint is kept in
// memory (Reached); nothing is sent anywhere.
using System.Collections.Generic;

namespace Autodesk.Civil.Internal
{
    public partial class AdpWaypoint
    {
        /// <summary>The waypoints reached in this process, in order.</summary>
        public static readonly List<AdpWaypoint> Reached = new List<AdpWaypoint>();

        public AdpWaypoint(string name) { Name = name; }
        public string Name { get; }
        public Dictionary<string, object> Attributes { get; } = new Dictionary<string, object>();

        /// <summary>The third argument is an option of the host's telemetry; the stand-in keeps the value as given.</summary>
        public void addAttribute(string name, string value, bool option = false) => Attributes[name] = value;
        public void addAttribute(string name, bool value) => Attributes[name] = value;
        public void addAttribute(string name, int value) => Attributes[name] = value;

        public void reached()
        {
            lock (Reached) Reached.Add(this);
        }
    }
}
