namespace Autodesk.Belretec
{
  /// <summary>
  /// Contains string constats with build specific information that is copied into the file version resource, which can be seen by right-clicking on the file and examining Properties, then selecting the Details tab.
  /// </summary>
  /// <remarks>
  /// The following information is copied into the file version resource:
  /// <list type="bullet" >
  /// <item>
  ///   Comments = <see cref="Comments"/>.
  /// </item>
  /// <item>
  ///   CompanyName = <see cref="CompanyName"/>.
  /// </item>
  /// <item>
  ///   ProductName = <see cref="ProductName"/>.
  /// </item>
  /// <item>
  ///   ProductVersion = <see cref="ProductVersion"/>.
  /// </item>
  /// <item>
  ///   LegalTrademarks = <see cref="LegalTrademarks"/>.
  /// </item>
  /// <item>
  ///   LegalCopyright = <see cref="CopyrightNotice"/>.
  /// </item>
  /// <item>
  ///   FileVersion = <see cref="FileVersion"/>.
  /// </item>
  /// </list>
  /// </remarks>
  internal class AssemblyInformation
  {
    /// <summary>
    /// Tag used to distinguish between builds.
    /// </summary>
    public const string BuildTag = @"C3D_2533_20210723_1030";
    /// <summary>
    /// <see cref="System.Reflection.AssemblyInformationalVersionAttribute"/>
    /// </summary>
    public const string Comments = @"";
    /// <summary>
    /// <see cref="System.Reflection.AssemblyCompanyAttribute"/>
    /// </summary>
    public const string CompanyName = @"Autodesk, Inc.";
    /// <summary>
    /// <see cref="System.Reflection.AssemblyProductAttribute"/>
    /// </summary>
    public const string ProductName = @"Autodesk Civil 3D";
    /// <summary>
    /// <see cref="System.Reflection.AssemblyInformationalVersionAttribute"/>
    /// </summary>
    public const string ProductVersion = @"13.3.2533.0";
    /// <summary>
    /// <see cref="System.Reflection.AssemblyTrademarkAttribute"/>
    /// </summary>
    public const string LegalTrademarks = @"";
    /// <summary>
    /// <see cref="System.Reflection.AssemblyCopyrightAttribute"/>
    /// </summary>
    public const string CopyrightNotice = @"©Autodesk, Inc. 1998-2021. All rights reserved.";
    /// <summary>
    /// <see cref="System.Reflection.AssemblyFileVersionAttribute"/>
    /// </summary>
    public const string FileVersion = @"13.3.2533.0";
  }
}
