using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    #region 管理表格实例

    /// <summary>
    /// 表格实例定义。
    /// </summary>
    public partial class TableInstance : ComponentInstance
    {
        /// <summary>
        /// Defaults to 0 until set; nothing here keeps it non-negative.
        /// </summary>
        private int m_count;

        public TableInstance(ComponentDefine c)
            : base(c)
        {
        }

        public int Count
        {
            get { return m_count; }
            set { m_count = value; }
        }

        /// <summary>
        /// The number of pieces the table row stands for (the same value as Count).
        /// </summary>
        public int TableCount
        {
            get { return m_count; }
            set { m_count = value; }
        }
        public override ComponentCategory GetCategory()
        {
            // Fixed category that lets table instances be told apart from model instances.
            return ComponentCategory.TableCategory;
        }
    }
    #endregion
}
