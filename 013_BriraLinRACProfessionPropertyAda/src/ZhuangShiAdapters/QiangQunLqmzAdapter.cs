/*
 * Declares an adapter without members, so the QiangQun "LqunZ" variant uses BasePropAdapter's
 * property logic as is.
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
    /// NonShared creation gives each import its own instance, so no adapter state carries over
    /// between imports.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiangQun, "LqunZ")]
    public class QiangQunLqmzAdapter:BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
