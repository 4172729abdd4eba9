/*
 * Shared helpers for the ZhuangJi calculators that derive geometry from a ZhuangJiPropertyWrapper,
 * whose M-values are treated as millimetres and scaled to metres or square metres. GetZhuangJiType
 * reads the type from the model's STYLE property. That type then selects a fixed unit length in
 * VhbzType and a cross-section formula in S1Type. For the six types NeedOuterFrame accepts, it
 * also selects an outer-frame perimeter built on GetEllipsePerimeter. Unlisted types yield zero
 * rather than an error.
 */
using System;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
  public class ZhuangJiCommonCal:BaseCalculator
  {
    #region 辅助方法

    /// <summary>
    /// 外框周长，只考虑工作区
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="calOptions"></param>
    /// <returns></returns>
    protected double GetWkz_Xhbwkz_Vry(ModelInstance entity, CalculatorOptions calOptions, ZhuangJiType zhuangjitype, ZhuangJiPropertyWrapper myWrapper)
    {
      // Types outside the six frame types skip the switch and return 0.
      if (NeedOuterFrame(zhuangjitype))
      {
        switch (zhuangjitype)
        {
          case ZhuangJiType.H110:     //无紧固钻孔工式（反面及两侧切孔，工式样状）
          case ZhuangJiType.H130:     //无紧固钻孔工式（反面及两侧切孔，伞状）
            {
              // Example: M3 = 200 and M2 = 200 give semi-axes 100 and 100, a perimeter of about
              // 628.3. Adding 400 gives 1028.3, which is 1.028 after dividing by 1000.
              return (GetEllipsePerimeter(myWrapper.M3 * 0.5, myWrapper.M2 * 0.5) + myWrapper.M3 * 2) / 1000;
            }
          case ZhuangJiType.H210:     //无紧固钻孔gui式（反面及两侧切孔，工式样状）
          case ZhuangJiType.H230:     //无紧固钻孔gui式（反面及两侧切孔，伞状）
          case ZhuangJiType.H220:
          case ZhuangJiType.H240:
            {
              // The factors 0.5 and 2 multiply to one, so this is the same form as above, using M5
              // and M4.
              return (GetEllipsePerimeter(myWrapper.M5 * 0.5, myWrapper.M4 * 0.5) + myWrapper.M5 * 2) * 0.5 * 2 / 1000;
            }
        }
      }
      return 0;
    }
    /// <summary>
    /// 圆长度
    /// </summary>
    /// <param name="ra"></param>
    /// <param name="rb"></param>
    /// <returns></returns>
    protected double GetEllipsePerimeter(double ra, double rb)
    {
      // A zero second semi-axis is treated as a circle of radius ra rather than a flat ellipse.
      if (rb == 0)
      {
        return Math.PI * ra * 2;
      }
      // Ramanujan's approximation. Example: ra = rb = 1 gives π(6 − √16) = 2π, which matches the
      // circle case.
      return Math.PI * (3 * (ra + rb) - Math.Sqrt((3 * ra + rb) * (ra + 3 * rb)));
    }
    /// <summary>
    /// 是否要计算外框宽高
    /// </summary>
    /// <param name="zhuangjitype"></param>
    /// <returns></returns>
    private bool NeedOuterFrame(ZhuangJiType zhuangjitype)
    {
      // This list must match the cases in GetWkz_Xhbwkz_Vry. A type added here but not there still
      // gets 0 from that method.
      switch (zhuangjitype)
      {
        case ZhuangJiType.H110:     //无紧固钻孔工式（反面及两侧切孔，工式样状）
        case ZhuangJiType.H130:     //无紧固钻孔工式（反面及两侧切孔，伞状）
        case ZhuangJiType.H210:     //无紧固钻孔梯式（反面及两侧切孔，梯式样状）
        case ZhuangJiType.H230:     //无紧固钻孔梯式（反面及两侧切孔，伞状）
        case ZhuangJiType.H220:     //无紧固钻孔梯式（反面切孔，梯式样状）
        case ZhuangJiType.H240:     //无紧固钻孔梯式（反面切孔，伞状）
          {
            return true;
          }
      }
      return false;
    }
    /// <summary>
    /// 单元长计算方法
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="zhuangjiType"></param>
    /// <param name="Myzhuangjiproperty"></param>
    /// <returns></returns>
    protected double VhbzType(ModelInstance entity, ZhuangJiType zhuangjiType, ZhuangJiPropertyWrapper Myzhuangjiproperty)
    {
      // Lengths are fixed constants per type, and the M-values are not consulted. Types not
      // listed, such as H100 or H300, return 0, the same as Banxing.
      switch (zhuangjiType)
      {
        case ZhuangJiType.HG100:
        case ZhuangJiType.HG140:
          {
            return 0.15;
          }
        case ZhuangJiType.H400:
        case ZhuangJiType.H450:
          {
            return 0.18;
          }
        case ZhuangJiType.H120:
        case ZhuangJiType.H140:
          {
            return 0.65;
          }
        case ZhuangJiType.H200:
          {
            return 0.5;
          }
        case ZhuangJiType.H500:
          {
            return 0.75;
          }
        case ZhuangJiType.H110:
        case ZhuangJiType.H130:
        case ZhuangJiType.H210:
        case ZhuangJiType.H220:
        case ZhuangJiType.H230:
        case ZhuangJiType.H240:
          {
            return 0.6;
          }
        case ZhuangJiType.Luxing:
          {
            return 0.4;
          }
        case ZhuangJiType.Banxing:
          {
            return 0;
          }
      }
      return 0;//报错
    }
    /// <summary>
    /// 立柱截面积求解方法
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="zhuangjiType"></param>
    /// <param name="myzhuangjiproperty"></param>
    /// <returns></returns>
    protected double S1Type(ModelInstance entity, ZhuangJiType zhuangjiType, ZhuangJiPropertyWrapper myzhuangjiproperty)
    {

      switch (zhuangjiType)
      {
        case ZhuangJiType.HG100:    //minguiA
          return myzhuangjiproperty.M2/1000;

        case ZhuangJiType.HG140:    //minguiB
          return myzhuangjiproperty.M1/1000;

        case ZhuangJiType.H100:
        case ZhuangJiType.H300:
          // 0.785 approximates π/4, so this is a circle area with diameter M1 in metres. Example:
          // M1 = 500 gives 0.785 × 0.25 = 0.19625 m².
          return 0.785 * Math.Pow(myzhuangjiproperty.M1 * 0.001, 2);

        case ZhuangJiType.H200:
          return myzhuangjiproperty.M1 * myzhuangjiproperty.M3 * 0.000001;

        case ZhuangJiType.H110:
        case ZhuangJiType.H130:
        case ZhuangJiType.H210:
        case ZhuangJiType.H220:
        case ZhuangJiType.H230:
        case ZhuangJiType.H240:
          // Uses exact π/4 with M2 as the diameter, unlike the 0.785 used by the other circular
          // cases.
          return Math.PI * 0.25 * Math.Pow((myzhuangjiproperty.M2*0.001),2)  ;

        case ZhuangJiType.H400:
          // A circle area with diameter M1, plus a term proportional to M2.
          return 0.785 * myzhuangjiproperty.M1 * myzhuangjiproperty.M1 / 1000000 + (0.004 * 0.054 * myzhuangjiproperty.M2);

        case ZhuangJiType.H500:
          return 0.785 * Math.Pow(myzhuangjiproperty.M2 * 0.001, 2);

        // Example for the second branch: M2 = 400 gives 0.785 × 0.16 = 0.1256, plus 8 × 0.001024 ×
        // 0.4 = 0.0032768, for a total of 0.1288768.
        case ZhuangJiType.H450:
          {
            // Exact floating-point comparison, so only an M2 of exactly 300 takes this branch.
            if (myzhuangjiproperty.M2 == 300)       //300
              return 0.785 * Math.Pow((myzhuangjiproperty.M2 * 0.001), 2);
            else
              return 0.785 * Math.Pow((myzhuangjiproperty.M2 * 0.001), 2) + 8 * 0.032 * 0.032 * (myzhuangjiproperty.M2 * 0.001);
          }

        case ZhuangJiType.Luxing:
          // A fixed area, independent of the wrapper values.
          return 0.000174;

        case ZhuangJiType.Banxing:
          return 0;
      }
      return 0;//报错
    }

    public double GetYxcyArea(double w, double h, double ke)
    {
      // Twice the width less ke, times the height. Example: w = 3, h = 2, ke = 1 gives (6 − 1) × 2
      // = 10.
      return ((2 * w - ke) * h);
    }
    protected ZhuangJiType GetZhuangJiType(ModelInstance model)
    {
      // The STYLE value is passed as a string, so the result is whatever StrToEumObj maps that
      // text to.
      return StrToEumObj.GetZhuangJiType(model.LoadProperty(CommonBuiltInProperty.STYLE) as string);
    }

    #endregion
  }
}
