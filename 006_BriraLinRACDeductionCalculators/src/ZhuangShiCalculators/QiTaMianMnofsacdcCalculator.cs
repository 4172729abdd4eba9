/*
 * Computes a plan quantity from the GeneralMaterial passed in inputObj. A clone of it is dropped
 * onto the XY plane at 0, and the volume of its void faces is subtracted from its Volume. One 面0
 * PropertyShareRect built from the flattened clone is added to o when the net volume is positive
 * and the rect's Height is positive. Nothing is added when inputObj is null or is not a
 * GeneralMaterial.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators;
using BriraLin.RAC.Stuff.Common;
using BriraLin.RAC.Core.DB.Material.Sides;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(
        typeof(IDeductionCalculator),
        ComponentType.装饰,
        "MNOFSACDC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofsacdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //【古建筑柱】扣减计算
            //描述：进行【其他面抹灰】的扣减, 【古建筑柱】不参与计算
            //输入：无计算结果
            //输出:将计算后的数值记录下来，用于工程量记录
            if(i.inputObj != null){
                var layeredMaterialVertical = i.inputObj as GeneralMaterial;
                if(layeredMaterialVertical != null){
                    // DownToGivenPlane below is applied to the result of Clone, not to the input
                    // object itself.
                    var target = layeredMaterialVertical.Clone() as GeneralMaterial;
                    if(target != null){
                        var plane = new GIS.Geometry2D.Plane(new GIS.Geometry2D.Vector(0, 0), new GIS.Geometry2D.Vector(1, 0), new GIS.Geometry2D.Vector(0, 1));
                        target.DownToGivenPlane(plane,0);
                        var totalvalumein = 0.0;
                        foreach(var item in target.Brep.BrepShells){
                            if(item.Count > 0){
                                // A face counts as a void when its first boundary has negative
                                // area, and only when no edge of the whole target has a curve with
                                // nonzero Radius. A single curved edge anywhere empties this query
                                // for every shell.
                                var voidFaces = from face in item where face.Boundaries[0].Area < 0 where target.Brep.Edges.Where(p=>p.Curve.Radius!=0).Count() == 0 select face;
                                if(voidFaces.Count()>0){
                                    foreach(var voidFace in voidFaces){
                                        // Example: a void boundary of area -2 with target.Height 3
                                        // adds 6 to totalvalumein.
                                        totalvalumein += Math.Abs(voidFace.Boundaries[0].Area * target.Height);
                                    }
                                }
                            }
                        }
                        // The net volume only decides whether a rect is produced; the rect itself
                        // is built from target with null as its last argument.
                        var vol = target.Volume - totalvalumein;
                        if(vol>0){
                            var psrect = new PropertyShareRect(i.DeductInfo().Component, target, SideType.面0, null, null);
                            if(psrect != null && psrect.Height > 0){
                                o.Add(psrect);
                            }
                        }
                    }
                }
            }
        }
    }
}
