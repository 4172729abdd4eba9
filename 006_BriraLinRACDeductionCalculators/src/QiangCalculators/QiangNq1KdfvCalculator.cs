/*
 * Computes an area deduction for components whose code matches, without calling the base
 * deduction. Nearby components are gathered by GetScripComponents and filtered by
 * RemoveFromHeight. Their combined cover-view area becomes the deducted amount, which is recorded
 * and also subtracted from the component's MJ or MJDY property to set FinalValue.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System;
using System.Linq;
using Xbim.Ifc2x3.MeasureResource;
using BriraLin.RAC.Core.DB.Component.Instances;
using Xbim.Ifc2x3.SharedBldgServiceElements;
using Xbim.Ifc2x3.RepresentationResource;
using System.ComponentModel.Composition;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.SharedComponentElements;
using BriraLin.RAC.Core.DB.Property;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.Extensions;
using Phoenix.Geometry.Xbim;
using BriraLin.RAC.Core.DB.Report;
using BriraLin.RAC.Core.DB.Report.Datas;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    //NQ1KDFV
    //地面模板
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Unit_HVAC, "NQ1KDFV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNq1KdfvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var component = o.Component;
            // The prefix is 1001 to 1004, 1007010 or 1007011, followed by two letters or digits.
            // Then comes E, H, HB, PG or one letter A to G, ending in 3361 or 3371. For example
            // 1002XYHB3361 passes.
            var regex = new System.Text.RegularExpressions.Regex("^(1001|1002|1003|1004|100701[01])[a-zA-Z0-9]{2}(E|H|HB|PG|[A-G])((336|337)1)$");
            if (!regex.IsMatch(component.Code)) return;

            double? val;
            var components = GetScripComponents(i, component, false, -100, 50.0F, out val);
            components = RemoveFromHeight(components, o.Component, 500);
            var deductValue = 0.0;
            // With no remaining components, deductValue stays 0, but a deduction item is still
            // recorded below.
            if (components.Count > 0)
            {
                var temp = i.GraphicsCreator.CreateCoverViewGraphic(o.Component, components);
                // The view area is divided by 1,000,000, so an area of 2,500,000 gives a deduction
                // of 2.5.
                deductValue = temp.ComponentView.TryGetGeomHelper().CalculateArea() / 1000000;
            }
            var deduction = new Deduction(component);
            deduction.AddItem(1, deductValue.ToString("0.#####"), DeductionOperation.Subtract);
            o.Deductions.Add(deduction);

            // Each matching property overwrites FinalValue, so when both MJ and MJDY exist the
            // last one enumerated wins. When neither exists, FinalValue is left as it was.
            var props = component.ComponentPropertyValues.Where(x => x.Property.Type.Code == "MJ" || x.Property.Type.Code == "MJDY");
            foreach (var prop in props)
                o.FinalValue = (InterResult.GetDoubleValue(prop) - deductValue).ToString("0.#####");
        }
    }
}
