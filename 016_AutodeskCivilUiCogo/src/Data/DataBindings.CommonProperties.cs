/*
 * Part of the DataBindings partial class. It exposes one CommonProperties instance, which is
 * created on the first read and returned on every later read, so all bindings share the same flag
 * and notifications.
 */
#region Directives

#endregion

namespace Autodesk.Civil.UiCogo.Data
{
    /// <summary>
    /// this class defines all the avaible data bindings
    /// </summary>
    public partial class DataBindings
    {
        #region member variables
        private CommonProperties commonProperties;
        #endregion

        #region constructor/destructor

        internal DataBindings()
        {
        }

        ~DataBindings()
        {
        }

        #endregion
        #region public properties
        public CommonProperties CommonProperties
        {
            get
            {
                // Only the first read constructs the object. Later reads return the same instance,
                // so handlers attached to it stay attached.
                if (this.commonProperties == null)
                {
                    this.commonProperties = new CommonProperties( );
                }
                return commonProperties;
            }
        }
        #endregion
    }
}
