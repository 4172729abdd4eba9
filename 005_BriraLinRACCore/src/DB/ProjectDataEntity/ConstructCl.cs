/*
 * Mutable record tying a layer and component name to several material-related string values and an
 * integer Id, with no behaviour of its own.
 */
namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    /// <summary>
    /// 自动处理构件材料属性
    /// </summary>
    public class ConstructCl
    {
        #region 属性
        public string Layer { get; set; }
        public string CompName { get; set; }
        public string Cl { get; set; }
        public int Id { get; set; }
        public string Jbzz { get; set; }
        public string Sxlx { get; set; }
        public string Qtcl { get; set; }
        public string Clmc { get; set; }
        #endregion

        #region 构造函数
        /// <summary>
        /// Assigns nothing, so every string starts null and Id starts at 0.
        /// </summary>
        public ConstructCl()
        {
        }
        #endregion
    }
}
