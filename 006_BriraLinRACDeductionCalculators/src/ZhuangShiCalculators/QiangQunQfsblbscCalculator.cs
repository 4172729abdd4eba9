/*
 * Cuts the current QiangQun component (key QFSBLBSC) by the components stored at its fuHeGWEntity
 * path, then writes the new area and volume into the result. DedcutCompoent puts each found
 * instance's shapes into a ComponentProp, passes the list to CuttingPro, and swaps in the cut
 * component.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    #region 强弱电_强弱电BL扣-保温层体积
    //强弱电_强弱电BL扣-保温层体积(数据库里求得线和体)

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "QFSBLBSC")]
    public class QiangQunQfsblbscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {

            // The deducting instances are the ones listed in ComponentDict under the current
            // component's fuHeGWEntity path.
            IList<ModelInstance> deductComponents = i.ComponentDict[i.CurrentComponentProps.fuHeGWEntity.Path];

            List<ComponentProp> deducts = new List<ComponentProp>();
            foreach (var deductComponent in deductComponents)
            {
                // Null entries are skipped, but an instance with no shapes is still added with
                // empty joinShapes.
                if (deductComponent == null) continue;
                ComponentProp per = new ComponentProp(deductComponent);
                var shapes = GetComponentShapes(i, deductComponent, "");
                //--交集后的 SubComponent块
                foreach (var shape in shapes)
                {
                    if (shape == null) continue;
                    per.joinShapes.Add(shape);
                }
                deducts.Add(per);
            }

            // If every entry is null, the list stays empty and the result is left unchanged.
            if (deducts.Count() != 0)
            {
                var per = i.CurrentComponentProps.CuttingPro(deducts);
                // Later steps that read i.CurrentComponentProps see the cut geometry.
                i.CurrentComponentProps = per;
                i.CurrentComponentProps.ComputeArea();
                i.CurrentComponentProps.ComputeVolume();
                o.ArchiTecture.Area = i.CurrentComponentProps.Area;
                o.ArchiTecture.Volume = i.CurrentComponentProps.Volume;
                // LeftQuantity ends equal to the computed volume.
                o.ArchiTecture.LeftQuantity = i.CurrentComponentProps.Volume;
                o.ArchiTecture.LeftQuantity = o.ArchiTecture.Volume;
            }
        }
    }
    #endregion

}
