/*
 * Same deduction as the other QiangMian wall or floor calculators, under key "KNWFSACDC", but it
 * first logs the case. It writes the calculator name, base name, original volume and target name
 * to the debug output and the application journal. Then, if the switch is on and the base is a
 * wall or floor, it extrudes the target's offset boundaries into a solid and hands it to the base
 * class to set the result.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB;
using System.Diagnostics;
using DB = Autodesk.Revit.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Registered for QiangMian under "KNWFSACDC"; NonShared gives every import its own instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KNWFSACDC" )]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwfsacdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Debug.Print runs only in DEBUG builds; the journal lines below record the same text
            // in every build.
            Debug.Print("case :" +  this.Name +" BaseWorkName:" + i.Component.Name + " OriginalVolume: "  + i.Volume.ToString()+" TargetName:" + i.Target.Name+ " DeductVolume: "  +" ;");
        
            i.Service.App.Application.WriteJournal("\r\n " ,5);
            // Logging runs before the switch check, so every call is recorded, and the
            // DeductVolume label carries no value because nothing has been computed yet.
            i.Service.App.Application.WriteJournal("case :" +  this.Name +" BaseWorkName:" + i.Component.Name + " OriginalVolume: "  + i.Volume.ToString()+" TargetName:" + i.Target.Name+ " DeductVolume: "  +" ;" ,5);
            
            //1.管理指标中没有开启扣减功能，取原始基层
            if (!(bool)i.Properties[PropertyNames.DeductionSwitch])
            {
                // With deduction off, the original volume is copied unchanged.
                o.DedactVolume = i.Volume;
                return;
            }
            // A base that is neither a wall nor a floor leaves o as it was.
            if (i.Component is DB.Wall || i.Component is DB.Floor)
            { 
                SpatialElementBoundaryOptions boundaryOptions = new SpatialElementBoundaryOptions();
                // Called on the base component before the target's boundaries are fetched.
                this.ElementFaceMargin(i.Component);
                /// 得到墙  某一个体面
                IList<IList<BoundarySegment>> floorBoundaries = this.GetPorcessedBoundaries(i.Target, boundaryOptions);

                /// 取得了所有的外部边缘后偏移
                floorBoundaries = this.GetExtendedBoundaries(floorBoundaries, -1);

                /// 获得了偏移后的，  外墙 自己的体面及其他构件（ 包含所有关联的  内部构件及其 相关构件 ）
                IList<CurveLoop> floorCurveLoopList = this.BuildCurveLoopFromBoundarySegments(floorBoundaries);
                SolidOptions floorPloygonsOptions = new SolidOptions(ElementId.InvalidElementId, ElementId.InvalidElementId);
                Solid innerPolygonsSolid = null;
                if (floorCurveLoopList.Count > 0)
                {
                    // The solid rises 1 foot along +Z from the loops, so a loop enclosing 6 square
                    // feet yields 6 cubic feet.
                    innerPolygonsSolid = GeometryCreationUtilities.CreateExtrusionGeometry(floorCurveLoopList, 2 * XYZ.BasisZ, 1, floorPloygonsOptions);
                }
                // Receives null when the loop list is empty.
                this.AssignmentDeductionVolume(innerPolygonsSolid, i, o); 
            }
        }
    }
}
