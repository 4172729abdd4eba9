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
	/// 辅助计算适配器工厂
	/// </summary>
	[Export(typeof(IParameterCalculatorFactory))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class ParameterCalculatorFactory : BaseFactoryWithCache<IParameterCalculator>, IParameterCalculatorFactory
	{
	}
}
