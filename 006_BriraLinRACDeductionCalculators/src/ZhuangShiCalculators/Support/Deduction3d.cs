using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property3d;
using BriraLin.RAC.Core.DB.Quantity;

namespace BriraLin.RAC.Entities
{
    /// <summary>The work a 3D deduction is counted for.</summary>
    public enum ServiceType
    {
        Wall = 0,
        Paint,
        Base,
        Earthwork,
        Roof,
        Waterproofing
    }
}

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Entities;

    /// <summary>
    /// An element deducted from a wall piece for one kind of work: its area on the wall piece
    /// (mm²).
    /// </summary>
    public class Deduction3d : IQuantity
    {
        public Deduction3d(IWall3d wall, IElement3d element, ServiceType service)
        {
            Wall = wall;
            Element = element;
            Service = service;
            Value = AreaCalculator.AreaOn(wall as ModelInstance, element as ModelInstance);
        }

        public IWall3d Wall { get; private set; }
        public IElement3d Element { get; private set; }
        public ServiceType Service { get; private set; }
        public double Value { get; private set; }
    }

    /// <summary>The area one component covers on another (as the deduction base measures it).</summary>
    internal class AreaCalculator : BaseDeductionCalculator
    {
        internal static double AreaOn(ModelInstance host, ModelInstance component)
        {
            return host == null || component == null ? 0.0 : new AreaCalculator().GetDeductArea(host, component);
        }
    }

    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>
        /// Whether the entity and its source can be deducted: both are components, not the same one.
        /// </summary>
        protected bool CheackDeductionEntityAndSource(object entity, object source)
        {
            var e = entity as ModelInstance;
            var s = source as ModelInstance;
            return e != null && s != null && e.Id != s.Id;
        }
    }
}
