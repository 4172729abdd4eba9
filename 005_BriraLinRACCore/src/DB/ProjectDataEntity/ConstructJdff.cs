/*
 * Mutable record linking a layer, component name and construct type to a Jdff string and an
 * integer Id; every string starts null and Id starts at 0.
 */
namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    /// <summary>
    /// 自动处理构件计算方式
    /// </summary>
    public class ConstructJdff
    {
        #region 属性
        
        public string Layer { get; set; }
        public string CompName { get; set; }
        public string ConstructType { get; set; }
        public string Jdff { get; set; }
        public int Id { get; set; }
        #endregion

        #region 构造函数
        public ConstructJdff()
        {
        }
        #endregion
    }
}
