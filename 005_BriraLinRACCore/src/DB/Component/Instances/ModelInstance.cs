/*
 * Represents one model component taken from Revit, holding its Revit Ids, grid or level
 * references, parent and child links as Guids, creation mode, analysis status and a hash. Parent
 * and child links are stored only as Ids, and SetParent and AddChild each update one side, so
 * keeping both directions consistent takes a call on each instance. A single shared empty instance
 * stands for the whole project.
 */
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    #region 管理单个模型实例

    /// <summary>
    /// 模型构件实例定义。
    /// </summary>
    public partial class ModelInstance : ComponentInstance
    {
        /// <summary>
        /// Created once through the parameterless constructor, so its ComponentDef is null; it is
        /// shared by every caller, so setting any of its properties changes it for all of them.
        /// </summary>
        private static readonly ModelInstance EMPTYINSTANCE = new ModelInstance();
        private string m_revitId; // Revit模型实例Id，在本模型级别中是唯一的。
        private string m_linkInstanceId; // Revit链接模型实例Id。
        private IList<string> m_grids; // Revit标高或轴网的ID，如果是标高始终包含2个数值，如果是轴网一般为L0=K0格式，也有可能为L0或K0
        private Guid m_parentId; // 父构件
        /// <summary>
        /// Starts as an empty list, unlike Grids, which stays null until assigned; the ChildrenIds
        /// setter can replace this list entirely.
        /// </summary>
        private IList<Guid> m_childrenIds = new List<Guid>(); // 子构件
        private ComponentCreateMode m_Mode;
        private AnalysisStatus m_AnalysisStatus;
        /// <summary>
        /// The class only stores this value; it never computes or compares it itself.
        /// </summary>
        private uint m_HashValue;


        /// <summary>
        /// 构造函数。
        /// </summary>
        public ModelInstance()
            : base(null)
        {
        }
        /// <summary>
        /// 由Revit中的Id和构件定义构造实例（读取工程文件时使用）。
        /// </summary>
        public ModelInstance(string rvtId, ComponentDefine define)
            : base(define)
        {
            // The base constructor has already given this instance a new Guid; rvtId is kept
            // alongside it and is not used as the Id.
            m_revitId = rvtId;
        }
        /// <summary>
        /// 空的构件实例，代表整个工程。
        /// </summary>
        public static ModelInstance EmptyInstance
        {
            get { return EMPTYINSTANCE; }
        }
        /// <summary>
        /// Revit中的Id。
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
        /// 坐标定位信息。
        /// </summary>
        public IList<string> Grids
        {
            get { return m_grids; }
            set { m_grids = value; }
        }
        /// <summary>
        /// 父构件实例。
        /// </summary>
        public Guid ParentId
        {
            get { return this.m_parentId; }
            set { this.m_parentId = value; }
        }
        /// <summary>
        /// 子构件实例。
        /// </summary>
        public IList<Guid> ChildrenIds
        {
            get { return m_childrenIds; }
            set { m_childrenIds = value; }
        }
        public ComponentCreateMode Mode
        {
            get { return m_Mode; }
            set { m_Mode = value; }
        }
        public AnalysisStatus AnalysisStatus
        {
            get { return m_AnalysisStatus; }
            set { m_AnalysisStatus = value; }
        }
        /// <summary>
        /// 分析前可根据该值判断模型是否有更改。
        /// </summary>
        public uint HashValue
        {
            get { return m_HashValue; }
            set { m_HashValue = value; }
        }
        /// <summary>
        /// 设置父构件。
        /// </summary>
        public void SetParent(ModelInstance c)
        {
            // Only this instance's ParentId changes; the parent's ChildrenIds is not touched, and
            // a null argument throws NullReferenceException.
            this.ParentId = c.Id;
        }
        /// <summary>
        /// 增加子构件。
        /// </summary>
        public void AddChild(ModelInstance c)
        {
            // Adding the same child twice stores its Id twice.
            this.ChildrenIds.Add(c.Id);
        }
        public override ComponentCategory GetCategory()
        {
            return ComponentCategory.ModelCategory;
        }
    } 
    #endregion
}
