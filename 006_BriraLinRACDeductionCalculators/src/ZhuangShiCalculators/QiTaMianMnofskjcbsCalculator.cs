/*
 * GetDeductComponents selects the components whose type matches the OR-ed 零星构件, 装饰门, 装饰窗, 整版橱柜,
 * 搁板橱柜, 花池, 成品台面 and 天棚 flags. DedcutCompoent turns an input GeneralMaterial into a plan rect. The
 * input is cloned, flattened onto the XY plane at 0, and added as a 面0 PropertyShareRect when its
 * Volume and the rect's Height are positive.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Stuff.Common;
using BriraLin.RAC.Core.DB.Material;
using BriraLin.RAC.Core.DB.Material.Sides;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(
        typeof(IDeductionCalculator),
        ComponentType.装饰,
        "MNOFSKJCBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofskjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
			//投影计算，【楼地面块料（其他区域）】【楼地面镶贴块料】计算
            //描述：在【零星构件】【门窗装饰】【整板橱柜】【搁板橱柜】【花池】【成品台面】的扣减计算后， 进行投影面积计算。；输出：矩阵数据

            if (i.inputObj != null)
            {
                var layeredMaterialVertical = i.inputObj as GeneralMaterial;
                if (layeredMaterialVertical != null)
                {
                    var target = layeredMaterialVertical.Clone() as GeneralMaterial;
                    if (target != null)
                    {
                        // The plane has origin (0,0) and axes (1,0) and (0,1); DownToGivenPlane
                        // receives it with 0 as its second argument.
                        var plane = new GIS.Geometry2D.Plane(new GIS.Geometry2D.Vector(0, 0), new GIS.Geometry2D.Vector(1, 0), new GIS.Geometry2D.Vector(0, 1));
                        target.DownToGivenPlane(plane, 0);
                        // No void faces are subtracted here; the raw Volume of the flattened clone
                        // is the only gate.
                        if (target != null && target.Volume > 0f)
                        {
                            var psrect = new PropertyShareRect(i.DeductInfo().Component, target, SideType.面0, null, null);
                            if (psrect != null && psrect.Height > 0)
                            {
                                o.Add(psrect);
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// The eight flags are combined with | into one value for a single SelectByComponentType
        /// call, and ToList hands the caller a list.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
			//查找所有门窗装饰，整板橱柜和搁板橱柜的构件, 天棚
			var allDeductMasterComponents = i.InputComponentCollection.SelectByComponentType(
				ComponentType.零星构件                           
                | ComponentType.装饰门               
				| ComponentType.装饰窗               
				| ComponentType.整版橱柜 
				| ComponentType.搁板橱柜 
				| ComponentType.花池           
                | ComponentType.成品台面              
				| ComponentType.天棚).ToList<ModelInstance>();
            return allDeductMasterComponents;
        }
	}
}
