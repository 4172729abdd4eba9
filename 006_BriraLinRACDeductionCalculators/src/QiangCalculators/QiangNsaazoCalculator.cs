/*
 * Gives an NSAAZO component a base count of One, or the numeric Rkdx value from its relative data
 * when one is present. It builds on BaseQiangCalculator and uses a non-shared MEF export.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

using BriraLin.RvtWrapper;
using Autodesk.Revit;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    #region 构造
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.NSAAZO, "NSAAZO")]
    public class QiangNsaazoCalculator : BaseQiangCalculator, IDeductionCalculator
    {
        #region 扣工程量
        /// <summary>
        /// 基础扣减所有构件(每个模型必实现)
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // When the operation object is the Rkdx or Rkdg parameter itself, the method returns
            // before writing o.Value, so whatever the caller left there stands.
            if (i.OperationObject != null && i.OperationObject.ParameterSource != null && (i.OperationObject.ParameterSource.Attribute == Constants.GeometryProperty.Rkdx || i.OperationObject.ParameterSource.Attribute == Constants.GeometryProperty.Rkdg))
                return;
            //基材数量
            o.Value = Constants.Numerical.One;

            if (i.Component.Relative != null)
            {
                var data = i.ModelSource.GetRelativeData(i.Component, i.Component.Relative.Id);
                if (data != null)
                {
                    var find = data.DataDetails.FirstOrDefault(d => d.Attribute == Constants.GeometryProperty.Rkdx);
                    if (find != null && find.Value != null)
                        o.Value = Convert.ToDouble(find.Value);
                }
            }
        }
        #endregion
    }
    #endregion
}
