using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core;
using System.Linq.Expressions;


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
