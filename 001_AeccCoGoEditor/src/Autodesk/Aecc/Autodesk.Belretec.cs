// In the global Autodesk namespace: under AeccCoGoEditor it would hide the host's Autodesk namespace from this part.
namespace Autodesk.Aecc
{
    using global::System;
    using global::System.Reflection;
    using global::Microsoft.VisualBasic;
    using global::Microsoft.VisualBasic.CompilerServices;

    /// <summary>
    /// StandardModule lets Visual Basic callers use these members unqualified, as with a VB Module.
    /// </summary>
    [StandardModule]
    internal sealed class AssemblyInformation
    {
        /// <summary>
        /// Const values are baked into each compiled caller, so callers must be rebuilt after
        /// changing any here.
        /// </summary>
        public const string BuildTag = "C3D_2533_20210723_1030";
        public const string Comments = "";
        public const string CompanyName = "Example Corp.";
        public const string ProductName = "Example Civil 3D";
        public const string ProductVersion = "13.3.2533.0";
        public const string LegalTrademarks = "";
        public const string CopyrightNotice = "©Example Corp. 1998-2021. All rights reserved.";
        public const string FileVersion = "13.3.2533.0";
    }
}
