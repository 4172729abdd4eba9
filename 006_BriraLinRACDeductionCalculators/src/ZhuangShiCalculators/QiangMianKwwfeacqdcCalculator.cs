/*
 * Deducts into the room's first model instance for QiangMian components, exported under key
 * "KWWFEACQDC". It reads sizes from the CAD section properties and records the first instance's
 * own area as length times its height, capped at the face top. It then adds an entry for each
 * inherited candidate lying left of that instance. In o it reports only a zero DeductArea
 * alongside the parsed sizes.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KWWFEACQDC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKwwfeacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 变量定义

            double area = 0, length = 0, width = 0, height = 0;

            #endregion

            #region 防止拷贝错误

            // A non-QiangMian configuration returns immediately, with nothing written.
            if (this.BaseCalculateSetting.ComponentType != ComponentType.QiangMian)
            {
                return;
            }

            #endregion
            #region 解析构建的变量值

            // Each value stays 0 when its key is missing or the conversion throws.
            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.Area))
            {
                try
                {
                    area = System.Convert.ToDouble(i.Cad.SectionProperties[ProductCADProperty.Area]);
                }
                catch { }
            }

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
            // Requires a non-empty ModelInsts, whose first element collects all entries.
            ModelInstance modIns = i.Room.ModelInsts[0];


            // mzhigh never exceeds FaceOffsetZ + FaceHeight. With offset 0, face height 2500 and
            // ALittleLess(height) near 3000, it becomes 2500.
            double mzhigh = Math.Min(MathUtility.ALittleLess(height), modIns.FaceOffsetZ + modIns.FaceHeight);

            // This self entry is added before the candidate loop and is keyed by the instance's
            // own Id.
            modIns.DeductObjInfor.Add(new DeductObjInfor(modIns.Id, MathUtility.ALittleLess(length) * mzhigh, modIns.DeductType));

            foreach (ModelInstance ins in GetDeductComponents(i))
            {
                double rightMaxX = ins.CadMaxXInSketch.Value;
                // The comparison is strict, so a candidate whose right edge equals the first
                // instance's right edge is not deducted.
                if (rightMaxX < modIns.CadMaxXInSketch.Value)
                {
                    //按着厚度来扣减，否则按着高度从底面抬升来扣减
                    double cuoshu = 0;
                    try
                    {
                        // A failure to find or parse the value is swallowed and leaves cuoshu at
                        // 0.
                        cuoshu = double.Parse(modIns.Properties[ComponentNormalProperty.CuoShuAllHightNum].ToString());
                    }
                    catch { }
                    // The height-checked GetArea path needs both a CuoShuType key and a cuoshu
                    // above 1.0E-6.
                    if (modIns.Properties.ContainsKey(ComponentNormalProperty.CuoShuType) && cuoshu > 1.0E-6)
                    {
                        // An entry is added only when the first instance's CadMaxYInSketch is
                        // about 20 or more above the candidate's, for example 1020 against 1000.
                        if (modIns.CadMaxYInSketch.Value > ins.CadMaxYInSketch.Value + 20 - 1.0E-6)
                        {
                            modIns.DeductObjInfor.Add(new DeductObjInfor(ins.Id, GetArea(ins), ins.DeductType));
                        }
                    }
                    else
                    {
                        modIns.DeductObjInfor.Add(new DeductObjInfor(ins.Id, GetArea(ins, 1), ins.DeductType));
                    }
                }
            }

            #endregion

            #region 构建输出值

            // The amounts sit in DeductObjInfor, so o carries 0 as the area.
            o.Add(OutputProperty.DeductArea, 0);
            o.Add(OutputProperty.DeductLength, length);
            o.Add(OutputProperty.DeductWidth, width);
            o.Add(OutputProperty.DeductHeight, height);

            #endregion
        }

        #endregion
    }
}
