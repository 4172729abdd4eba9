using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core;
using System.Linq.Expressions;


namespace BriraLin.RAC.Impl.PropertyAdapterFactories
{
	/// <summary>
	/// 扣减规则适配器工厂
	/// </summary>
	[Export(typeof(IDeductionCalculatorFactory))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class DeductionCalculatorFactory : BaseFactoryWithCache<IDeductionCalculator>, IDeductionCalculatorFactory
	{
	}
}
