namespace Autodesk.Belretec 
{
  internal class AssemblyInformation 
  {
    // Build
    public const string BuildTag = "C3D_2533_20210723_1030";
    
    // Cosmetic
    public const string Comments = "";
    
    // Company
    public const string CompanyName = "Autodesk, Inc.";
    
    // Product
    public const string ProductName = "Autodesk Civil 3D";
    /// <summary>
    /// ProductVersion and FileVersion hold the same value, so a change to one needs the same change
    /// to the other.
    /// </summary>
    public const string ProductVersion = "13.3.2533.0";
    public const string LegalTrademarks = "";
    public const string CopyrightNotice = "©Autodesk, Inc. 1998-2021. All rights reserved.";
    public const string FileVersion = "13.3.2533.0";
  }
}
