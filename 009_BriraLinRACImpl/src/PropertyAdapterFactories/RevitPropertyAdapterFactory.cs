using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core;
using System.Linq.Expressions;

namespace BriraLin.RAC.Impl.PropertyAdapterFactories
{
    /// <summary>
    /// 实现插件规则适配器工厂类。
    /// </summary>
    [Export(typeof(IRevitPropertyAdapterFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class RevitPropertyAdapterFactory : BaseFactoryWithCache<IRevitPropertyAdapter>, IRevitPropertyAdapterFactory
    {
        }
    }
