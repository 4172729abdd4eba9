/*
 * Adds a component's numeric deduction value to the running InterResult once per 长度 value and once
 * per component id, for a LiangDeductionCalculator exported under "VKHXBSP" for window components.
 * Both records are written only after the value parses, so a skipped component leaves nothing
 * behind except a possibly new, empty company bucket.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.IFCWINDOW, "VKHXBSP")]
    public class LiangVkhxbspCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (i == null) throw new ArgumentNullException("i");
            if (i.SubInstance == null) throw new ArgumentNullException("i.SubInstance");
            if (o == null) throw new ArgumentNullException("o");

            var p1 = i.SubInstance["长度"] as double?;

            if (o.Values.ContainsKey(p1 ?? 0)) return;

            var c1 = i.SubInstance.id;

            if (!o.ComponentOriginInfo.ContainsKey(company))
                o.ComponentOriginInfo.Add(company, new Dictionary<long, ComponentDetailInfo>());

            if (o.ComponentOriginInfo[company].ContainsKey(c1)) return;

            // A null deduction value throws only after the id check, so an id that is already
            // recorded returns quietly instead.
            if (i.DedcutPropertyValue == null) throw new NullReferenceException("i.DedcutPropertyValue");
            if (i.DedcutPropertyValue.PropertyType != PropertyType.NumbericType) return;

            double p2;
            if (!double.TryParse((string)i.DedcutPropertyValue.ComputeValue, out p2)) return;

            // With no 长度, the key-0 check above ensures key 0 is absent, so the base here is
            // o.Value.
            var v1 = o.Values.ContainsKey(0) ? o.Values[0] : o.Value;

            o.Value = v1 + p2;

            if (p1 != null) o.Values.Add(p1 ?? 0, p2);

            // Name falls back to an empty string when the lowercased name property computes to
            // null, and Count is fixed at 1.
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
