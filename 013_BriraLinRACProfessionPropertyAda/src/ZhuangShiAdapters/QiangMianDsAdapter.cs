/*
 * Declares a memberless adapter, so every profession-property lookup for the QiangMian "Ds"
 * variant runs entirely through BasePropAdapter.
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
    /// NonShared tells MEF to build a fresh adapter for each import instead of sharing one
    /// instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiangMian, "Ds")]
    public class QiangMianDsAdapter: BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
