/*
 * Exports an IProfessionPropertyAdapter for component type HouJiaoDai under key "HSBdiZ", with
 * that exact casing. It adds nothing to BasePropAdapter, and NonShared gives each import its own
 * separately created instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.HouJiaoDai, "HSBdiZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class HouJiaoDaiHsbdizAdapter :  BasePropAdapter ,IProfessionPropertyAdapter
    {
    }
}
