/*
 * Gives derived calculators deduction helpers that work from the current instance's parent. One
 * filters the parent's deduction instances by component type, and another subtracts the summed
 * VOLUME2 of matching components from the parent's volume.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.AttrName;

//113 坑槽(平Box)实体基础扣减量计算
namespace BriraLin.RAC.DeductionCalculators.TuFangCalculators
{
	public partial class BaseKengCaoDeductionCalculator : BaseDeductionCalculator
	{
	    /// <summary>
	    /// Returns a new list of the parent's deduction instances whose component type equals
	    /// STGangJin or ZCBWGJ; the list is empty if none match.
	    /// </summary>
	    protected IList<ModelInstance> GetJiChuDeduction(CalculatorOptions i)
	    {
	        var currInstance = i.CurrentInstance;
	        var parentInstance = currInstance.Parent;
	        var deducitons = parentInstance.DeductionModelInstances.Where(ins =>
	        {
	            return (ins.ComponentDefine.ComponentType.Equals(ComponentType.STGangJin) ||
	                ins.ComponentDefine.ComponentType.Equals(ComponentType.ZCBWGJ));
	        }).ToList();
	        return deducitons;
	    }

	    protected void HuiTianDeduction(CalculatorOptions i, InterResult o)
	    {

	    }

	    protected void VolumnDeduction(CalculatorOptions i, InterResult o, ComponentType s)
	    {
	        var deductions = GetRebarCompoent(i, s);
	        // The starting volume is the parent's, not the current instance's own.
	        var hostFloorVolume = i.CurrentInstance.Parent.PropertyData[BIMRACSys.VolumeKeyName].ValueToType<double>();
            var deductionVolume =  deductions.Sum(ins => {
	            return ins.PropertyData[ComponentAttrName.VOLUME2].ValueToType<double>();
	        });
            // Clamps at zero. A parent volume of 2.5 with deductions of 1.0 and 2.0 gives -0.5, so
            // 0 is stored. With no deductions the sum is 0 and the full parent volume is kept.
            o[BIMRACSys.VolumeKeyName] = hostFloorVolume - deductionVolume < 0 ?
	            0 : hostFloorVolume - deductionVolume;


	    }

	    protected void AreaDeduction(CalculatorOptions i, InterResult o, ComponentType s)
	    {

	    }
	}
}
