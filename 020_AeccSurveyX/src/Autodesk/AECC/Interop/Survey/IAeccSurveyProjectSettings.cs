/*
 * Declares the COM interface for a survey project's settings. It covers the coordinate zone, the
 * distance, angle, direction, temperature and pressure units, and the display precisions for
 * distances and coordinates. It also offers conversions between user-interface values and metric
 * values, and from easting and northing to longitude and latitude. Every property here has both a
 * getter and a setter that act directly on the COM object. Declaration order fixes each member's
 * vtable slot.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Autodesk.AECC.Interop.Survey
{
    using System;
    using System.Runtime.InteropServices;

    [TypeIdentifier()]
    [Guid("E938004C-008B-4186-8DF9-3D5372B7DC57")]
    [ComImport()]
    public interface IAeccSurveyProjectSettings
    {
        [DispId(50000303)]
        string Zone { [DispId(50000303), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(50000303), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(50000304)]
        AeccSurveyDistanceUnit DistanceUnit { [DispId(50000304), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(50000304), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(50000305)]
        AeccSurveyAngleUnit AngleUnit { [DispId(50000305), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(50000305), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(50000306)]
        AeccSurveyDirectionUnit DirectionUnit { [DispId(50000306), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(50000306), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(50000307)]
        AeccSurveyTemperatureUnit TemperatureUnit { [DispId(50000307), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(50000307), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(50000308)]
        AeccSurveyPressureUnit PressureUnit { [DispId(50000308), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(50000308), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [SpecialName]
        void _VtblGap1_2();
        [DispId(50000310)]
        int DistancePrecision { [DispId(50000310), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(50000310), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [SpecialName]
        void _VtblGap2_2();
        [DispId(50000312)]
        int CoordinatePrecision { [DispId(50000312), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(50000312), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Reserves 94 vtable slots, the largest gap in this interface, so ConvertUiToMetric binds
        /// to the slot just past them. The dispatch IDs jump from 50000312 to 50000360 across this
        /// gap.
        /// </summary>
        [SpecialName]
        void _VtblGap3_94();
        [DispId(50000360), MethodImpl(MethodImplOptions.InternalCall)]
        double ConvertUiToMetric([In] double dUI);
        [DispId(50000361), MethodImpl(MethodImplOptions.InternalCall)]
        double ConvertMetricToUi([In] double dMetric);
        /// <summary>
        /// Inputs are easting then northing, and the outputs come back through the out parameters
        /// as longitude then latitude. In both pairs the x-like value comes before the y-like one,
        /// so swapping the out arguments silently exchanges the two results.
        /// </summary>
        [DispId(50000362), MethodImpl(MethodImplOptions.InternalCall)]
        void ConvertEastingNorthingToLongitudeLatitude([In] double dEasting, [In] double dNorthing, out double pdLongitude, out double pdLatitude);
    }
}
