/*
 * Declares the COM interface for survey user settings, which exposes only the current figure
 * prefix database as a read-write BSTR string, placed after eight reserved vtable slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Autodesk.AECC.Interop.Survey
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("E938006A-008B-4186-8DF9-3D5372B7DC57"), TypeIdentifier(), ComImport()]
    public interface IAeccSurveyUserSettings
    {
        /// <summary>
        /// Reserves eight slots, and removing them would bind the property to the wrong native
        /// methods.
        /// </summary>
        [SpecialName]
        void _VtblGap1_8();
        [DispId(50000406)]
        string CurrentFigurePrefixDatabase { [DispId(50000406), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(50000406), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
