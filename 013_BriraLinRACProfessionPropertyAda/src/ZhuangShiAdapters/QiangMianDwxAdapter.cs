/*
 * Declares a memberless adapter that inherits all of its property behaviour from BasePropAdapter
 * for the QiangMian "DWX" variant.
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
    /// The export pairs the IProfessionPropertyAdapter contract with ComponentType.QiangMian and
    /// key "DWX", and the export applies only to QiangMian.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiangMian, "DWX")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianDwxAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
