/*
 * Holds the working state for computing one property of one model instance. This covers the
 * instance, the property item, its result and solid, the deduction instance and rule currently
 * applied with the full rule list, and several flags. IsFaceToSolid is not stored but derived from
 * OriginalFaces, so assigning faces is what marks the geometry as face-based.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>
        /// Backing store for OriginalFaces, which IsFaceToSolid also reads.
        /// </summary>
        private IList<IFace> _originalFaces;

        public ModelInstance CurrentInstance { get; set; }
        public PropertyItem PropertyItem { get; set; }

        // 当前属性的求解结果
        public AnalysisProperty PropertyResult { get; set; }

        // 是否为清单的标记
        public bool IsQd { get; set; }

        // 属性对应的几何体
        public ISolid CurrentSolid { get; set; }


        // 当前的扣减构件
        public ModelInstance DeductInstance { get; set; }
        // 当前的扣减规则
        public DeductionRuleItem DeductionRuleItem { get; set; }
        // 扣减集合
        public IList<DeductionRuleItem> DeductionRuleItemList { get; set; }
    
        //是否是multifloor
        public bool IsMultiFloor { get; set; }
        //是否为优先求和属性
        public bool IsJudgePriority { get; set; }
        //当前属性为优先求和属性
        public bool CurrentPriority { get; set; }
        //当前属性的原始构件为面（遗留下来的主体几何面
        public IList<IFace> OriginalFaces
        {
            get
            {
                return _originalFaces;
            }
            set
            {
                // Assigning null or an empty list switches IsFaceToSolid off.
                _originalFaces = value;
            }
        }
        //属性几何是否为基于面
        public bool IsFaceToSolid
        {
            get
            {
                // A null or empty face list yields false, and a list of two faces yields true.
                return _originalFaces != null && _originalFaces.Count > 0;
            }
        }
    }
}
