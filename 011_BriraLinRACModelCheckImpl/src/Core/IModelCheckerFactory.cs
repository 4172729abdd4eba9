using BriraLin.Framework.Factories;

namespace BriraLin.RAC.Modeling.Core.ModelCheck.Core
{
    /// <summary>
    /// 构件空间信息分析器工厂：按检查项代码给出检查规则
    /// </summary>
    public interface IModelCheckerFactory : IFactoryWithOneKey<IModelChecker, string>
    {
    }
}
