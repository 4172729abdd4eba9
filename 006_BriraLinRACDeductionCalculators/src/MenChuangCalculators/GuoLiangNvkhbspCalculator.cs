/*
 * Selects the instances the NVKHBSP calculator works on. It gathers every NVKHB_SHACHUANG and
 * NVKHB_HENGMIAN instance into one new list. It then walks a copy of that list and, for each
 * component, removes the component's children from the original list. For a component not on the
 * level named by the type property, it also removes the members assembled under the component's
 * first RoomID object. The trimmed list is returned, and an empty override turns deduction off.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.Core.Utils;
using BriraLin.RAC.Core.DB.Component.Query;
using BriraLin.RAC.Core.Constants;

namespace BriraLin.RAC.DeductionCalculators.MenChuangCalculators
{
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.GUOLIANG_VISUAL, "NVKHBSP")]
    public class GuoLiangNvkhbspCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

        /// <summary>
        /// 获取参与计算的构件。
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {

            #region 获取参与运算构件
            // This level ID is read once and checked against each component's LevelID below; a
            // match skips the upper-level removal.
            string mToploD = PropertyDataHelper.GetComponentTypeProperty(i.Context, ComponentType.NVKHB_SHACHUANG, ComponentProperties.NVKHB_TOPICLEVELID);

            ModelInstanceQuery vquery = new ModelInstanceQuery();
            vquery.Category = ComponentType.NVKHB_SHACHUANG;
            vquery.Context = i.Context;
            ModelInstanceList vCollection = ComponentQueryService.ExecuteQuery(vquery);

            ModelInstanceQuery hquery = new ModelInstanceQuery();
            hquery.Category = ComponentType.NVKHB_HENGMIAN;
            hquery.Context = i.Context;
            ModelInstanceList hCollection = ComponentQueryService.ExecuteQuery(hquery);

            // Shachuang instances come first, then hengmian ones, with no duplicate check between
            // them.
            IList<ModelInstance> allCompoents = new List<ModelInstance>();
            foreach (var item in vCollection)
            {
                allCompoents.Add(item);
            }
            foreach (var item in hCollection)
            {
                allCompoents.Add(item);
            }

            // Walking a ToList copy lets Remove change allCompoents during the loop. The trailing
            // ToList is what makes the lazy Where run at all. Its output is not kept, so only the
            // removals shape the result.
            allCompoents.ToList<ModelInstance>().Where<ModelInstance>(component =>
            {
                ModelInstanceCollection floorAssembly = i.Context.LoadObjects<ModelInstance>("RoomID", component.Id);
                // A component with nothing loaded under RoomID takes neither removal step and
                // stays in the list.
                if (floorAssembly == null || floorAssembly.Count == 0)
                {
                    return false;
                }

                #region 构件父子关系(本层构件扣减,前提是洞口在墙壁或者天花板上)
                {
                    // Hole instances find their children through RoomID and all other components
                    // through ASSEMBLY_ID; List.Remove ignores children that are not in the list.
                    string propertyName = component is HoleInstance ? "RoomID" : ComponentProperties.ASSEMBLY_ID;
                    ModelInstanceCollection cCollection = i.Context.LoadObjects<ModelInstance>(propertyName, component.Id);
                    if (cCollection != null)
                    {
                        cCollection.ToList<ModelInstance>().ForEach(item =>
                        {
                            allCompoents.Remove(item);
                        });
                    }
                }
                #endregion

                if (component.LevelID == mToploD || floorAssembly.Count == 0)
                {
                    return true;
                }

                #region 有归属上一层构件,扣减掉
                // Only the first RoomID object is used, and instances whose assembly ID equals its
                // Id are taken out.
                ModelInstanceCollection lastfloorAssembly = i.Context.LoadObjects<ModelInstance>(PropertyIDConstants.PROP_ASSEMBLY_ID, floorAssembly.First().Id);

                lastfloorAssembly.ToList<ModelInstance>().ForEach(item =>
                 {
                     allCompoents.Remove(item);
                 });
                #endregion

                return true;

            }).ToList();
            #endregion

            return allCompoents;
        }

        /// <summary>
        /// The empty override keeps the base deduction from running, so o is not changed here.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //扣规则跟位置有关，不是固定的只能重写逻辑处理
        }
    }
}
