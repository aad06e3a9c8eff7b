namespace Autodesk.Belretec
{
    internal class AssemblyInformation
    {
        public const string BuildTag = "C3D_2533_20210723_1030";

        public const string Comments = "";

        public const string CompanyName = "Northwind Software, Inc.";

        public const string ProductName = "Northwind Civil 3D";

        /// <summary>
        /// Matches FileVersion below; both use a four-part dotted version form.
        /// </summary>
        public const string ProductVersion = "13.3.2533.0";

        public const string LegalTrademarks = "";

        public const string CopyrightNotice = "©Northwind Software, Inc. 1998-2021. All rights reserved.";

        public const string FileVersion = "13.3.2533.0";
    }
}
