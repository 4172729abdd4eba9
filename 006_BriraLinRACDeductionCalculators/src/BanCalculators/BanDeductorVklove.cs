using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
  // Вычет из объёма обмазочной изоляции Vhohlvh мест пересечения сложных стен Vbjzw.
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "VKLOVE")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class BanDeductorVklove : BaseDeductionCalculator, IDeductionCalculator
  {
    /// <returns>Компоненты, которые следует вычесть.</returns>
    public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
    {
      // Класс компонент Vhohlvh.
      return i.Geom.FindMutualComponents(i.Options.Components);
    }
  }
}
