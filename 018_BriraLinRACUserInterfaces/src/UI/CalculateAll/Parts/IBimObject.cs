namespace BriraLin.RAC.UserInterfaces.Modeling.Core.Modeling
{
    /// <summary>
    /// An object of the model that a specialty can be handed to (LcPropertyTransmitHelpler).
    /// </summary>
    public interface IBimObject
    {
    }
}
