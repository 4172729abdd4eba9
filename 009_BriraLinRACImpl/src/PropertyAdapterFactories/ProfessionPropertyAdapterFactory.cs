using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core;
using System.Linq.Expressions;


namespace BriraLin.RAC.Impl.PropertyAdapterFactories
{
	/// <summary>
	/// 专业计算适配器工厂。
	/// 它在多个计算模型中都会使用到，各个计算模型优先从其缓存中获得。
	/// </summary>
	[Export(typeof(IProfessionPropertyAdapterFactory))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class ProfessionPropertyAdapterFactory : BaseFactoryWithCache<IProfessionPropertyAdapter>, IProfessionPropertyAdapterFactory
	{
	}
}
