/*
 * Deducts into the room's first model instance for QiangMian components, exported under key
 * "KWWFEKTQV". It reads length, width and height from the CAD section properties and records the
 * first instance's own area as length times a height capped at its face top. Each inherited
 * candidate then gets an area of length times the smaller of that height and GetHigh for the
 * candidate. o reports a zero DeductArea.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KWWFEKTQV")]
    public class QiangMianKwwfektqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 变量定义

            double length = 0, width = 0, height = 0;

            #endregion

            #region 防止拷贝错误

            // Returns with nothing recorded when another component type is configured.
            if (this.BaseCalculateSetting.ComponentType != ComponentType.QiangMian)
            {
                return;
            }

            #endregion

            #region 解析构建的变量值

            // Sizes stay 0 when they are absent or cannot be converted.
            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.Length))
            {
                try
                {
                    length = System.Convert.ToDouble(i.Cad.SectionProperties[ProductCADProperty.Length]);
                }
                catch { }
            }

            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.Width))
            {
                try
                {
                    width = System.Convert.ToDouble(i.Cad.SectionProperties[ProductCADProperty.Width]);
                }
                catch { }
            }

            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.Height))
            {
                try
                {
                    height = System.Convert.ToDouble(i.Cad.SectionProperties[ProductCADProperty.Height]);
                }
                catch { }
            }
            #endregion

            #region 扣減计算
            // Requires at least one instance, and the first one is the deduction target.
            ModelInstance modIns = i.Room.ModelInsts[0];
            // Example: ALittleLess(height) of 3000, with face offset 200 and face height 2400,
            // gives mzhigh 2600.
            double mzhigh = Math.Min(MathUtility.ALittleLess(height), modIns.FaceOffsetZ + modIns.FaceHeight);

            // The inner Math.Min applies the same face-top cap already in mzhigh, so the self
            // entry is the adjusted length times mzhigh.
            modIns.DeductObjInfor.Add(new DeductObjInfor(modIns.Id, MathUtility.ALittleLess(length) * Math.Min(mzhigh, modIns.FaceOffsetZ + modIns.FaceHeight), modIns.DeductType));

            foreach (ModelInstance ins in GetDeductComponents(i))
            {
                double area = 0;
                {
                    // Example: with mzhigh 2600 and GetHigh(ins) 900, the candidate's area is the
                    // adjusted length times 900.
                    area = MathUtility.ALittleLess(length) * Math.Min(mzhigh, this.GetHigh(ins));
                }

                modIns.DeductObjInfor.Add(new DeductObjInfor(ins.Id, area, ins.DeductType));
            }
            #endregion

            #region 构建输出值

            // Only DeductObjInfor carries the amounts, so DeductArea is 0.
            o.Add(OutputProperty.DeductArea, 0);
            o.Add(OutputProperty.DeductLength, length);
            o.Add(OutputProperty.DeductWidth, width);
            o.Add(OutputProperty.DeductHeight, height);

            #endregion
        }
        #endregion
    }
}
