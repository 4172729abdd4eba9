using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.DB.Element.Instances
{
    /// <summary>
    /// A model instance of a built construction (a member built in place).
    /// </summary>
    public class ConstrustionModelInstance : ModelInstance
    {
    }
}
