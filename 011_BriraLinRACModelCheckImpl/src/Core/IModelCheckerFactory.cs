namespace BriraLin.RAC.Modeling.Core.ModelCheck.Core
{
    /// <summary>
    /// 构件空间信息分析器工厂（模型检查窗口导入它；调用方不经接口读取成员）
    /// </summary>
    public interface IModelCheckerFactory
    {
    }
}
