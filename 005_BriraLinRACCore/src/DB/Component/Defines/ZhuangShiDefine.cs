/*
 * Describes one ZhuangShiDefine entry: a component type with a fixed name, a fresh Guid, a
 * ComponentDefine of ZhuangShiCategory built from that Guid, and a list of ProfessionProperty
 * items. Properties are looked up by their Code, and a modified property replaces the first one
 * that has the same Code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.DB.Component.Defines
{
    /// <summary>
    /// 装饰材料类型定义。
    /// 明细表中的属性（包括属性类型、单位、数据格式等）可根据需要通过该类型定义。
    /// </summary>
    public partial class ZhuangShiDefine : ComponentDefineBase
    {
        private Guid m_id; // 构件属性定义Id
        private ComponentType m_ComponentType; // 装饰材料类型
        private string m_name; // 名称是预先定义的。   
        /// <summary>
        /// Built once in the constructor from the Id held at that moment; because Guid is a value
        /// type, setting Id later leaves this define holding the old value.
        /// </summary>
        private ComponentDefine m_EmptyComponentDefine;
        private IList<ProfessionProperty> m_ComponentProperties; // 构件属性定义集合

        public ZhuangShiDefine(ComponentType c, String e)
        {
            // Id must be assigned before EmptyComponentDefine is created below, because that
            // define copies Id; reordering would hand it an Id that was never assigned.
            this.Id = Guid.NewGuid();
            this.ComponentType = c;
            this.Name = e;
            this.EmptyComponentDefine = new ComponentDefine(ComponentCategory.ZhuangShiCategory, Id, false);
            this.ComponentProperties = new List<ProfessionProperty>();
        }

        public Guid Id
        {
            get { return this.m_id; }
            set { this.m_id = value; }
        }
        public ComponentType ComponentType
        {
            get { return m_ComponentType; }
            private set { m_ComponentType = value; }
        }
        public String Name
        {
            get { return m_name; }
            private set { m_name = value; }
        }
        public ComponentDefine EmptyComponentDefine
        {
            get { return this.m_EmptyComponentDefine; }
            private set { this.m_EmptyComponentDefine = value; }
        }
        /// <summary>
        /// 构件属性集合。
        /// </summary>
        public IList<ProfessionProperty> ComponentProperties
        {
            get{ return m_ComponentProperties; }
            private set { m_ComponentProperties = value; }
        }
        
        /// <summary>
        /// 根据Code获取构件属性。
        /// </summary>
        /// <param name="c">属性代码。</param>
        /// <returns>属性定义。</returns>
        public ProfessionProperty GetProfessionProperty(String c)
        {
            // Linear scan in list order using ordinal, case-sensitive string Equals; every stored
            // property needs a non-null Code or the query throws.
            var q = from professionProperty in m_ComponentProperties
                    where professionProperty.Code.Equals(c)
                    select professionProperty;

            // With duplicate codes the earliest match wins, and no match returns null.
            return q.FirstOrDefault();
        }

        /// <summary>
        /// 修改构件属性定义。
        /// </summary>
        /// <param name="c">修改后的构件属性。</param>
        public void ModifyDefineProperty(ProfessionProperty c)
        {
            var code = c.Code; // 按编码查找
            var q = from professionProperty in m_ComponentProperties
                    where professionProperty.Code.Equals(code)
                    select professionProperty;

            // Removing and then adding moves the replacement to the end: for [A, B, C], modifying
            // B gives [A, C, B']. If no property has the code, nothing is added, so this method
            // cannot insert new properties.
            var r = q.FirstOrDefault();
            if (r != null)
            {
                    m_ComponentProperties.Remove(r);
                    m_ComponentProperties.Add(c);
            }
        }
    }
}
