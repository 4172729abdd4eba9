/*
 * Finds the sketch components to deduct from the current member by comparing the upper and lower
 * types named in the calculation rule. If the two types match, one lookup filters only on a Sketch
 * parent. If they differ, two size-aware filters are built, and a switch on the upper type picks
 * which type to look up and which filter to use. Each lookup goes through DeductContext.Deductable
 * with the current model instance.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Geometry.GeometryInterface;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    /// <summary>
    /// 草图楼板扣减
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LiangDeduction, "SKCLBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LiangSkclbvCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        #region 重写方法
        /// <summary>
        /// 获取扣减构配件
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // The as cast gives null when the stored value is not a string, so two non-string
            // values compare equal at the next check and take the shared branch.
            var strUp = i.Task.CalRule.StringTable[EvaluateProperty.Up] as string;
            var strLow = i.Task.CalRule.StringTable[EvaluateProperty.Low] as string;
            var deductComponents = new List<ModelInstance>(0);
            var modelComponents = i.ModelInstance.Schema.Components;

            // In this branch every deductable instance of that one type counts if its component's
            // parent is Sketch, with no size test.
            if (strUp == strLow)   //如果扣减的上下物理构件能一致的化
            {
                Func<ModelInstance, bool> func =
                    (instance) => modelComponents.GetByID(instance.CineID).ParentType == ComponentType.Sketch;

                deductComponents = DeductContext.Deductable(strUp, i.ModelInstance, func);
            }
            else                   //如果扣减的上下物理构件不一致的化
            {
                // For components described as SlbBdbpmbmwDk, the upper filter also needs a surface
                // area no larger than the current member's, so 10 against 10 is accepted.
                Func<ModelInstance, bool> up = (instance) =>
                {
                    var com = modelComponents.GetByID(instance.CineID);
                    if (com.Description == ComponentCalcType.SlbBdbpmbmwDk)
                    {
                        return com.ParentType == ComponentType.Sketch && instance.SurfaceArea <= i.ModelInstance.SurfaceArea;
                    }
                    return com.ParentType == ComponentType.Sketch;
                };
                // The lower filter first needs a Sketch parent and a PiecewiseType equal to
                // Corridor; Convert.ToInt32 turns a null value into 0.
                Func<ModelInstance, bool> low = (instance) =>
                {
                    var local = Convert.ToInt32(instance.Instaces[EvaluateProperty.PiecewiseType]);
                    var com = modelComponents.GetByID(instance.CineID);

                    if (!(com.ParentType == ComponentType.Sketch && local == Convert.ToInt32(PieceWiseType.Corridor)))
                        return false;

                    if (com.Description != ComponentCalcType.SlbBdbpmbmwDk)
                    {
                        // All other component descriptions are compared by ProjPlaneSize, which
                        // must be strictly larger than the current member's.
                        return instance.ProjPlaneSize > i.ModelInstance.ProjPlaneSize;
                    }

                    // The first two conditions already hold here, so the result depends on surface
                    // area, and unlike the upper filter an equal area is rejected.
                    return ComponentType.Sketch == com.ParentType
                        && local == Convert.ToInt32(PieceWiseType.Corridor) &&
                        instance.SurfaceArea > i.ModelInstance.SurfaceArea;
                };

                // Three upper types look up the lower type with the lower filter, and SklbBdbpmbmw
                // looks up the upper type with the upper filter. Any other value returns the empty
                // list made above.
                switch (strUp)
                {
                    case ComponentCalcType.SklbTxw:
                        deductComponents = DeductContext.Deductable(strLow, i.ModelInstance, low);
                        break;
                    case ComponentCalcType.SklbJjw:
                        deductComponents = DeductContext.Deductable(strLow, i.ModelInstance, low);
                        break;
                    case ComponentCalcType.SklbDjw:
                        deductComponents = DeductContext.Deductable(strLow, i.ModelInstance, low);
                        break;
                    case ComponentCalcType.SklbBdbpmbmw:
                        deductComponents = DeductContext.Deductable(strUp, i.ModelInstance, up);
                        break;
                    default:
                        break;
                }
            }
            return deductComponents;
        }
        #endregion
    }
}
