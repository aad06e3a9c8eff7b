using Microsoft.VisualBasic.CompilerServices;

namespace AeccHydroFeatures.Autodesk.Aecc
{
    /// <summary>
    /// StandardModule marks the class as a Visual Basic module, so Visual Basic callers can use its
    /// members without naming the class.
    /// </summary>
    [StandardModule]
    internal sealed class AssemblyInformation
    {
        public const string BuildTag = "C3D_2533_20210723_1030";
        public const string Comments = "";
        public const string CompanyName = "Example Software, Inc.";
        public const string ProductName = "Example Software Civil 3D";
        public const string ProductVersion = "13.3.2533.0";
        public const string LegalTrademarks = "";
        public const string CopyrightNotice = "©Example Software, Inc. 1998-2021. All rights reserved.";
        public const string FileVersion = "13.3.2533.0";
    }
}
