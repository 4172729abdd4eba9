using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// The element instance of a component, as the NVK* wall deductions name it: a model instance
    /// of that kind (the model makes none, so their casts to it give null and they deduct nothing).
    /// </summary>
    public partial class Instance : ModelInstance
    {
    }
}
