namespace AeccCollaborationInterop
{
    /// <summary>The names of the collaboration's telemetry waypoints.</summary>
    internal static class WaypointNames
    {
        public const string PluginStartup = "PluginStartup";
    }

    /// <summary>The names of the waypoints' attributes.</summary>
    internal static class WaypointAttributes
    {
        public const string SyncLockOption = "SyncLockOption";
        public const string UnlockRespectModified = "UnlockRespectModified";
    }
}
