/*
 * Declares an empty adapter for the QiangMian "JMJQMZ" variant, relying wholly on BasePropAdapter
 * for its profession-property handling.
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
    /// Creation is NonShared, so each import receives its own adapter object rather than a single
    /// shared instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiangMian, "JMJQMZ")]
    public class QiangMianJmjqmzAdapter:BasePropAdapter, IProfessionPropertyAdapter
    { 
    }
}
