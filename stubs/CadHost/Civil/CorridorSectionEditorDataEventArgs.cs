// Stand-in of the corridor section editor's event data: what changed.
using System;

namespace Autodesk.Civil.AeccUiMgd.Roadway
{
    public partial class CorridorSectionEditorDataEventArgs : EventArgs
    {
        internal CorridorSectionEditorDataEventArgs(DataEventType eventType) { EventType = eventType; }
        public DataEventType EventType { get; }
    }
}
