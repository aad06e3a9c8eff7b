// Stand-in of the host's map of the open cloud drawings and their lock status (kept in memory).
using System;
using System.Collections.Generic;

namespace Autodesk.Civil.Internal
{
    public static partial class CloudDrawingMap
    {
        public enum DrawingStatus { openInCloud, lockedByMe, lockedByOther, couldNotExtendRefLock }

        private static readonly Dictionary<string, (DrawingStatus status, Dictionary<string, string> properties)> drawings =
            new Dictionary<string, (DrawingStatus, Dictionary<string, string>)>(StringComparer.OrdinalIgnoreCase);

        public static void Set(string filePath, DrawingStatus status, Dictionary<string, string> extendedProperties = null) =>
            drawings[filePath] = (status, extendedProperties ?? new Dictionary<string, string>());

        public static void Remove(string filePath) => drawings.Remove(filePath);
    }
}
