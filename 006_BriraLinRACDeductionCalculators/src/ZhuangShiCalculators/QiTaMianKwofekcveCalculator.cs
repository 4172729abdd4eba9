/*
 * Exposes a deduction calculator for MOULD components under the key KWOFEKCVE; having an empty
 * body, it performs deductions entirely through the behaviour inherited from
 * BaseZhuangShiDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
	/// <summary>
	/// NonShared creation gives every import a fresh instance, so any state the base class keeps
	/// stays private to one importer.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.MOULD, "KWOFEKCVE")]//块料面层
	[System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
	public class QiTaMianKwofekcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
	{

 
	}
}
