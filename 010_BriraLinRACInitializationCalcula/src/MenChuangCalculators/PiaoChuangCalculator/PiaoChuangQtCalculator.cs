/*
 * Fills a QiTaPiaoChuang with two string properties, echoes them into the result, lets it
 * calculate, and appends a Difference boolean operation. Unlike its siblings it derives from
 * BaseCalculator and has no net-size step and no base calculation call.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.PiaoChuang, "QT")]
    public class PiaoChuangQtCalculator : BaseCalculator, IInitializationCalculator
    {
        #region IInitializationCalculator Members
        /// <summary>
        ///     计算构件
        /// </summary>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();
            var qt = new QiTaPiaoChuang();

            // Non-string QtCpqh or QtCc values come back as null from the as cast and are echoed
            // as null.
            qt.QtCpqh = c.GetPropertyValue(PropertyType.PiaoChuangQt.QtCpqh, enCoverMode.InheritAlways) as string;
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangQt.QtCpqh, qt.QtCpqh);
            qt.QtCc = c.GetPropertyValue(PropertyType.PiaoChuangQt.QtCc, enCoverMode.InheritAlways) as string;
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangQt.QtCc, qt.QtCc);

            result = qt.Calculate(result);//根据不同类型配置构件参数添加到result里
            // Difference is appended to the list carried by the result that qt.Calculate returned.
            result.BooleanOperations.Add(BooleanOperationsType.Difference);
            return result;
        }
        #endregion
    }
}
