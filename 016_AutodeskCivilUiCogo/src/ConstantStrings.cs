namespace Autodesk.Civil.UiCogo
{
    /// <summary>
    /// The command group and the global names of the four inverse commands (see CogoInverseCommands).
    /// </summary>
    public static class ConstantStrings
    {
        public const string Cogo_Inverse_Group = "AeccCogoInverse";
        public const string Cogo_Inverse_PP = "AeccCogoInversePP";
        public const string Cogo_Inverse_Cons = "AeccCogoInverseCons";
        public const string Cogo_Inverse_Radial = "AeccCogoInverseRadial";
        public const string Cogo_Inverse_Alignment = "AeccCogoInverseAlignment";
    }

    /// <summary>
    /// The outcome of a command; the balance window names it in a using alias only.
    /// </summary>
    public enum CmdResult
    {
        Succeeded,
        Cancelled,
        Failed,
    }
}
