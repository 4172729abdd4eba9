/*
 * Sets an NSAFQZO component's quantity to One through BaseQiangCalculator, unless the operation
 * object is the Rkdx or Rkdg parameter.
 */
using System;
using System.ComponentModel.Composition;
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.NSAFQZO, "NSAFQZO")]
    public class QiangNsafqzoCalculator : BaseQiangCalculator, IDeductionCalculator
    {
        #region 扣工程量
        /// <summary>
        /// 基础扣减所有构件(每个模型必实现)
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // For the Rkdx and Rkdg parameter objects the method returns before writing, so
            // o.Value keeps whatever the caller put there. Any other operation object, including
            // null, gets One.
            if (i.OperationObject != null && i.OperationObject.ParameterSource != null && (i.OperationObject.ParameterSource.Attribute == Constants.GeometryProperty.Rkdx || i.OperationObject.ParameterSource.Attribute == Constants.GeometryProperty.Rkdg))
                return;
            //基材数量
            o.Value = Constants.Numerical.One;
        }
        #endregion
    }
    #endregion
}
