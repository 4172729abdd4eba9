using System.ComponentModel;

namespace BriraLin.RAC.Core.Support
{
    /// <summary>
    /// Binding source base: subclasses call NotifyPropertyChange with the name the bindings use.
    /// </summary>
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChange(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
