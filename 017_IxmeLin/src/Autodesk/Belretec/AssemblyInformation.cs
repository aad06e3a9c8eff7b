namespace Autodesk.Belretec
{
    /// <summary>
    /// BelretecBuildVersion
    /// </summary>
    internal class AssemblyInformation
    {
        /// <summary>
        /// Build and version constants kept together so assembly attributes and displays share one
        /// source; these values change with each product build.
        /// </summary>
        public const string BuildTag = "C3D_2533_20210723_1030";
        public const string Comments = "";
        public const string CompanyName = "Autodesk, Inc.";
        public const string ProductName = "Autodesk Civil 3D";
        public const string ProductVersion = "13.3.2533.0";
        public const string LegalTrademarks = "";
        public const string CopyrightNotice = "©Autodesk, Inc. 1998-2021. All rights reserved.";
        public const string FileVersion = "13.3.2533.0";
    }
}
