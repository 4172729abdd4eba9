/*
 * Holds one second-level group: its own Guid created at construction, the group's Revit and
 * link-instance Ids as strings, its GroupDefine, and the Guids of the model instances that belong
 * to it.
 */
using BriraLin.RAC.Core.DB.Component.Defines;
using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    #region 管理模型实例分组

    /// <summary>
    /// 二级分组类。
    /// </summary>
    public partial class GroupInstance
    {
        private Guid m_id; // 二级分组Id
        private string m_revitId; // Revit分组Id
        private string m_linkInstanceId; // Revit链接模型实例Id
        private GroupDefine m_GroupDefine; // 分组定义
        /// <summary>
        /// Not set by the constructor, so Members stays null until a list is assigned; callers must
        /// set it before adding members.
        /// </summary>
        private IList<Guid> m_members; // 分组成员

        /// <summary>
        /// 二级分组Id。
        /// </summary>
        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        /// <summary>
        /// Revit分组Id。
        /// </summary>
        public string RvtId
        {
            get { return m_revitId; }
            set { m_revitId = value; }
        }
        /// <summary>
        /// Revit链接模型实例Id。
        /// </summary>
        public string LinkInstanceId
        {
            get { return m_linkInstanceId; }
            set { m_linkInstanceId = value; }
        }
        /// <summary>
        /// 分组定义。
        /// </summary>
        public GroupDefine GroupDefine
        {
            get { return m_GroupDefine; }
            set { m_GroupDefine = value; }
        }
        /// <summary>
        /// 属于该二级分组的模型实例。
        /// </summary>
        public IList<Guid> Members
        {
            get { return m_members; }
            set { m_members = value; }
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="c">二级分组定义。</param>
        public GroupInstance(GroupDefine c)
        {
            // Each construction yields a distinct Id; the Revit Ids are left unset and must be
            // filled in separately.
            this.Id = Guid.NewGuid(); // 初始化时创建ID
            this.GroupDefine = c; // 定义
        }
    }
    #endregion
}
