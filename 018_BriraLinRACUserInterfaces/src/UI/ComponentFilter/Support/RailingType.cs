/*
 * A railing type that carries a single settable category value.
 */
namespace BriraLin.RAC.Core.DB.Component.Instances.Railings
{
    public class RailingType
    {
        public CategoryValue Value { get; set; }
    }
}
