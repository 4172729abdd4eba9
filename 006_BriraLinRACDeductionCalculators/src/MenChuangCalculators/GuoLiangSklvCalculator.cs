/*
 * Selects the instances for the SKLV calculator from all BEAMENTITY_VISUAL instances. For each
 * one, the instances loaded as its children are removed from the query result. Unless the
 * component lies on the level named by the beam type property, the members assembled under its
 * first RoomID object are removed too. The caller receives the query's own list object, after
 * these removals.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.GUOLIANG_VISUAL, "SKLV")]
    public class GuoLiangSklvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 获取参与计算的构件。
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {

            #region 获取参与运算构件
            // This value is read once before the loop and compared with each component's LevelID;
            // a match skips the upper-level removal.
            string mToploD = PropertyDataHelper.GetComponentTypeProperty(i.Context, ComponentType.BEAMENTITY_VISUAL, ComponentProperties.BEAM_TOPICLEVELID);

            ModelInstanceQuery vquery = new ModelInstanceQuery();
            vquery.Category = ComponentType.BEAMENTITY_VISUAL;
            vquery.Context = i.Context;
            ModelInstanceList vCollection = ComponentQueryService.ExecuteQuery(vquery);
            // Removals happen directly on the query result vCollection, while a copy of it is
            // enumerated. The filter's own result is discarded, and vCollection itself is
            // returned.
            vCollection.ToList<ModelInstance>().Where<ModelInstance>(component =>
            {
                // A component with nothing under RoomID skips both removal steps and stays in
                // vCollection.
                ModelInstanceCollection floorAssembly = i.Context.LoadObjects<ModelInstance>("RoomID", component.Id);
                if (floorAssembly == null || floorAssembly.Count == 0)
                {
                    return false;
                }

                #region 构件父子关系(本层构件扣减,前提是洞口在墙壁或者天花板上)
                {
                    // Hole instances are matched by RoomID and all others by ASSEMBLY_ID; Remove
                    // ignores children that are already gone or never present.
                    string propertyName = component is HoleInstance ? "RoomID" : ComponentProperties.ASSEMBLY_ID;
                    ModelInstanceCollection cCollection = i.Context.LoadObjects<ModelInstance>(propertyName, component.Id);
                    if (cCollection != null)
                    {
                        cCollection.ToList<ModelInstance>().ForEach(item =>
                        {
                            vCollection.Remove(item);
                        });
                    }
                }
                #endregion

                if (component.LevelID == mToploD || floorAssembly.Count == 0)
                {
                    return true;
                }

                #region 有归属上一层构件,扣减掉
                // Only the first object loaded under RoomID is used to find the upper-level
                // assembly members.
                ModelInstanceCollection lastfloorAssembly = i.Context.LoadObjects<ModelInstance>(PropertyIDConstants.PROP_ASSEMBLY_ID, floorAssembly.First().Id);

                lastfloorAssembly.ToList<ModelInstance>().ForEach(item =>
                 {
                     vCollection.Remove(item);
                 });
                #endregion

                return true;

            }).ToList();
            #endregion

            // The instances stay in query order, minus every removed child or member.
            return vCollection;
        }
    }
}
