/*
 * Abstract base whose protected helpers let derived calculators read analysis property values from
 * a TableInstance and approximate an ellipse perimeter. The three services are filled by MEF
 * composition. RevitModel reads RevitModelManager.CurrentModel on every access, so it can only be
 * used after composition.
 */
using System;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Utilities;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Core.RevitModel;

using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.TableCalculators
{
    // 这里定义的计算方法，是以类里的所有属性是分析后的属性为前提假设的！！！
    public abstract class BaseTableCalculator
    {
        /// <summary>
        /// Filled by MEF composition and null until then; derived calculators use it to convert
        /// lengths to millimetres.
        /// </summary>
        [Import]
        internal IFeetUtils FeetUtils { get; set; }

        [Import]
        internal IRevitModelManager RevitModelManager { get; set; }

        [Import]
        internal ITableCalculationManager TableCalculationManager { get; set; }

        protected IRevitModel RevitModel { get { return RevitModelManager.CurrentModel; } }

        /// <summary>
        /// 获取椭圆周长 
        /// </summary>
        /// <param name="A"> 长轴 </param>
        /// <param name="B"> 短轴 </param>
        /// <returns></returns>
        protected double GetEllipsePerimeter(double A, double B)
        {
            var C = Math.Pow(A + B, 2);
            var D = Math.Pow(A - B, 2);

            // Ramanujan's approximation with h = D/C; A = B = 1 gives D = 0 and returns 2π, so A
            // and B act as semi-axes; A = B = 0 makes D/C 0/0 and yields NaN.
            return (Math.PI * (A + B)) * (1 + 3 * (D / C) / (10 + Math.Sqrt(4 - 3 * (D / C))));
        }

        protected double GetProfessionPropertyValue(TableInstance table, string propertyName)
        {
            if (table == null)
                throw new ArgumentNullException("table");
            if (string.IsNullOrEmpty(propertyName))
                throw new ArgumentNullException("propertyName");

            var prop = table.AnalysisProperty[propertyName];
            // A missing property gives 0 instead of throwing.
            return prop == null ? 0 : prop.DoubleValue.ConvertValueType();
        }

        protected double GetAnalysisPropertyValue(TableInstance table, string propertyName, bool count)
        {
            if (table == null)
                throw new ArgumentNullException("table");
            if (string.IsNullOrEmpty(propertyName))
                throw new ArgumentNullException("propertyName");

            var prop = table.AnalysisProperty[propertyName];
            // The result is always non-negative; with count true, a formula value of -2.5 and
            // TableCount 4 gives 10.
            return prop == null ? 0 : Math.Abs(prop.GetFormulaValue().ConvertValueType(false) * (count ? table.TableCount : 1));
        }
    }
}
