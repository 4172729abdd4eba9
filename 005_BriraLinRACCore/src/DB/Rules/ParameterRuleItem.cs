namespace BriraLin.RAC.Core.DB.Rules
{
    using System.Collections.Generic;
    using BriraLin.RAC.Core.DB.Component.Types;

    /// <summary>
    /// 构建工程量规则
    /// </summary>
    public class ParameterRuleItem
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 材质
        /// </summary>
        public string Material { get; set; }

        /// <summary>
        /// 图元类型
        /// </summary>
        public string ConstructType { get; set; }

        /// <summary>
        /// 平面位置
        /// </summary>
        public string PlanePos { get; set; }

        /// <summary>
        /// 工程量计算式
        /// </summary>
        public string QtyCode { get; set; }

        /// <summary>
        /// 规则集合
        /// </summary>
        public IList<string> RuleList { get; set; }

        /// <summary>
        /// 排序项
        /// </summary>
        public string OrderTerm { get; set; }

        /// <summary>
        /// 规则名称
        /// </summary>
        public string RuleName { get; set; }

        /// <summary>
        /// 规则说明
        /// </summary>
        public string RuleExplain { get; set; }

        /// <summary>
        /// 是否启用构件工程量规则0不启用1启用
        /// </summary>
        public byte BillRuleVal { get; set; }

        /// <summary>
        /// 构件工程量阈值
        /// </summary>
        public double BillThreshold { get; set; }

        /// <summary>
        /// 构件工程量参数
        /// </summary>
        public double BillParam { get; set; }

        /// <summary>
        /// 是否启用基础数据定额规则0不启用1启用
        /// </summary>
        public byte RationRuleVal { get; set; }

        /// <summary>
        /// 基础数据定额阈值
        /// </summary>
        public double RationThreshold { get; set; }

        /// <summary>
        /// 基础数据定额参数
        /// </summary>
        public double RationParam { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 是否启用此规则
        /// </summary>
        public bool Valid { get; set; }

        /// <summary>
        /// 阈值是否可编辑以及可修改
        /// </summary>
        public bool ThresholdCanEdit { get; set; }

        /// <summary>
        /// 参数是否可编辑以及可修改
        /// </summary>
        public bool ParamCanEdit { get; set; }

        /// <summary>
        /// The rule screens' item class (big and small class, component type, discern flag); this
        /// product's rule data sets none.
        /// </summary>
        public int Discern { get; set; }
        public ComponentType ComponentType { get; set; }
        public string BigClass { get; set; }
        public string SmallClass { get; set; }
    }
}
