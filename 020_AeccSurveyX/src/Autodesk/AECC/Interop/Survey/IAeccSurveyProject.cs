/*
 * Declares the COM interface for one survey project. It exposes read-only name, path and GUID
 * strings, the networks and figures collections, and the project settings. It also supports
 * looking up and deleting points by number, and has explicit Open and Close calls. Members bind by
 * vtable slot in declaration order, so the reserved gap methods and the sequence of declarations
 * must stay as they are. Dispatch IDs matter only to late-bound callers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Autodesk.AECC.Interop.Survey
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("E938004A-008B-4186-8DF9-3D5372B7DC57")]
    [ComImport()]
    [TypeIdentifier()]
    public interface IAeccSurveyProject : IAeccSurveyBaseObject
    {
        [SpecialName]
        void _VtblGap1_1();
        [DispId(50000100)]
        string Name { [DispId(50000100), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(50000101)]
        string Path { [DispId(50000101), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(50000102)]
        string ProjectGUID { [DispId(50000102), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(50000103)]
        AeccSurveyNetworks Networks { [DispId(50000103), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(50000104)]
        AeccSurveyFigures Figures { [DispId(50000104), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [SpecialName]
        void _VtblGap2_1();
        [DispId(50000106), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AeccSurveyProjectSettings GetProjectSettings();
        [SpecialName]
        void _VtblGap3_1();
        [DispId(50000108), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AeccSurveyPoint GetPointByNumber([In] int nPointNumber);
        [SpecialName]
        void _VtblGap4_2();
        /// <summary>
        /// The result is returned as a VARIANT, so the caller receives a plain object and must
        /// check its runtime type before using it.
        /// </summary>
        [DispId(50000109), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetPointNumbers();
        [DispId(50000113), MethodImpl(MethodImplOptions.InternalCall)]
        void DeletePointByNumber([In] int nPointNumber);
        /// <summary>
        /// This is declared after DeletePointByNumber even though its dispatch ID is lower. Vtable
        /// order follows declaration order, not DispId, so sorting these members by ID would send
        /// early-bound calls to the wrong methods.
        /// </summary>
        [DispId(50000110)]
        double SurveyNullValue { [DispId(50000110), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(50000114), MethodImpl(MethodImplOptions.InternalCall)]
        void Open();
        /// <summary>
        /// Reserves one slot between Open and Close. Close must stay after it to keep its native
        /// position.
        /// </summary>
        [SpecialName]
        void _VtblGap5_1();
        [DispId(50000115), MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
        [DispId(50000116), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AeccSurveyLandXMLXPropertyDefinitionsRoot GetLandXMLXPropertyDefinitionsRoot([In] AeccSurveyFeatureType FeatureType);
        [DispId(50000117), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AeccSurveyUserDefinedXPropertyDefinitions GetUserDefinedXPropertyDefinitions([In] AeccSurveyFeatureType FeatureType);
    }
}
