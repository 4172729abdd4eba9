    /*
     * Exposes BasePropAdapter unchanged under the IProfessionPropertyAdapter contract; because the
     * body is empty, inherited members answer every call.
     */
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// Exported with component type FBJL and key SCNZ, with one new instance per import.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.FBJL, "SCNZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanScnzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    
}
