/*
 * Overrides only the deduction step of a LiangDeductionCalculator exported for IFCWINDOW under key
 * "ZVKHBSP", adding each component's numeric deduction value to the shared InterResult at most
 * once. Duplicates are caught by the 长度 value as an o.Values key and by component id in
 * o.ComponentOriginInfo[company], and a component with no 长度 is tracked by id alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.UserExtensions;
using BriraLin.RAC.Core.DB.Helpers;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.IFCWINDOW, "ZVKHBSP")]
    public class LiangVkhbspCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (i == null) throw new ArgumentNullException("i");
            if (i.SubInstance == null) throw new ArgumentNullException("i.SubInstance");
            if (o == null) throw new ArgumentNullException("o");

            // The "as double?" cast turns a missing or non-double 长度 into null.
            var p1 = i.SubInstance["长度"] as double?;

            if (o.Values.ContainsKey(p1 ?? 0)) return;

            var c1 = i.SubInstance.id;

            if (!o.ComponentOriginInfo.ContainsKey(company))
                o.ComponentOriginInfo.Add(company, new Dictionary<long, ComponentDetailInfo>());

            if (o.ComponentOriginInfo[company].ContainsKey(c1)) return;

            if (i.DedcutPropertyValue == null) throw new NullReferenceException("i.DedcutPropertyValue");
            // A non-numeric property, or text that double.TryParse rejects under the current
            // culture, ends the call with nothing added.
            if (i.DedcutPropertyValue.PropertyType != PropertyType.NumbericType) return;

            double p2;
            if (!double.TryParse((string) i.DedcutPropertyValue.ComputeValue, out p2)) return;
            
            var v1 = o.Values.ContainsKey(0) ? o.Values[0] : o.Value;

            o.Value = v1 + p2;

            // Values.Add cannot meet an existing key here, because the same key already caused an
            // early return at the top.
            if (p1 != null) o.Values.Add(p1 ?? 0, p2);

            o.ComponentOriginInfo[company].Add(c1, new ComponentDetailInfo
            {
                Id = c1,
                Name = i.SubInstance[PropertyType.String, NecessaryProperty.Name.ToLower()]
                    .ComputeValueAsString() ?? "",
                Count = 1,
                DResponse = i.Response,
                DValue = i.DedcutPropertyValue
            });
        }
    }
}
