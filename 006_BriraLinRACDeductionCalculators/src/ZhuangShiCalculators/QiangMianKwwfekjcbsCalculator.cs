/*
 * Handles QiangMian deductions exported under key "KWWFEKJCBS" by matching the direction flags
 * IsHang, IsLeft, IsRight, IsUp and IsDown. The flags are read from the CAD section properties and
 * compared with the same flags on each room instance. The overridden GetDeductComponents picks
 * candidates that share at least one active direction, with an extra per-direction limit for
 * IsXishu instances. DedcutCompoent then adds a DeductObjInfor for each candidate to the room's
 * first instance. Both methods parse the flags independently from the same dictionary, and
 * DedcutCompoent writes nothing to o.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Model.Elements;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KWWFEKJCBS")]
    public class QiangMianKwwfekjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 变量定义

            double height = 0;
            double isHang = 0, isLeft = 0, isRight = 0, isUp = 0, isDown = 0;

            #endregion

            #region 防止拷贝错误

            // Returns before touching the room when the configured component type is not
            // QiangMian.
            if (this.BaseCalculateSetting.ComponentType != ComponentType.QiangMian)
            {
                return;
            }

            #endregion

            #region 解析构建的变量值

            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.Height))
            {
                try
                {
                    // Height and each flag default to 0 when the key is absent or the conversion
                    // throws. Flags go through Convert.ToInt32 before being stored as double.
                    height = Convert.ToDouble(i.Cad.SectionProperties[ProductCADProperty.Height]);
                }
                catch { }
            }

            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.IsHang))
            {
                try
                {
                    isHang = System.Convert.ToInt32(i.Cad.SectionProperties[ProductCADProperty.IsHang]);
                }
                catch { }
            }

            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.IsLeft))
            {
                try
                {
                    isLeft = System.Convert.ToInt32(i.Cad.SectionProperties[ProductCADProperty.IsLeft]);
                }
                catch { }
            }

            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.IsRight))
            {
                try
                {
                    isRight = System.Convert.ToInt32(i.Cad.SectionProperties[ProductCADProperty.IsRight]);
                }
                catch { }
            }

            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.IsUp))
            {
                try
                {
                    isUp = System.Convert.ToInt32(i.Cad.SectionProperties[ProductCADProperty.IsUp]);
                }
                catch { }
            }

            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.IsDown))
            {
                try
                {
                    isDown = System.Convert.ToInt32(i.Cad.SectionProperties[ProductCADProperty.IsDown]);
                }
                catch { }
            }
            #endregion

            #region 扣减计算

            #region 扣减明智
            ModelInstance modIns = i.Room.ModelInsts[0];
            // Sums the CAD flag values for the directions that the first instance has set to
            // exactly 1. Example: CAD IsLeft 120 and IsUp 80, with the instance's IsLeft 1 and
            // IsUp 0, give 120.
            double delt_length = (modIns.IsHang == 1 ? isHang : 0) + (modIns.IsLeft == 1 ? isLeft : 0) + (modIns.IsRight == 1 ? isRight : 0) + (modIns.IsUp == 1 ? isUp : 0) + (modIns.IsDown == 1 ? isDown : 0);
            // A CustomDeductLength entry, when it is present and convertible, replaces the summed
            // value entirely.
            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.CustomDeductLength))
            {
                try
                {
                    delt_length = Convert.ToDouble(i.Cad.SectionProperties[ProductCADProperty.CustomDeductLength]);
                }
                catch { }
            }
            // Each candidate from the override below gets one entry on the first instance, sized
            // by GetArea and carrying the candidate's own Id and DeductType.
            foreach (ModelInstance ins in GetDeductComponents(i))
            {
                double area = BriraLin.RAC.Geometry.MathUtility.ALittleLess(height) * BriraLin.RAC.Geometry.MathUtility.ALittleLess(delt_length);
                //1.暗柱 2.暗门 3.端柱 4.墙 5.墙（围合建筑构件）  10.幕墙 11.幕墙(房间差集)

                modIns.DeductObjInfor.Add(new DeductObjInfor(ins.Id, GetArea(ins), ins.DeductType));

            }
            #endregion

            #endregion
        }

        /// <summary>
        /// 获取要扣减的构件
        /// </summary>
        /// <param name="i">原始数据</param>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Builds the candidate list in ModelInsts order, adding each instance at most once. It
            // rereads the five CAD flags rather than sharing the locals of DedcutCompoent.
            List<ModelInstance> lst1 = new List<ModelInstance>();
            double isHang = 0, isLeft = 0, isRight = 0, isUp = 0, isDown = 0;
            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.IsHang))
            {
                try
                {
                    isHang = Convert.ToInt32(i.Cad.SectionProperties[ProductCADProperty.IsHang]);
                }
                catch { }
            }
            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.IsLeft))
            {
                try
                {
                    isLeft = Convert.ToInt32(i.Cad.SectionProperties[ProductCADProperty.IsLeft]);
                }
                catch { }
            }
            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.IsRight))
            {
                try
                {
                    isRight = Convert.ToInt32(i.Cad.SectionProperties[ProductCADProperty.IsRight]);
                }
                catch { }
            }
            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.IsUp))
            {
                try
                {
                    isUp = Convert.ToInt32(i.Cad.SectionProperties[ProductCADProperty.IsUp]);
                }
                catch { }
            }
            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.IsDown))
            {
                try
                {
                    isDown = Convert.ToInt32(i.Cad.SectionProperties[ProductCADProperty.IsDown]);
                }
                catch { }
            }
            foreach (ModelInstance modIns in i.Room.ModelInsts)
            {
                // Dynamic and Main instances and UpperWall buildings are never candidates.
                if (modIns.InternalComponentType == InternalComponentType.Dynamic ||
                    modIns.InternalComponentType == InternalComponentType.Main)
                    continue;
                if (modIns.BuildingComponentType == BuildingComponentType.UpperWall)
                {
                    continue;
                }
                // Excludes only instances that are both Accessory and IsBgcfh, and every other
                // type goes on to the direction test.
                if (!(modIns.InternalComponentType == InternalComponentType.Accessory && modIns.IsBgcfh))//不相互扣减,不是独立柜封板构件
                {
                    // At least one direction must be positive both in the CAD flags and on the
                    // instance. Example: CAD IsLeft 1 with the instance's IsLeft 1 passes, but CAD
                    // IsLeft 1 with only the instance's IsUp set does not.
                    if ((isHang > 0 && modIns.IsHang > 0)
                        || (isLeft > 0 && modIns.IsLeft > 0)
                        || (isRight > 0 && modIns.IsRight > 0)
                        || (isUp > 0 && modIns.IsUp > 0)
                        || (isDown > 0 && modIns.IsDown > 0))
                    {
                        // IsXishu instances face a second test, while the others that passed the
                        // direction check are added directly.
                        if (modIns.IsXishu)
                        {
                            // Passes when the instance has no flag of 1 or more. It also passes
                            // when, for every direction the instance has set, the CAD flag exceeds
                            // the instance flag by less than 1. Example: CAD IsLeft 1 and instance
                            // IsLeft 1 differ by 0 and pass, while CAD IsLeft 300 against 1
                            // differs by 299 and the instance is not added.
                            if ((modIns.IsHang < 1 && modIns.IsLeft < 1 && modIns.IsRight < 1 && modIns.IsUp < 1 && modIns.IsDown < 1)
                                || (
                                    (1 > isHang - modIns.IsHang || modIns.IsHang < 1)//如果没有“上”，或者没有围合构件“上”，
                                    &&
                                    (1 > isLeft - modIns.IsLeft || modIns.IsLeft < 1)
                                    &&
                                    (1 > isRight - modIns.IsRight || modIns.IsRight < 1)
                                    &&
                                    (1 > isUp - modIns.IsUp || modIns.IsUp < 1)
                                    &&
                                    (1 > isDown - modIns.IsDown || modIns.IsDown < 1)
                                    ))
                            {
                                lst1.Add(modIns);
                                continue;
                            }
                        }
                        else
                        {
                            lst1.Add(modIns);
                        }
                    }
                }
            }
            // The list is empty when no instance shares an active direction, and then
            // DedcutCompoent adds no entries.
            return lst1;
        }

        #endregion
    }
}
