/*
 * Exported as the "HLB" initialization calculator for YaoXian components, with a new instance per
 * import. Calculate only casts the associated component and copies its children into a local list,
 * then returns null, so callers receive no InterResult from it.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    #region HLB后浇带
    /// <summary>
    /// Hlb后浇带计算原则
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.YaoXian, "HLB")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorHlb : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 洞口计算:开洞尺寸在扣减时有加减的尺寸，放在窗户预算设置内（d，h加减尺寸相等）开距
        /// 洞的宽按墙宽扣减
        /// 洞口按图处理，其它按尺寸来扣减
        /// ,其中有许多地方跟curinsource有关系需要注意
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            var list = new List<ModelInstance>();
            // Throws InvalidCastException when the associated component is not a YaoXianComponent,
            // before the null return is reached.
            var tcomponent = (YaoXianComponent)c.AssociationComponent;
            list.AddRange(tcomponent.Children);
            return null;
        }
    }
    #endregion
}
