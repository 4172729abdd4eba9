/*
 * For key "Sm" of ComponentType.MianCalculator, stores under P_GUESS1 the main length times the
 * first Revit point's Z, read as degrees and turned into radians. It stores 0 when the component
 * lacks a face or a point.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.InitializationCalculators.ZiDingYiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.MianCalculator, "Sm")]
    public class ZiDingYiMianSmCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 计算规则
        /// </summary>
        /// <param name="c">输入参数</param>
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();
            var sm = 0.0d;
            var face = c.Component.Query<IFace>()?.FirstOrDefault();
            var point = c.Component.Query<IRevitPoint>()?.FirstOrDefault();
            // The face only gates the calculation; its geometry is never used.
            if (face != null && point != null)
            {
                var mainLength = LengthFunctionHelper.GetMainLength(c);
                // Z is read as degrees: mainLength 2 and Z 90 give 2 × 90 × π / 180 = π ≈ 3.1416.
                sm = mainLength * point.Z * Math.PI / 180;
            }
            result.AddOrUpdateProperty(P_GUESS1, sm);
            return result;

        }
    }
}
