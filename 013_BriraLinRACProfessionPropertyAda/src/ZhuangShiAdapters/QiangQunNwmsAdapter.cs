/*
 * Declares an adapter with no members, so the QiangQun "NWMS" variant inherits all property
 * behaviour from BasePropAdapter.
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
    /// NonShared means MEF hands a separate adapter object to each importer of this export.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiangQun, "NWMS")]
    public class QiangQunNwmsAdapter:BasePropAdapter, IProfessionPropertyAdapter
    { 
    }
}
