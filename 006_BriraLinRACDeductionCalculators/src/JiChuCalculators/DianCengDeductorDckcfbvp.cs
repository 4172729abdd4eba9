/*
 * Supplies the deduction calculator registered under ComponentType.DCKC with key "DCKCFBVP".
 * GetDeductComponents forwards its options and the IsDeductType filter to the inherited
 * GetAroundAndPlaceHolderInstances and passes back exactly what it returns.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// With CreationPolicy.NonShared, MEF creates a separate calculator object for each import
    /// instead of sharing one.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DCKC, "DCKCFBVP")]
    public class DianCengDeductorDckcfbvp : BaseDeductionCalculator,IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return GetAroundAndPlaceHolderInstances(i, IsDeductType);
        }
    
        /// <summary>
        /// Accepts a model instance only when its ProType is one of the enumerated ComponentType
        /// values and rejects every other type. To deduct another type, it must be added here.
        /// </summary>
        private bool IsDeductType(ModelInstance i)
        {
            if (i.ProType == ComponentType.QT || i.ProType == ComponentType.MQ || i.ProType == ComponentType.QK || i.ProType == ComponentType.MQ || i.ProType == ComponentType.YJGDJBS || i.ProType == ComponentType.STXYZAF || i.ProType == ComponentType.YJGZHUA || i.ProType == ComponentType.YJGXJT || i.ProType == ComponentType.YJGTZTJ || i.ProType == ComponentType.YJGZH || i.ProType == ComponentType.YJGXMBJKB || i.ProType == ComponentType.YJGLM || (i.ProType == ComponentType.YJGKHLL))
                return true;
            return false;
        }
    }
}
