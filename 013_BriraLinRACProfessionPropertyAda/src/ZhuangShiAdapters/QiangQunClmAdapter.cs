/*
 * Declares an adapter with no members, so the QiangQun "CLM" variant gets BasePropAdapter's
 * property handling without change.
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
    /// The export ties this class to ComponentType.QiangQun and key "CLM" under the
    /// IProfessionPropertyAdapter contract.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiangQun, "CLM")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunClmAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
