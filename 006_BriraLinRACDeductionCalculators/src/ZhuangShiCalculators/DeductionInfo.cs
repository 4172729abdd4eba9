/*
 * Holds one finish deduction record: the finish's number and name, fixed at construction, plus the
 * component taken out, set through SetCalTarget. It also keeps a growing list of components
 * deducted from, and a quantity whose kind ParaType gives.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 量的类别。
    /// </summary>
    public enum DeductionParaType
    {
        /// <summary>
        /// The explicit numbers keep each kind's integer value fixed even if the members are
        /// reordered.
        /// </summary>
        Area = 0,
        Volume = 1,
        Length = 2,
    }

    /// <summary>
    /// 一条装饰扣减记录：装饰层（编号、名称），计算对象（扣去的洞口），被扣的构件，扣去的量。
    /// </summary>
    public class DeductionInfo
    {
        /// <summary>
        /// 结果（InterResult）中存放扣减记录的项名。
        /// </summary>
        public const string ResultName = "DeductionInfo";

        /// <summary>
        /// DeductedComponents hands out this same list, so anything added through that property
        /// skips the checks in AddDeductedComponent.
        /// </summary>
        private readonly List<ModelInstance> _deductedComponents = new List<ModelInstance>();

        public DeductionInfo(string num, string name)
        {
            Num = num;
            Name = name;
        }

        public string Num { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// 计算对象：扣去的构件。
        /// </summary>
        public ModelInstance CalTarget { get; private set; }

        /// <summary>
        /// 被扣减的构件。
        /// </summary>
        public IList<ModelInstance> DeductedComponents
        {
            get { return _deductedComponents; }
        }

        public DeductionParaType ParaType { get; set; }

        /// <summary>
        /// 扣去的量。
        /// </summary>
        public double Value { get; set; }

        public void SetCalTarget(ModelInstance target)
        {
            CalTarget = target;
        }

        public void AddDeductedComponent(ModelInstance component)
        {
            // Null is ignored, and so is a component the list already contains. Adding one
            // component twice leaves one entry.
            if (component != null && !_deductedComponents.Contains(component))
            {
                _deductedComponents.Add(component);
            }
        }
    }
}
