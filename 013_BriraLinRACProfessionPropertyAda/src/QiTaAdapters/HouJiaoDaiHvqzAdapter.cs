using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using Defaults = BriraLin.RAC.Core.Defaults.CalculateDefaults;
using s = BriraLin.RAC.Core.Strings.CalculateResStrings;
using pp = BriraLin.RAC.Core.DB.Component.Types.QiTaCalc;
using BriraLin.RAC.AutoLoadUtility;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Property;
using QiTa = BriraLin.RAC.Core.Strings.QiTaResStrings;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
    /// <summary>
    /// Registers for HouJiaoDai components under the key "HVQZ". The body is empty, so
    /// BasePropAdapter supplies everything; NonShared creation gives each import a new instance.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.HouJiaoDai, "HVQZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class HouJiaoDaiHvqzAdapter :  BasePropAdapter ,IProfessionPropertyAdapter
    {
    }
}
