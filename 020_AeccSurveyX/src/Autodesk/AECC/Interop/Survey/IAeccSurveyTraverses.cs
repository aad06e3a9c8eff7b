/*
 * Declares the COM collection of survey traverses. It can create a traverse from a name, three
 * point numbers and a VARIANT of station point numbers. It can also count its members and return
 * one either by integer indexer or by a VARIANT key through FindItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Autodesk.AECC.Interop.Survey
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [Guid("E9380050-008B-4186-8DF9-3D5372B7DC57"), ComImport(), TypeIdentifier()]
    public interface IAeccSurveyTraverses : IEnumerable
    {
        /// <summary>
        /// The arguments follow the traverse's properties in order: Name,
        /// InitialStationPointNumber, InitialBacksightPointNumber, FinalForesightPointNumber and
        /// StationPointNumbers.
        /// </summary>
        [DispId(50001400), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AeccSurveyTraverse Create([In, MarshalAs(UnmanagedType.BStr)] string pbstrName, [In] int nInitialStationPointNumber, [In] int nInitialBacksightPointNumber, [In] int nFinalForesightPointNumber, [In, MarshalAs(UnmanagedType.Struct)] object varStationPointNumbers);
        [SpecialName]
        void _VtblGap1_1();
        [DispId(50001402)]
        int Count { [DispId(50001402), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0)]
        AeccSurveyTraverse this[[In] int nIndex] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(50001403), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AeccSurveyTraverse FindItem([In, MarshalAs(UnmanagedType.Struct)] object varIndex);
    }
}
