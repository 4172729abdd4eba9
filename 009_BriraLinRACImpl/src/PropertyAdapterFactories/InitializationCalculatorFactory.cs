using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core;
using System.Linq.Expressions;


namespace BriraLin.RAC.Impl.PropertyAdapterFactories
{
	/// <summary>
	/// 初始化规则适配器工厂
	/// </summary>
	[Export(typeof(IInitializationCalculatorFactory))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class InitializationCalculatorFactory : BaseFactoryWithCache<IInitializationCalculator>, IInitializationCalculatorFactory
	{
	}
}
