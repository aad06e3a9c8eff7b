/*
 * Base of the view models: NotifyPropertyChanged raises PropertyChanged with a property name, and
 * does nothing while no handler is attached.
 */
using System;
using System.ComponentModel;

namespace Autodesk.Civil.AeccExportToDwgDgn.ViewModel
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(String info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }
    }
}
