using BriraLin.RAC.UserInterfaces.Common.Converters;
using Microsoft.Practices.Prism.ViewModel;
using NotificationObject = Microsoft.Practices.Prism.ViewModel.NotificationObject;

namespace BriraLin.RAC.UserInterfaces.UI.GclOutService.Display
{
   public class DisplayObject:NotificationObject
   {
       /// <summary>
       /// One converter instance per display object, exposed so bindings can use it as a converter
       /// source.
       /// </summary>
       private UnitDisplayConverter unitDisplayConverter = new UnitDisplayConverter();
       public UnitDisplayConverter UnitDisplayConverter { get { return unitDisplayConverter; } }

       /// <summary>
       /// Stores the value and raises PropertyChanged for the named property (the display objects'
       /// setters check for an equal value first).
       /// </summary>
       protected void Set<T>(string propertyName, ref T field, T value)
       {
           field = value;
           RaisePropertyChanged(propertyName);
       }

       /// <summary>
       /// Raises PropertyChanged for a property computed from others (DisplayWork ...).
       /// </summary>
       protected void InvokePropertyChanged(string propertyName)
       {
           RaisePropertyChanged(propertyName);
       }
    }
}
