namespace AeccCoGoEditor
{
    /// <summary>How a report column shows: its heading, its number of decimals and whether it shows.</summary>
    public class ColumnSettings
    {
        public string displayName;
        public short percision;
        public bool show = true;

        public ColumnSettings(string sDisplayName, short iPercision)
        {
            displayName = sDisplayName;
            percision = iPercision;
        }
    }
}
