/*
 * Registers an adapter that adds no members of its own, so all of its behaviour comes from
 * BasePropAdapter; it is exported for component type ZXB under the key SXLX.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiangAdapters
{
    /// <summary>
    /// NonShared makes MEF create a new instance for each import, so instances never share state.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), BriraLin.RAC.Core.DB.Component.Types.ComponentType.ZXB, "SXLX")]
    public class QiangSxlxAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
