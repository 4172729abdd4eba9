using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core;
using System.Linq.Expressions;


namespace BriraLin.RAC.Impl.PropertyAdapterFactories
{
    /// <summary>
    /// 表格计算规则适配器工厂类。
    /// </summary>
    [Export(typeof(ITableCalculatorFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class TableCalculatorFactory : BaseFactoryWithCache<ITableCalculator>, ITableCalculatorFactory
    {
    }
}
