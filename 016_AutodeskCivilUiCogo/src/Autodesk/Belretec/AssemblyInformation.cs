using System;
using System.Runtime.CompilerServices;

namespace Autodesk.Belretec
{
    /// <summary>
    /// Without an access modifier the class is internal, and callers compile these const values
    /// directly into their own code.
    /// </summary>
    class AssemblyInformation
    {
        public const String BuildTag = "C3D_2533_20210723_1030";
        public const String Comments = "";
        public const String CompanyName = "Example, Inc.";
        public const String ProductName = "Example Civil 3D";
        /// <summary>
        /// Matches FileVersion.
        /// </summary>
        public const String ProductVersion = "13.3.2533.0";
        public const String LegalTrademarks = "";
        public const String CopyrightNotice = "©Example, Inc. 1998-2021. All rights reserved.";
        public const String FileVersion = "13.3.2533.0";
    }
}
