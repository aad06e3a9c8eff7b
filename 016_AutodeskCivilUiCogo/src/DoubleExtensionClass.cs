/*
 * Converts between surveyor bearing strings and radian angles measured relative to the ANGBASE
 * system variable, formats distances, and compares doubles with fixed tolerances.
 * ACADBearingToAngle and ToACADBearing are inverses: one subtracts the base angle after parsing,
 * and the other adds it back before formatting.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Cogo;
using Converter = Autodesk.AutoCAD.Runtime.Converter;
using Exception = System.Exception;

namespace Autodesk.Civil.UiCogo
{

    public static class DoubleExtensionClass
    {
        public const string STR_SYSVAR_NAME_ANGBASE = "ANGBASE";
        internal static double GetBaseAngle()
        {
            return Convert.ToDouble( Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable(STR_SYSVAR_NAME_ANGBASE));
        }

        public static bool ACADBearingToAngle(this string value, ref double dAngle)
        {
            try
            {
                // The degree sign is turned back into "d" so that the surveyor-format parser
                // accepts text produced by ToACADBearing; the base angle is then subtracted.
                dAngle = Converter.StringToAngle(value.Replace("°", "d"), AngularUnitFormat.Surveyor) - GetBaseAngle();
                
                double TWOPI = Math.PI * 2.0;
                // Each bound is corrected by one turn only; a parsed 0.1 with ANGBASE 0.5 gives
                // -0.4, which becomes about 5.88.
                if (dAngle > TWOPI)
                {
                    dAngle = dAngle - TWOPI;   
                }
                if (dAngle < 0)
                {
                    dAngle = dAngle + TWOPI;    
                }
                
                return true;
            }
            catch (Exception e)
            {
                Utils.WriteDebugLog(e);
                return false;
            }
        }

        public static string ToACADBearing(this double angle)
        {
            int countPrecision = CivilApplication.ActiveDocument.Settings.DrawingSettings.AmbientSettings.Direction.Precision.Value;
            string result = Converter.AngleToString(angle + GetBaseAngle(), AngularUnitFormat.Surveyor, countPrecision);
            // Shows the "d" degree marker as a degree sign; ACADBearingToAngle turns it back.
            result = result.Replace("d", "°");
            return result;

        }

        public static bool AngleEquals(this double value, double toValue)
        {
            // Angles within 0.0002 rad are equal, also across the 2π wrap: 6.2831 against 0.0
            // matches through the value-minus-2π test.
            bool bEqual = Math.Abs((value - toValue)) < 0.0002;

            if (!bEqual)
                bEqual = Math.Abs((value + 2* Math.PI) - toValue) < 0.0002;

            if (!bEqual)
                bEqual = Math.Abs((value - 2*Math.PI) - toValue) < 0.0002;

            return bEqual;
        }

        public static string ToDistance(this double distance)
        {
            string strDistance =  AeccCogoOpUtils.FormatDistance(distance);
            return strDistance;
        }

        public static bool IsValid(this double dbl)
        {
            return !Double.IsNaN(dbl);
        }

        public static bool LessThan(this double value1, double value2)
        {
            // Strict comparison with a 1e-10 margin, so values within the margin give false for
            // both LessThan and MoreThan.
            return value2 - value1 > 1e-10;
        }

        public static bool MoreThan(this double value1, double value2)
        {
            return value1 - value2 > 1e-10;
        }
    }
}
