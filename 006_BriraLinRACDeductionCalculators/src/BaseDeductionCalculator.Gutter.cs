using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators
{
    public partial class BaseDeductionCalculator
    {
        /// <summary>The components meeting the host that are through slots (hidden structure Slot).</summary>
        protected IList<ModelInstance> GetThroughSlot(CalculatorOptions i)
        {
            return GetIntersectComponents(i).Where(c => c.CustomDataGroup.ContainsHiddenStructureType(HiddenStructureType.Slot)).ToList();
        }

        /// <summary>The components meeting the host that are through brackets (hidden structure ThroughBracket).</summary>
        protected IList<ModelInstance> GetThroughClip(CalculatorOptions i)
        {
            return GetIntersectComponents(i).Where(c => c.CustomDataGroup.ContainsHiddenStructureType(HiddenStructureType.ThroughBracket)).ToList();
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators
{
    public partial class BaseDeductionCalculator
    {
        /// <summary>Whether no hole (wall, slab or band hole) meets the component: an opening of its own is not there.</summary>
        protected static bool OpenningNotExist(ModelInstance component)
        {
            return !CurrentModel.GetIntersectComponents(component).Any(c => c.ComponentType == ComponentType.QiangDong
                || c.ComponentType == ComponentType.BanDong || c.ComponentType == ComponentType.DaiXingDong);
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators
{
    public partial class BaseDeductionCalculator
    {
        /// <summary>Whether the component is one to deduct (IsDeductComponent).</summary>
        protected bool IsDeductedComponent(ModelInstance component)
        {
            return IsDeductComponent(component);
        }
    }
}
