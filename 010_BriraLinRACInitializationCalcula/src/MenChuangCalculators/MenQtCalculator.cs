using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Structures;
using BriraLin.RAC.Core.DB.Component.Masking;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Common;
using BriraLin.RAC.Core.Common;
using BriraLin.RAC.Core.Base.Constants;

using BriraLin.RAC.Geometry.Base.Impl;
using BriraLin.RAC.Geometry.Base.Interface;
using BriraLin.RAC.Geometry.Base.PB;

using BriraLin.RAC.Core.DB.Setting;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
     /// <summary>
    /// 门窗_其它
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared),
         ComponentExport(typeof(IInitializationCalculator), ComponentType.MenChuang, "QT")]
    public class MenQtCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Exported under "QT"; always yields zero regardless of the part's settings.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            return SafeChecking(c, delegate(MenChuang m)
            {
                // The value is still passed through Common.Round and stored as a millimetre
                // double, matching the other calculators' output type.
                double length = 0;
                return new Parameter(Common.Round(length), PersistType.MMNumberDouble);
            });
        }
    }
}
