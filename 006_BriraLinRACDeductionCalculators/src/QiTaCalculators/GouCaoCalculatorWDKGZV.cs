/*
 * Registers a deduction calculator under the key WDKGZV. With an empty body, all of its behaviour
 * is taken unchanged from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Runtime.CompilerServices;
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// NonShared means MEF creates a separate instance per import. The export ties this class to
    /// ComponentType.ModelInstanceGongCheng with the key WDKGZV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof (IDeductionCalculator),
        ComponentType.ModelInstanceGongCheng, "WDKGZV")]
    public class GouCaoCalculatorWdkgzv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

}
