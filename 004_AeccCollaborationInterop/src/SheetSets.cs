namespace AeccCollaborationInterop
{
    /// <summary>
    /// The sheet sets of the connector's drive: their files follow the host's sheet-set manager. The
    /// host stand-in has no sheet-set manager, so there are no events to register with.
    /// </summary>
    internal class SheetSets
    {
        public void RegisterSheetSetMgrEvents() { }

        public void UnRegisterSheetSetMgrEvents() { }
    }
}
