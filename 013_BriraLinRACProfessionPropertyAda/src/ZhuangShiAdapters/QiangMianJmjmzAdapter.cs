/*
 * Declares an adapter with no members of its own, so the QiangMian "JMJMZ" variant gets exactly
 * the property results BasePropAdapter produces.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.ZhuangShiAdapters
{
    /// <summary>
    /// The adapter is tagged with the interface, component type and the key "JMJMZ", written
    /// exactly as it appears here.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiangMian, "JMJMZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianJmjmzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
