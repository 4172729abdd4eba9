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
    }
}
