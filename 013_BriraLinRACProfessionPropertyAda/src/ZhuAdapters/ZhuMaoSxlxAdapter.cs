/*
 * Exports a memberless BasePropAdapter subclass for component type LCWZBGXSXB under the key SXLX,
 * the key that QiangSxlxAdapter uses for ZXB.
 */
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.ProfessionPropertyAdapter.ZhuAdapters
{
    /// <summary>
    /// NonShared gives each MEF import its own instance, so state is never shared between them.
    /// </summary>
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), BriraLin.RAC.Core.DB.Component.Types.ComponentType.LCWZBGXSXB, "SXLX")]
    public class ZhuMaoSxlxAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
