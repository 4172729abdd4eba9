/*
 * Three calculators for component type CT_50018_PD, exported through MEF under the keys "A", "B"
 * and "PD". Each returns InterResult.Successed when its work is done. A chooses its work from the
 * model's material and component type. B chooses from the STYLE property, parsed into a
 * BanShangZType. PD does no work. NonShared creation gives each import its own instance.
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
  [ComponentExport(typeof(IInitializationCalculator),
   ComponentType.CT_50018_PD, "A")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class CalBanA : BaseCalculator, IInitializationCalculator
  {
    public InterResult Calculate(CalculatorOptions options)
    {
      ModelInstance model = options.ModelInstance as ModelInstance;
      // Plate materials are handed wholly to CalMingBan, and its result is returned as is. Any
      // other material falls through to the component-type check below.
      switch (model.Property.MaterialRetriver())
      {
        //板材
        case MaterialType.BanMingLvZhiMu:
        case MaterialType.BanMingLvBinMu:
        case MaterialType.BanMingGangFangMu:
          return CalMingBan(model);
      }
      //明吊板不是杆件，不执行接下来代码
      if (model.GetComponent().TypeID == ComponentType.CT_5001_MMTG || model.GetComponent().TypeID == ComponentType.CT_5002_GGXC || model.GetComponent().TypeID == ComponentType.CT_5003_DXMTG)
      {
        return InterResult.Successed;
      }
      // Only components whose type is none of the three listed above reach Proc. Those three still
      // report success without running it.
      Proc(model);
      return InterResult.Successed;
    }
  }

  [PartCreationPolicy(CreationPolicy.NonShared)]
  [ComponentExport(typeof(IInitializationCalculator),
     ComponentType.CT_50018_PD,
     "B")]
  public class CalBanB : BaseCalculator, IInitializationCalculator
  {
    public InterResult Calculate(CalculatorOptions options)
    {
      ModelInstance model = options.ModelInstance as ModelInstance;
      var style = model.LoadProperty(CommonBuiltInProperty.STYLE);
      var struType = StrToEumObj.GetBanShangZType(style as string);
      // A style that maps to none of the cases runs no routine, yet the calculator still reports
      // success.
      switch (struType)
      {
        case BanShangZType.HB100:
          BanHB100(model);
          break;
        case BanShangZType.HB200:
        case BanShangZType.HB300:
          BanHB200_300(model);
          break;
        case BanShangZType.HB400:
          BanHB400(model);
          break;
        case BanShangZType.HB500:
          // The HB500 path depends on the global flag: BanHB500 runs when it is true, and
          // BanHB500_V2 runs otherwise.
          if (GlobalNameSpace.BoolTrue)
          {
            BanHB500(model);
          }
          else
          {
            BanHB500_V2(model);
          }
          break;
        case BanShangZType.HB800:
          BanHB800(model);
          break;
        case BanShangZType.HB1000:
          BanHB1000(model);
          break;
      }
      return InterResult.Successed;
    }
  }

  [ComponentExport(typeof(IInitializationCalculator),
     ComponentType.CT_50018_PD,
     "PD")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class CalBanPd : BaseCalculator, IInitializationCalculator
  {
    public InterResult Calculate(CalculatorOptions options)
    {
      // Registered under the "PD" key but changes nothing on the model and always succeeds.
      return InterResult.Successed;
    }
  }
}
