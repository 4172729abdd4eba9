/*
 * Computes an NSKSRLV component's quantity from its Imx parameter and its Length parameter, using
 * the inherited GetRangeCl and ConvertFtToM helpers.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.NSKSRLV, "NSKSRLV")]
    public class QiangNsksrlvCalculator : BaseQiangCalculator, IDeductionCalculator
    {
        #region 扣工程量
        /// <summary>
        /// 基础扣减所有构件(每个模型必实现)
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var imx = i.WrapReflector.GetParameter(i.Component, Constants.GeometryProperty.Imx);
            var len = i.WrapReflector.GetParameterValue(i.Component, "Length");
            // Length goes through ConvertFtToM and Utils.Round, is multiplied by GetRangeCl of the
            // Imx value and divided by 1000. That product is cut to three decimals by the "0.000"
            // string round trip, then multiplied by Imx and divided by 1000 again.
            o.Value = Convert.ToDouble((GetRangeCl(Convert.ToDouble(imx.AsValueString())) * Utils.Round(ConvertFtToM(Convert.ToDouble(len))) / 1000).ToString("0.000")) * Convert.ToDouble(imx.AsValueString()) / 1000;
        }
        #endregion
    }
    #endregion
}
