/*
 * For each container of the component, decides from the container's levels whether it sits at the
 * component's top (面4) or bottom (面5). If it does, one PropertyShareRect is built from the
 * container's extended area. Containers with no material, no faces or no matching level add
 * nothing, and so do those whose area is missing or not positive.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Stuff.Common;
using BriraLin.RAC.Core.DB.Material.Sides;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(
        typeof(IDeductionCalculator),
        ComponentType.装饰,
        "MNOFSKDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofskdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
			//【约束板】计算
            ////描述：只进行【其他面抹灰】的扣减, (y > 0)类型（板）构件的扣减
            ////输出：根据模型和侧面功能得到扣减工程量(y>0)
            
			//【约束板】扣减其他面抹灰 计算
			if(i.DeductInfo().Component.c_BelongContainersCollection != null){
				var containers2d = i.DeductInfo().Component.c_BelongContainersCollection;
				if(containers2d != null){
					foreach(var c in containers2d){
						var containerMaterial = c.p_Material;
                        //取得约束墙的面积净值
                        var containerArea = c.p_ExtendedArea;
						// p_ExtendedArea is read before this material check, but it is only used
						// once the material exists and a side was found.
						if(containerMaterial != null){

							if(containerMaterial.Brep.Faces.Count == 0) continue;
						
							// The top check wins: for example, Levels[0].Z 3.0 against p_Height
							// 3.0 gives 面4 even if the bottom level would also match. The bottom
							// comparison uses Levels[1].Z against the base Z offset.
							SideType? containerSideType = null;
							///通过标高判断侧面功能类型。
							if(Math.Abs(containerMaterial.Levels[0].Z - i.DeductInfo().Component.p_Height) < Constant.力学计算精度.距离精度)//标高中指定Z坐标值是不是顶面的标高
							{
                                containerSideType = SideType.面4;
							}
							else if(Math.Abs(containerMaterial.Levels[1].Z - i.DeductInfo().Component.p_RelativeToBase.p_OffsetZ) < Constant.力学计算精度.距离精度)//标高中指定Z坐标值是不是底面的标高
							{
                                containerSideType = SideType.面5;
							}
                            if (containerSideType!=null)
                            {
                                if (containerArea != null && containerArea.p_Area > 0)
                                {
                                    // The area value, not an edge curve, is passed to this
                                    // PropertyShareRect constructor; the rect is kept only when
                                    // its Height is positive.
                                    var psrect = new PropertyShareRect(i.DeductInfo().Component, c, containerSideType.Value, containerArea.p_Area);
                                    if (psrect != null && psrect.Height > 0)
                                    {
                                        o.Add(psrect);
                                    }
                                }
                            }
						}
					}
				}
			}
		}
	}
}
