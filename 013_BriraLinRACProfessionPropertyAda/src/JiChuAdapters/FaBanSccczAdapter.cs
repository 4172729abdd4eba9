/*
 * An empty subclass of BasePropAdapter exported as an IProfessionPropertyAdapter; nothing here
 * overrides or extends the base behaviour.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// NonShared gives each import its own object, and the export carries component type FBJL and
    /// key SCCCZ.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.FBJL, "SCCCZ")]
    public class FaBanSccczAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    
}
