/*
 * Gives the add-in one shared DataBindings object, created on the first read of UIBindings and
 * kept in a static field for every later read.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.Land;
using Autodesk.Civil.UiCogo.Data;


namespace Autodesk.Civil.UiCogo.ApplicationServices
{
    public class Application
    {
        #region Member Variables

        // data marshaling interface with managed data objects
        private static DataBindings m_DataBindings;

        #endregion

        #region Public Properties

        /// <summary>
        /// Bindings collector for managed data
        /// </summary>
        public static DataBindings UIBindings
        {
            get
            {
                // Only the first call creates the object; later calls return that same instance.
                if (m_DataBindings == null)
                {
                    m_DataBindings = new DataBindings();
                }
                return m_DataBindings;
            }
        }

        #endregion
    }
}
