namespace Autodesk.Belretec
{
    internal class AssemblyInformation
    {
        public const string BuildTag = "C3D_2533_20210723_1030";
        public const string Comments = "";
        public const string CompanyName = "Example Company";
        public const string ProductName = "Example Design Suite";
        public const string ProductVersion = "13.3.2533.0";
        public const string LegalTrademarks = "";
        public const string CopyrightNotice = "©Example Company 1998-2021. All rights reserved.";
		/// <summary>
		/// Set from ProductVersion so the file and product versions stay identical; as const
		/// values, both are copied into any code that references them when it is compiled.
		/// </summary>
		public const string FileVersion = ProductVersion;
    }
}
