/*
 * Registers twelve deduction calculators for DIMND components, each under its own string key, and
 * each an empty subclass of BaseZhuangShiDeductionCalculator, so all calculation comes from that
 * base. ComponentExport ties each class to IDeductionCalculator, the DIMND type and its key.
 * NonShared tells MEF to build a fresh instance for every import, so calculator state is never
 * shared between consumers. All twelve keys here are distinct.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    //各种面层项目：
    //其他面层法算清单类型
    //baseZhuangShi
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DIMND, "MNOBYDLSI")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnobydlsiCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }//end class

    /// <summary>
    /// Same inherited behavior as the class above; only the key differs. The keys come in pairs
    /// that share a suffix and differ only in the second letter, N or W.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DIMND, "MWOBYDLSI")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMwobydlsiCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }//end class

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DIMND, "MNOBWDLSI")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnobwdlsiCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }//end class

    /// <summary>
    /// Second pair. To add a calculator, copy one block and give it a new key that no other class
    /// here uses.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DIMND, "MWOBWDLSI")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMwobwdlsiCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }//end class

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DIMND, "MNOBTLSZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnobtlszCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }//end class

    /// <summary>
    /// The pair with the TLSZ suffix.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DIMND, "MWOBTLSZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMwobtlszCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }//end class

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DIMND, "MNOBPLSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnobplscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }//end class

    /// <summary>
    /// The pair with the PLSC suffix.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DIMND, "MWOBPLSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMwobplscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }//end class

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DIMND, "MNOBBLSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnobblscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }//end class

    /// <summary>
    /// This class name breaks the naming pattern the others follow, but the key it exports is
    /// MWOBBLSC. That key matches the MNOBBLSC key of the class above.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DIMND, "MWOBBLSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMwoblscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }//end class

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DIMND, "MNOBWCLSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnobwclscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }//end class

    /// <summary>
    /// Last of the six pairs. None of these classes overrides anything, so any change to
    /// BaseZhuangShiDeductionCalculator changes all twelve calculators at once.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DIMND, "MWOBWCLSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMwobwclscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }//end class
}//end namespaces
