/*
 * Base for component instances: each one gets a new Guid on construction and keeps its
 * ComponentDefine, status and time, while subclasses report a fixed category through GetCategory.
 * Sub-component lookups and named property items are reached through wrapper objects built around
 * the instance on demand.
 */
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using System;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// 构件实例抽象类。
    /// </summary>
    public abstract class ComponentInstance
    {
        #region 字段
        private Guid m_id; // id
        private ComponentDefine m_ComponentDefine; // 模型构件类型
        private ComponentStatus m_ComponentStatus; // 状态
        private ComponentTime m_ComponentTime; // 时间
        #endregion

        #region 属性
        /// <summary>
        /// 构件ID。构件唯一标识。
        /// </summary>
        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        /// <summary>
        /// 构件属性定义。
        /// </summary>
        public ComponentDefine ComponentDef
        {
            get { return m_ComponentDefine; }
            set { m_ComponentDefine = value; }
        }
        /// <summary>
        /// 构件状态。
        /// </summary>
        public ComponentStatus ComponentStatus
        {
            get { return m_ComponentStatus; }
            set { m_ComponentStatus = value; }
        }
        /// <summary>
        /// 构件时间。
        /// </summary>
        public ComponentTime ComponentTime
        {
            get { return m_ComponentTime; }
            set { m_ComponentTime = value; }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 构造函数。
        /// <param name="c">构件属性定义</param>
        /// </summary>
        protected ComponentInstance(ComponentDefine c)
        {
            // The Id is new for each instance, though the public setter lets callers overwrite it
            // afterwards.
            this.Id = Guid.NewGuid(); // 初始化时创建构件ID
            this.ComponentDef = c;
        }

        /// <summary>
        /// ModelInstance returns ModelCategory and TableInstance returns TableCategory.
        /// </summary>
        public abstract ComponentCategory GetCategory();

        /// <summary>
        /// 构件的子构件集：按编码找其子构件、后代构件。
        /// </summary>
        public ComponentSets ComponentSets
        {
            // A new ComponentSets is built on every read, so two reads never return the same
            // object.
            get { return new ComponentSets(this); }
        }

        /// <summary>
        /// 父构件（模型构件所属的构件）；没有时为null。
        /// </summary>
        public ComponentInstance ParentComponent
        {
            get
            {
                // Only a ModelInstance can have a parent; any other subclass, such as
                // TableInstance, yields null here.
                var model = this as ModelInstance;
                return model == null ? null : model.Parent;
            }
        }

        /// <summary>
        /// 构件的属性项（按名称取）。
        /// </summary>
        public ComponentPropertyItems Properties
        {
            // Like ComponentSets, this creates a fresh wrapper on each access.
            get { return new ComponentPropertyItems(this); }
        }

        #endregion
    }
}
