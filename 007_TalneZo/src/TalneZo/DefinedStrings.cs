/// <summary>
/// The names of TalneZo.exe's arguments (each written as Name"value"), which 009 writes and
/// TalneZo parses, and the names of the user configuration's variables that it reads.
/// Compiled into both parts.
/// </summary>
static class DefinedStrings
{
    public const string FromDwgFile = "FromDwgFile";
    public const string ToDgnFile = "ToDgnFile";
    public const string SeedFile = "SeedFile";
    public const string DwsFile = "DwsFile";
    public const string UseRemappingFile = "UseRemappingFile";
    public const string RemappingFile = "RemappingFile";
    public const string SelectedDgnVersion = "SelectedDgnVersion";
    public const string OutputLog = "OutputLog";
    public const string HandleMSConfig = "HandleMSConfig";
    public const string ReplacePersonalUcfProcess = "ReplacePersonalUcfProcess";
    public const string RestoreUcfInfoFile = "RestoreUcfInfoFile";
    public const string RunMsSecondTimeProcess = "RunMsSecondTimeProcess";

    public const string USTN_WORKSPACENAME = "_USTN_WORKSPACENAME";
    public const string USTN_WORKSETNAME = "_USTN_WORKSETNAME";
}
