/*
 * Declares an empty adapter, so BasePropAdapter supplies all property behaviour for the QiangQun
 * "DWX" variant.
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
    /// This export shares the "DWX" key with a QiangMian adapter, but it is tagged
    /// ComponentType.QiangQun instead.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiangQun, "DWX")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunDwxAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
