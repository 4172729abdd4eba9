namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces
{
    /// <summary>
    /// The kind of handler that works on model quantities (rows take their assignment expression from the
    /// item's translated conversions under it). This product has no such handler; rows compare a handler's
    /// Mode against this type.
    /// </summary>
    public abstract class ModelQuantityHandler : MethodHandlerBase
    {
    }
}
