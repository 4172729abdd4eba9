/*
 * Exports an IProfessionPropertyAdapter for component type HouJiaoDai under key "JGLX". It is
 * empty, so BasePropAdapter supplies all of its behavior, and NonShared makes MEF build a new
 * instance per import.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.HouJiaoDai, "JGLX")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class HouJiaoDaiJglxAdapter :  BasePropAdapter ,IProfessionPropertyAdapter
    {
    }
}
