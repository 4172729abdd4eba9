namespace BriraLin.RAC.Modeling.Core.RevitModelMapping.Core
{
    /// <summary>
    /// 组合映射的结果（组合映射窗口只把它放在列表里，不读取成员）
    /// </summary>
    public class CombineMappingResult
    {
    }
}
