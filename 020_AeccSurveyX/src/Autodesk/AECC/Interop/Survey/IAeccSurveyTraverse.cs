/*
 * Declares the COM interface for a survey traverse. It has an editable name and description, the
 * initial station, initial backsight and final foresight point numbers, and the list of station
 * point numbers. Setters act directly on the COM object, and Save is a separate method in this
 * interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Autodesk.AECC.Interop.Survey
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("E938004F-008B-4186-8DF9-3D5372B7DC57"), ComImport(), TypeIdentifier()]
    public interface IAeccSurveyTraverse : IAeccSurveyObject
    {
        [SpecialName]
        void _VtblGap1_3();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50001102)]
        void Save();
        [SpecialName]
        void _VtblGap2_1();
        [DispId(50001300)]
        string Name { [DispId(50001300), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(50001300), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(50001301)]
        string Description { [DispId(50001301), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(50001301), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Reserves two slots between Description and the point-number properties.
        /// </summary>
        [SpecialName]
        void _VtblGap3_2();
        [DispId(50001302)]
        int InitialStationPointNumber { [DispId(50001302), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(50001302), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(50001303)]
        int InitialBacksightPointNumber { [DispId(50001303), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(50001303), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(50001304)]
        int FinalForesightPointNumber { [DispId(50001304), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(50001304), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// This is passed as a VARIANT in both directions, so the getter returns an untyped object
        /// and the setter accepts any object the COM side can convert. The varStationPointNumbers
        /// argument of IAeccSurveyTraverses.Create has the same shape.
        /// </summary>
        [DispId(50001305)]
        object StationPointNumbers { [DispId(50001305), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(50001305), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
    }
}
