/*
 * Mutable record pairing a layer, component name and construct type with a Kzdj string and an
 * integer Id, all left null or 0 until assigned.
 */
namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    /// <summary>
    /// 自动处理构件抗震等级
    /// </summary>
    public class ConstructKz
    {
        #region 属性
        public int Id { get; set; }
        public string Layer { get; set; }
        public string CompName { get; set; }
        public string Kzdj { get; set; }
        public string ConstructType { get; set; }

        #endregion

        #region 构造函数
        public ConstructKz()
        {
        }
        #endregion
    }
}
