/*
 * Declares the COM collection of survey projects, with a count, a default indexer and a FindItem
 * lookup keyed by a VARIANT. It also has get and set calls for a working folder path. Because it
 * extends IEnumerable, foreach over it enumerates through the COM object.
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

    [Guid("E938004B-008B-4186-8DF9-3D5372B7DC57"), ComImport(), TypeIdentifier()]
    public interface IAeccSurveyProjects : IEnumerable
    {
        [DispId(50000150)]
        int Count { [DispId(50000150), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0)]
        AeccSurveyProject this[[In] int nIndex] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// varIndex is marshaled as a VARIANT, so it accepts any object the COM side can convert.
        /// Which keys it matches is decided on the COM side.
        /// </summary>
        [DispId(50000151), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AeccSurveyProject FindItem([In, MarshalAs(UnmanagedType.Struct)] object varIndex);
        [SpecialName]
        void _VtblGap1_1();
        [DispId(50000153), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWorkingFolder();
        [DispId(50000154), MethodImpl(MethodImplOptions.InternalCall)]
        void SetWorkingFolder([In, MarshalAs(UnmanagedType.BStr)] string bstrPath);
    }
}
