/*
 * Railing instance whose Type hides ModelInstance's; a ModelInstance reference reads the base one.
 */
namespace BriraLin.RAC.Core.DB.Component.Instances.Railings
{
    public class RailingInstance : ModelInstance
    {
        public new RailingType Type { get; set; }
    }
}
