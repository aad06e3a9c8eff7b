/*
 * Holds one flag for whether the COGO tape palette is shown, and raises PropertyChanged whenever
 * the IsCogoTapeActive property is set so that bound UI can follow it. The palette event handler
 * copies the palette's shown state into the same field.
 */
using System;
using System.ComponentModel;

using Autodesk.Civil.AeccUiMgd;

namespace Autodesk.Civil.UiCogo.Data
{
    public class CommonProperties : INotifyPropertyChanged
    {

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Member Variables
        /// <summary>
        /// Backing field for IsCogoTapeActive.
        /// </summary>
        private bool _bIsCogoTapeActive;

        #endregion

        #region Constructor
        internal CommonProperties()
        {
        }
        #endregion

        #region Destructor
        ~CommonProperties()
        {
        }
        #endregion

        #region personal properties
        public bool IsCogoTapeActive
        {
            get { return _bIsCogoTapeActive; }
            set 
            { 
                _bIsCogoTapeActive = value;
                // The name passed must match the property name exactly, or bindings on
                // IsCogoTapeActive will not refresh.
                this.NotifyPropertyChanged("IsCogoTapeActive");
            }
        }
        #endregion

        #region palette event handlers
        private void cogoTape_StateChanged(object sender, PaletteSetEventArgs e)
        {
            this._bIsCogoTapeActive = e.Show;
        }
        #endregion

        private void NotifyPropertyChanged(String propertyName)
        {
            // With no handler attached the event is null, and invoking it would throw
            // NullReferenceException, so raising is skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
