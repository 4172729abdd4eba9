using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Const;
using BriraLin.RAC.Core.DB.Calculation;
using BriraLin.RAC.Core.DB.Collection;
using BriraLin.RAC.Core.DB.Component.Facades.G3JFM;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Instances.Entity;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Identifier;
using BriraLin.RAC.Core.DB.Param;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Core.Util;
using BriraLin.RAC.CSG;
using BriraLin.RAC.Geometry;
using ObverenInfo;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// Empty export under the "NVKTGV" key; all of its behaviour comes from the base calculator.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.柱, "NVKTGV")]
    public class QiangNvktgvCalculator:BaseDeductionCalculator,IDeductionCalculator
    {
    }
}
