/*
 * Applies the same steps as the NQ1KDFV calculator to the same code family. It collects nearby
 * components, drops some by height, measures their combined cover-view area and records that area
 * as a subtraction. It then sets FinalValue to the MJ or MJDY property minus that area. The base
 * deduction is never called here.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System;
using System.ComponentModel.Composition;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.SharedBldgServiceElements;
using Xbim.Ifc2x3.SharedComponentElements;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.Extensions;
using Phoenix.Geometry.Xbim;
using BriraLin.RAC.Core.DB.Report;
using System.Linq;
using Phoenix.Geometry;
using BriraLin.RAC.Core.DB.Report.Datas;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    // 工程量计算：天花板的工程量计算
    // 天花板工程量不用计算套管工程量。
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Unit_HVAC, "NQ1KFKV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNq1KfkvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        // 计算要扣减的体积
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var component = o.Component;
            // Accepts prefixes 1001 to 1004, 1007010 or 1007011, then two letters or digits. Then
            // comes E, H, HB, PG or a letter A to G, ending in 3361 or 3371. For example
            // 1007011ABE3371 passes.
            var regex = new System.Text.RegularExpressions.Regex("^(1001|1002|1003|1004|100701[01])[a-zA-Z0-9]{2}(E|H|HB|PG|[A-G])((336|337)1)$");
            if (!regex.IsMatch(component.Code)) return;

            double? val;
            var components = GetScripComponents(i, component, false, -100, 50.0F, out val);
            components = RemoveFromHeight(components, o.Component, 500);

            var deductValue = 0.0;
            // An empty component list skips the cover view, so the recorded deduction is 0.
            if (components.Count > 0)
            {
                var temp = i.GraphicsCreator.CreateCoverViewGraphic(o.Component, components);
                // A view area of 4,000,000 yields a deduction of 4.
                deductValue = temp.ComponentView.TryGetGeomHelper().CalculateArea() / 1000000.0;
            }

            var deduction = new Deduction(component);
            // The factor 1 means the formatted area itself is the subtracted amount, written with
            // up to five decimals.
            deduction.AddItem(1, deductValue.ToString("0.#####"), DeductionOperation.Subtract);
            o.Deductions.Add(deduction);

            var props = component.ComponentPropertyValues.Where(x => x.Property.Type.Code == "MJ" || x.Property.Type.Code == "MJDY");
            // Later matches overwrite earlier ones. When no MJ or MJDY property exists, FinalValue
            // keeps its prior value.
            foreach (var prop in props)
                o.FinalValue = (InterResult.GetDoubleValue(prop) - deductValue).ToString("0.#####");
        }
    }
}
