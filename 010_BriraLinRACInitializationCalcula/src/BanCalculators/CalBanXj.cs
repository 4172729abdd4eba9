/*
 * Calculator exported under key "XJ" for component type CT_50018_PD. It reads the model's STYLE
 * property, parses it into a BanXiaZType and runs the matching BanHX routine on the model.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate;

namespace BriraLin.RAC.InitializationCalculators.BanCalculators
{
  /// <summary>
  /// 下承重构件计算
  /// </summary>
   [PartCreationPolicy(CreationPolicy.NonShared)]
   [ComponentExport(typeof(IInitializationCalculator),
    ComponentType.CT_50018_PD,
    "XJ")]
   public class CalBanXj : BaseCalculator, IInitializationCalculator
  {
    public InterResult Calculate(CalculatorOptions options)
    {
      ModelInstance model = options.ModelInstance as ModelInstance;
      var style = model.LoadProperty(CommonBuiltInProperty.STYLE);
      var struType = StrToEumObj.GetBanXiaZType(style as string);

      // Each of the five types maps to exactly one routine. A style matching none of them leaves
      // the model untouched, and the result is still Successed.
      switch (struType)
      {
        case BanXiaZType.HX100:
          BanHX100(model);
          break;
        case BanXiaZType.HX200:
          BanHX200(model);
          break;
        case BanXiaZType.HX210:
          BanHX210(model);
          break;
        case BanXiaZType.HX300:
          BanHX300(model);
          break;
        case BanXiaZType.HX400:
          BanHX400(model);
          break;
      }
      return InterResult.Successed;
    }
  }
}
