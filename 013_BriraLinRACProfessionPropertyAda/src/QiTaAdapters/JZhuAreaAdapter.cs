/*
 * Registers two adapters for the JZhuChuangHu component type, told apart only by their string
 * keys; neither class adds members, so all behaviour comes from BasePropAdapter.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.JZhuChuangHu, "XS")]
    public class JZhuAreaAdapterXs : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    /// <summary>
    /// Attribute order has no meaning in C#, so this reversed pair registers the class just as the
    /// one above.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.JZhuChuangHu, "DGD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class JZhuAreaAdapterDgd : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
