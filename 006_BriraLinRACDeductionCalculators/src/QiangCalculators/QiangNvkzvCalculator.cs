/*
 * Exports a deduction calculator whose sources come from CorrectUtility.GetEmbedsByDocAdd over
 * i.doc_pro, restricted to the G3JFM.Wall type and i.JF, instead of from GetFenzhiInstances. The
 * results are narrowed with the inherited IsDeductSubject before an empty check.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator),ComponentType.柱,"NVKZV")]
    public partial class QiangNvkzvCalculator:BaseDeductionCalculator,IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // The type is passed as a Type object, together with the JF value carried on the
            // options.
            return CorrectUtility.GetEmbedsByDocAdd(i.doc_pro, typeof(Core.DB.Component.Facades.G3JFM.Wall), i.JF);
        }
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Where is deferred, so IsDeductSubject runs only as the sequence is enumerated, while
            // the source list itself is fetched once.
            var qiangs = GetDeductComponents(i).Where(IsDeductSubject);
            if (qiangs.IsNullOrEmpty())
                return;
        }
    }
}
