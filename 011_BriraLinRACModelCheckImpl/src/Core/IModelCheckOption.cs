namespace BriraLin.RAC.Modeling.Core.ModelCheck.Core
{
    /// <summary>
    /// 模型检查的一个检查项（检查窗口的检查项行实现此接口；调用方不经接口读取成员）
    /// </summary>
    public interface IModelCheckOption
    {
    }
}
