/*
 * Base for these view models: NotifyPropertyChanged raises PropertyChanged for a given name and
 * does nothing when nobody subscribes.
 */
using Autodesk.Civil.UiCogo.Data;
using System;
using System.ComponentModel;

namespace Autodesk.Civil.UiCogo.ViewModel
{
    public class CogoViewModelBase: INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(String info)
        {
            PropertyChangedEventArgs args = new PropertyChangedEventArgs(info);
            if (PropertyChanged != null)
            {
                PropertyChanged(this, args);
            }
        }
    }
}
