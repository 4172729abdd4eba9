/*
 * Selects the instances for the SKTZV calculator. TIEPICHUANG_VISUAL is queried twice and the two
 * results are merged by Id into one new list. A copy of that list is walked, and each component's
 * children are removed from the merged list. For a component off the level named by the type
 * property, the members assembled under its first RoomID object are removed as well. The merged
 * list is then returned.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.GUOLIANG_VISUAL, "SKTZV")]
    public class GuoLiangSktzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

        /// <summary>
        /// 获取参与计算的构件。
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {

            #region 获取参与运算构件
            // Each component's LevelID is compared with this value below; a match skips the
            // upper-level removal.
            string mToploD = PropertyDataHelper.GetComponentTypeProperty(i.Context, ComponentType.TIEPICHUANG_VISUAL, ComponentProperties.TIEPICHUANG_TOPICLEVELID);

            ModelInstanceQuery vquery = new ModelInstanceQuery();
            vquery.Category = ComponentType.TIEPICHUANG_VISUAL;
            vquery.Context = i.Context;
            ModelInstanceList vCollection = ComponentQueryService.ExecuteQuery(vquery);

            // This query uses the same category as vquery, so instances already in
            // allCompoents are not added again. Remove takes out one copy per call.
            ModelInstanceQuery hquery = new ModelInstanceQuery();
            hquery.Category = ComponentType.TIEPICHUANG_VISUAL;
            hquery.Context = i.Context;
            ModelInstanceList hCollection = ComponentQueryService.ExecuteQuery(hquery);

            // Because this is a fresh list, the removals below never change either query result.
            IList<ModelInstance> allCompoents = new List<ModelInstance>();
            foreach (var item in vCollection)
            {
                allCompoents.Add(item);
            }
            foreach (var item in hCollection)
            {
                // The static Equals handles a null Id on either side without throwing, and each
                // check scans the whole list built so far.
                if (!allCompoents.Any(c => Equals(c.Id, item.Id))) allCompoents.Add(item);
            }

            // Walking a copy lets Remove act on allCompoents during the loop. The final ToList is
            // what makes the lazy Where run, and its output is not kept.
            allCompoents.ToList<ModelInstance>().Where<ModelInstance>(component =>
            {
                ModelInstanceCollection floorAssembly = i.Context.LoadObjects<ModelInstance>("RoomID", component.Id);
                // A component with no RoomID objects is left in place, and nothing is removed for
                // it.
                if (floorAssembly == null || floorAssembly.Count == 0)
                {
                    return false;
                }

                #region 构件父子关系(本层构件扣减,前提是洞口在墙壁或者天花板上)
                {
                    // HoleInstance children are found by RoomID, and other components' children by
                    // ASSEMBLY_ID.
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
                // Only the first RoomID object counts; members whose assembly ID equals its Id are
                // taken out.
                ModelInstanceCollection lastfloorAssembly = i.Context.LoadObjects<ModelInstance>(PropertyIDConstants.PROP_ASSEMBLY_ID, floorAssembly.First().Id);

                lastfloorAssembly.ToList<ModelInstance>().ForEach(item =>
                 {
                     allCompoents.Remove(item);
                 });
                #endregion

                return true;

            }).ToList();
            #endregion

            // The merged instances come back in query order, minus every removed child or assembly
            // member.
            return allCompoents;
        }
    }
}
