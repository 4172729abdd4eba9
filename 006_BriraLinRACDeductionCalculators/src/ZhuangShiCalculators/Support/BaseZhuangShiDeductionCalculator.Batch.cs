using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Quantity;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The wall-skirt batch deductions: the parts the deducted components take from the finish.
    /// </summary>
    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>
        /// The parts the finish loses in this deduction: one per component deducted (the one handed,
        /// else every one listed), its area on the finish (mm²), named by this calculator's code.
        /// </summary>
        protected IList<DeductedPart> BatchDeductResult()
        {
            var host = Option == null ? null : Option.BaseComponent;
            var components = Option == null ? new List<ModelInstance>()
                : Option.DeductComponent != null ? new List<ModelInstance> { Option.DeductComponent }
                : GetDeductComponents(Option) ?? new List<ModelInstance>();
            return components.Select(c => new DeductedPart(ExportCode, c, GetDeductArea(host, c))).ToList();
        }

        /// <summary>
        /// The components in the rooms the finish is in (the rooms and what meets them).
        /// </summary>
        protected List<ModelInstance> _roomCompoentList
        {
            get
            {
                var host = Option == null ? null : Option.BaseComponent;
                var rooms = CurrentModel.GetIntersectComponents(host).Where(c => c.ComponentType == ComponentType.FangJian).ToList();
                return rooms.Concat(rooms.SelectMany(CurrentModel.GetIntersectComponents)).GroupBy(c => c.Id).Select(g => g.First()).ToList();
            }
        }

        /// <summary>The batch deduction of KNQBPLSC (see BatchDeductResult).</summary>
        protected IList<DeductedPart> KnqbplscPiliangDeductResult
        {
            get { return BatchDeductResult(); }
        }

        /// <summary>The batch deduction of KNQBTLSZ (see BatchDeductResult).</summary>
        protected IList<DeductedPart> KnqbtlszDeductResult
        {
            get { return BatchDeductResult(); }
        }

        /// <summary>The batch deduction of QBAZC (see BatchDeductResult).</summary>
        protected IList<DeductedPart> QbazcPiliangDeductResult
        {
            get { return BatchDeductResult(); }
        }

        /// <summary>The batch deduction of QBBTZC (see BatchDeductResult).</summary>
        protected IList<DeductedPart> QbbtzcPiliangDeductResult
        {
            get { return BatchDeductResult(); }
        }

        /// <summary>The batch deduction of QBBZC (see BatchDeductResult).</summary>
        protected IList<DeductedPart> QbbzcPiliangDeductResult
        {
            get { return BatchDeductResult(); }
        }

        /// <summary>The batch deduction of QBGLSC (see BatchDeductResult).</summary>
        protected IList<DeductedPart> QbglscPiliangDeductResult
        {
            get { return BatchDeductResult(); }
        }

        /// <summary>The batch deduction of QBQLSC (see BatchDeductResult).</summary>
        protected IList<DeductedPart> QbqlscPiliangDeductResult
        {
            get { return BatchDeductResult(); }
        }

        /// <summary>The batch deduction of QBTGLSC (see BatchDeductResult).</summary>
        protected IList<DeductedPart> QbtglscPiliangDeductResult
        {
            get { return BatchDeductResult(); }
        }

        /// <summary>The batch deduction of QBTQLSC (see BatchDeductResult).</summary>
        protected IList<DeductedPart> QbtqlscPiliangDeductResult
        {
            get { return BatchDeductResult(); }
        }

        /// <summary>The batch deduction of QBZC (see BatchDeductResult).</summary>
        protected IList<DeductedPart> QbzcPiliangDeductResult
        {
            get { return BatchDeductResult(); }
        }
    }

    /// <summary>
    /// A part a finish loses: what it is called, the component taking it, its quantity.
    /// </summary>
    public class DeductedPart : IQuantity
    {
        public DeductedPart(string name, ModelInstance component, double value)
        {
            Name = name;
            Component = component;
            Value = value;
        }

        public string Name { get; private set; }
        public ModelInstance Component { get; private set; }
        public double Value { get; private set; }
    }
}
