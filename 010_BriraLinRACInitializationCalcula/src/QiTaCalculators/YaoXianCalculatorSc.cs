/*
 * Initialization calculator for YaoXian components under the "SC" key. Calculate copies the
 * associated component's children and reads two string properties from the standard component. It
 * then sends each child through CalculateDiff and lets the inherited list-wide Calculate build the
 * InterResult. Last, it appends the associated component's built-in differences to that result.
 */
using BriraLin.RAC.Core.Calculate.CalculateEngine.PriorityJudgers;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
using System.ComponentModel.Composition;


namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    #region SC孔洞
    /// <summary>
    /// 孔洞计算原则
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.YaoXian, "SC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorSc : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// MEF sets this through the private setter during composition. An instance built without
        /// composition keeps it null.
        /// </summary>
        [Import]
        public IPriorityJudgerManager PriorityJudgerManager { get; private set; }
        /// <summary>
        /// 洞口计算:开洞尺寸在扣减时有加减的尺寸，放在窗户预算设置内（d，h加减尺寸相等）开距
        /// 洞的宽按墙宽扣减
        /// 洞口按图处理，其它按尺寸来扣减
        /// ,其中有许多地方跟source有关系需要注意
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            var list = new List<ModelInstance>();
            var tcomponent = (YaoXianComponent)c.AssociationComponent;
            list.AddRange(tcomponent.Children);
            // Cast the same way as AssociationComponent. A standard component of another type
            // throws InvalidCastException here, before any child is processed.
            var standard = (YaoXianComponent)c.StdComponent;
            IStringImformation jiaoyanxiangShape =
                 standard.GetStringProperty("SC-交验项-形状");
            //深度
            IStringImformation jdDepth =
                standard.GetStringProperty("SC-交验项-深度被截断");

            foreach (var e in list)
            {
                // Binds to the private CalculateDiff declared in this class, not to a base-class
                // member.
                CalculateDiff(c, e);
            }
            var data = Calculate(list, c);

            // Runs after the list-wide Calculate, so the differences go onto the finished result.
            // Each key/value pair is passed to AddDifferentce under the group "Tendon_Built".
            foreach (var diff in tcomponent.BuiltinDifferences)
            {
                data.AddDifferentce(diff.Key, diff.Value, groupName: "Tendon_Built");
            }

            return data;
        }

        #region 内部方法
        /// <summary>        
        /// 按照标准构件获取布筋偏差设置,并计算处理
        /// </summary>
        /// <param name="c"></param>
        /// <param name="rebarInstance"></param>
        private void CalculateDiff(CalculatorOptions c,
            ModelInstance rebarInstance)
        {


        }
        #endregion
    }
    #endregion
}
