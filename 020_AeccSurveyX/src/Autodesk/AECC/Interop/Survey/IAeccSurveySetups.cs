/*
 * Declares the COM collection of survey setups with a count and a default indexer, and foreach
 * works through IEnumerable.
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

    [Guid("E938004E-008B-4186-8DF9-3D5372B7DC57"), ComImport(), TypeIdentifier()]
    public interface IAeccSurveySetups : IEnumerable
    {
        [DispId(50004550)]
        int Count { [DispId(50004550), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Reserves two slots so that the indexer, declared with dispatch ID 0 as the default
        /// member, sits after them in the vtable.
        /// </summary>
        [SpecialName]
        void _VtblGap1_2();
        [DispId(0)]
        AeccSurveySetup this[[In] int nIndex] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
