/*
 * Declares a memberless adapter, so property lookups for the QiangQun "ZC" variant pass through to
 * BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.ZhuangShiAdapters
{
    /// <summary>
    /// The export ties the class to QiangQun and key "ZC", and the NonShared policy below gives
    /// each import a fresh instance.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiangQun, "ZC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunZcAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
