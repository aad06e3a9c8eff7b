using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
 
 
namespace Autodesk.Civil.Rehab
{
    public class AeccRehabUtils : IDisposable
    {
        public static double GetLaneBreakSlopeLimit()
        {
            return Module1.ku();
        }
 
        public static double GetRelativeGradientLimit()
        {
            return Module1.kv();
        }
 
 
        public static void SetRelativeGradientLimit(double maxRelativeGradient)
        {
            Module1.kw(maxRelativeGradient);
        }
 
        public static void SetLaneBreakSlopeLimit(double maxLaneBreakSlope)
        {
            Module1.kx(maxLaneBreakSlope);
        }
 
        /// <summary>
        /// Private, so outside code cannot create an instance; the limits are read and set only
        /// through the static members.
        /// </summary>
        private AeccRehabUtils()
        {
        }
 
        /// <summary>
        /// Nothing is held, so nothing is released whichever way disposing is set.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
 
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
