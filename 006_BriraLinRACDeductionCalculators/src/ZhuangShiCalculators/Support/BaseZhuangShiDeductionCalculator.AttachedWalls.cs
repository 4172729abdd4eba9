using System;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>How many components this deduction has taken out.</summary>
        protected int m_deductComponentNum;

        /// <summary>
        /// The values of the first component of the kind meeting the finish that passes the filter
        /// (the wall part it is attached to); null when none does.
        /// </summary>
        protected NamedValueDictionary GetAttackWallProperty(ComponentType type, Func<ModelInstance, bool> filter)
        {
            var attached = CurrentModel.GetIntersectComponents(Compoent).FirstOrDefault(c => c.ComponentType == type && filter(c));
            return attached == null ? null : new NamedValueDictionary(attached);
        }
    }
}
