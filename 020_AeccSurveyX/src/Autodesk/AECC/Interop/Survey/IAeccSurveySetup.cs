/*
 * Declares the COM interface for a survey setup, exposing its name, its observations collection
 * and its station point number, all read-only.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Autodesk.AECC.Interop.Survey
{
    using System;
    using System.Runtime.InteropServices;

    [TypeIdentifier(), Guid("E938004D-008B-4186-8DF9-3D5372B7DC57"), ComImport()]
    public interface IAeccSurveySetup : IAeccSurveyObject
    {
        [SpecialName]
        void _VtblGap1_5();
        [DispId(50004500)]
        string Name { [DispId(50004500), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [SpecialName]
        void _VtblGap2_2();
        [DispId(50004503)]
        AeccSurveyObservations Observations { [DispId(50004503), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Reserves one slot between Observations and StationPointNumber. Both gaps in this
        /// interface keep the getters on their native vtable positions.
        /// </summary>
        [SpecialName]
        void _VtblGap3_1();
        [DispId(50004505)]
        int StationPointNumber { [DispId(50004505), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
