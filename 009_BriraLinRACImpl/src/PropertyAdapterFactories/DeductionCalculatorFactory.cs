using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core;
using BriraLin.RAC.Utility;
using BriraLin.DB.Infrastructure;
using BriraLin.DB.Filter;
using System.Linq.Expressions;
using BriraLin.DB.Common;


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
