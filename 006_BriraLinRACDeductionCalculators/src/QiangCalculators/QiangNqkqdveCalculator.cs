/*
 * Turns a component's bounding-box extents into a count of 0, 1 or 2 by comparing them with slot
 * feature distances, and is exported through MEF as the NQKQDVE IDeductionCalculator.
 * DedcutCompoent starts the result at One. When "背板种类" exists, its value picks which axes are
 * tested. Otherwise the method falls back to the Rkdx entry of the component's relative data.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.NQKQDVE, "NQKQDVE")]
    public class QiangNqkqdveCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        #region 扣工程量
        /// <summary>
        /// 基础扣减所有构件(每个模型必实现)
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // x and y are filled from the X-axis and Z-axis slot parameters. The switch compares
            // them with the bounding-box width (X) and height (Z).
            double x;
            double y;
            if (i.OperationObject != null)
            {
                //基材
                var jccl = i.WrapReflector.GetParameter(i.OperationObject, "背板种类");
                //基材数量
                o.Value = Constants.Numerical.One;
                // Both distances are parsed before the panel type is checked, so they are read
                // even when the fallback branch ends up being used; a missing one reads as 0.
                var rkdx = i.WrapReflector.GetParameter(i.OperationObject, "X轴开槽特征距离");
                var rkdg = i.WrapReflector.GetParameter(i.OperationObject, "Z轴开槽特征距离");
                x = Convert.ToDouble(rkdx?.AsValueString());
                y = Convert.ToDouble(rkdg?.AsValueString());
                if (jccl != null)
                {
                    // Any panel type other than XX, HH or XH leaves o.Value at One.
                    switch (jccl.AsValueString())
                    {
                        // get_BoundingBox(null) gives model extents, not a view's. Example: Min.X
                        // 0, Max.X 3 and x 2 give width 3 ≥ 2, so the result is 2; with x 4 it is
                        // 0.
                        case "XX": o.Value = Convert.ToInt32(i.Component.Instance.get_BoundingBox(null).Max.X - i.Component.Instance.get_BoundingBox(null).Min.X >= x ? 2 : 0); break;
                        case "HH": o.Value = Convert.ToInt32(i.Component.Instance.get_BoundingBox(null).Max.Z - i.Component.Instance.get_BoundingBox(null).Min.Z >= y ? 2 : 0); break;
                        // Each axis that reaches its distance adds 1. Width passing and height
                        // failing gives 1, and both passing gives 2.
                        case "XH": o.Value = Convert.ToInt32((i.Component.Instance.get_BoundingBox(null).Max.X - i.Component.Instance.get_BoundingBox(null).Min.X >= x ? 1 : 0) + (i.Component.Instance.get_BoundingBox(null).Max.Z - i.Component.Instance.get_BoundingBox(null).Min.Z >= y ? 1 : 0)); break;
                    }
                }
                else
                {
                    // Only the X extent is tested here, against the relative data's Rkdx value.
                    // With no relative, no data or no non-null Rkdx entry, the result stays One.
                    if (i.Component.Relative != null)
                    {
                        var data = i.ModelSource.GetRelativeData(i.Component, i.Component.Relative.Id);

                        if (data != null)
                        {
                            var find = data.DataDetails.FirstOrDefault(d => d.Attribute == Constants.GeometryProperty.Rkdx);
                            if (find != null && find.Value != null)
                                o.Value = i.Component.Instance.get_BoundingBox(null).Max.X - i.Component.Instance.get_BoundingBox(null).Min.X >= Convert.ToDouble(find.Value) ? 2 : 0;

                        }
                    }
                }
            }
        }
        #endregion
    }
    #endregion
}
