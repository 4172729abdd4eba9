using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core;
using BriraLin.RAC.Utility;
using BriraLin.RAC.Impl.DbInfrastructure;
using BriraLin.GP.BIMTable;
using BriraLin.RAC.Impl.BimProject;
using BriraLin.DB.Infrastructure;
using BriraLin.DB.Filter;
using System.Linq.Expressions;
using BriraLin.DB.Common;
using BriraLin.RAC.Core.Calculate.CalculateEntry;
using BriraLin.RAC.Core.ProjectSettings;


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
