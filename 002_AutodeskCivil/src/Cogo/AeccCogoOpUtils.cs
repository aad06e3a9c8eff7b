using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Autodesk.Civil.Cogo
{
    public class AeccCogoOpUtils : IDisposable
    {
        public static double ConverBetweenBearingAndAngle(double bearingOrAngle)
        {
            return Module1.ji(bearingOrAngle);
        }
 
        /// <summary>
        /// Private, so outside code cannot create an instance; the static conversion is called on
        /// the type itself.
        /// </summary>
        private AeccCogoOpUtils()
        {
        }
 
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
