/*
 * Declares the COM interface through which managed code reads and edits a survey point. The name
 * and description can be read and written, while the number and the easting, northing and
 * elevation are read-only. Each member binds by vtable position, which follows declaration order
 * after the base interface's slots, and also by its dispatch ID for late-bound callers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Autodesk.AECC.Interop.Survey
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("E9380048-008B-4186-8DF9-3D5372B7DC57")]
    [TypeIdentifier()]
    public interface IAeccSurveyPoint : IAeccSurveyObject
    {
        /// <summary>
        /// Reserves five vtable slots so that Name lands at its correct native position. Removing
        /// this would shift every later member onto the wrong method.
        /// </summary>
        [SpecialName]
        void _VtblGap1_5();
        [DispId(50004402)]
        string Name { [DispId(50004402), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(50004402), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(50004406)]
        string Description { [DispId(50004406), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(50004406), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [SpecialName]
        void _VtblGap2_2();
        [DispId(50004400)]
        int Number { [DispId(50004400), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(50004403)]
        double Easting { [DispId(50004403), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(50004404)]
        double Northing { [DispId(50004404), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(50004405)]
        double Elevation { [DispId(50004405), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
