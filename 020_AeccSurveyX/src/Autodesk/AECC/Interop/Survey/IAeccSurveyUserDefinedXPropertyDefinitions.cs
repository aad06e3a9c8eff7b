/*
 * Declares the COM collection of user-defined extended property definitions, with a count and an
 * Item lookup that takes a VARIANT index.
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

    [Guid("E9380077-008B-4186-8DF9-3D5372B7DC57"), TypeIdentifier(), ComImport()]
    public interface IAeccSurveyUserDefinedXPropertyDefinitions : IEnumerable
    {
        [DispId(50005900)]
        int Count { [DispId(50005900), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Item is an ordinary method with its own dispatch ID rather than a DispId 0 indexer, so
        /// it is called as Item(index), not with square brackets.
        /// </summary>
        [DispId(50005901), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AeccSurveyXPropertyDefinition Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
    }
}
