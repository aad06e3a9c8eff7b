// Stand-in of the host's event log: an event prints on the command line.
namespace Autodesk.Civil.Internal
{
    public static partial class Event
    {
        public enum EventType { Warning }

        public static void AddEvent(EventType type, string title, string message) =>
            CadHost.Host.Output.WriteLine(type + ": " + title + ": " + message);
    }
}
