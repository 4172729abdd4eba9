/*
 * Keeps only those base-calculator components whose material name contains 岩棉 or 玻璃棉, and adds
 * each one's numeric deduction value to the InterResult passed in. Repeats are blocked twice: by
 * the 体积 value as a key in o.Values, and by component id under company in o.ComponentOriginInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.IFCWINDOW, "VAYYXV")]
    public class LiangVayyxvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Either substring is enough, and all other components are dropped before any
            // deduction runs.
            return base.GetDeductComponents(i).Where(o => o.MaterialName.Contains("岩棉") || o.MaterialName.Contains("玻璃棉"))
                .ToList();
        }

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (i == null) throw new ArgumentNullException("i");
            if (i.SubInstance == null) throw new ArgumentNullException("i.SubInstance");
            if (o == null) throw new ArgumentNullException("o");

            var p1 = i.SubInstance["体积"] as double?;

            // A null 体积 is looked up as key 0, so such a component is skipped once key 0 exists,
            // and equal volumes count only once.
            if (o.Values.ContainsKey(p1 ?? 0)) return;

            var c1 = i.SubInstance.id;

            if (!o.ComponentOriginInfo.ContainsKey(company))
                o.ComponentOriginInfo.Add(company, new Dictionary<long, ComponentDetailInfo>());

            // The company bucket is created before the guards below, so it remains even when they
            // throw or return.
            if (o.ComponentOriginInfo[company].ContainsKey(c1)) return;

            if (i.DedcutPropertyValue == null) throw new NullReferenceException("i.DedcutPropertyValue");
            if (i.DedcutPropertyValue.PropertyType != PropertyType.NumbericType) return;

            double p2;
            if (!double.TryParse((string) i.DedcutPropertyValue.ComputeValue, out p2)) return;

            // Example: Value 5, Values {0: 2}, 体积 3.5 and a parsed 1.2 give Value 3.2, because the
            // key-0 amount, not Value, is the base.
            var v1 = o.Values.ContainsKey(0) ? o.Values[0] : o.Value;

            o.Value = v1 + p2;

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
