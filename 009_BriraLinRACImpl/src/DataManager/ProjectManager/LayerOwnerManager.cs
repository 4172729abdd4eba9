/*
 * Keeps a fixed map from each LayerOwnerMode to the component types grouped under it, and answers
 * lookups in both directions. The constructor fills the map once. After that only Add and Clear
 * change it. Because the part is exported as shared, those changes reach every caller that imports
 * ILayerOwnerManager.
 */
namespace BriraLin.RAC.Impl.DataManager.ProjectManager
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using BriraLin.RAC.Core.Core;
    using BriraLin.RAC.Core.Core.ProjectManager;
    using BriraLin.RAC.Core.Core.RevitModel;
    using BriraLin.RAC.Core.DB;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.ProjectDataEntity;

    /// <summary>
    /// One instance per MEF container, so a list changed through Add or Clear is the same list
    /// every importer reads.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared), Export(typeof(ILayerOwnerManager))]
    public class LayerOwnerManager : ILayerOwnerManager
    {
        private readonly IDictionary<LayerOwnerMode, IList<ComponentType>> ComponentTypeDictionary;

        public LayerOwnerManager()
        {
            ComponentTypeDictionary = new Dictionary<LayerOwnerMode, IList<ComponentType>>
            {
                {LayerOwnerMode.Mode1, new List<ComponentType>{ComponentType.InWallFoundation,ComponentType.InExpandWallFoundation,ComponentType.InBeam,ComponentType.CeilingText}},
                {LayerOwnerMode. Mode2, new List<ComponentType>{ComponentType.Wall,ComponentType.Beam}},
                {LayerOwnerMode. Mode3, new List<ComponentType>{ComponentType.Wall, ComponentType.Beam,ComponentType.InWallFoundation,ComponentType.InExpandWallFoundation,ComponentType.InBeam}}
            };
        }

        /// <summary>
        /// 获取模块厚度图层
        /// </summary>
        /// <param name="componentType">构建类型</param>
        /// <returns></returns>
        public LayerOwnerMode GetLayerOwnerMode(ComponentType componentType)
        {
            // A rule set must be chosen first: with LocalRuleSetID at -1 the call throws before
            // any lookup is made.
            if (-1 == ModelSet.Instance.LocalRuleSetID)
            {
                throw new Exception("未选择规则");
            }
            // Returns the first mode whose list holds the type. Wall and Beam sit under both Mode2
            // and Mode3, and the wall foundations and InBeam sit under Mode1 and Mode3, so for
            // those types the answer depends on the dictionary's enumeration order.
            foreach (KeyValuePair<LayerOwnerMode, IList<ComponentType>> keyValuePair in this.ComponentTypeDictionary)
            {
                foreach (ComponentType type in keyValuePair.Value.Where(type => componentType == type))
                {
                    return keyValuePair.Key;
                }
            }
            // A type listed under no mode gives None; for example, Ceiling does until Clear has
            // run.
            return LayerOwnerMode.None;
        }
        /// <summary>
        /// 通过此接口可以类型下的构建按照指定方式统一处理
        /// </summary>
        /// <param name="layerOwnerMode">构建类型</param>
        /// <returns></returns>
        public IList<ComponentType> GetComponentTypes(LayerOwnerMode layerOwnerMode)
        {
            // Throws for a mode that has no entry, such as None. It hands back the stored list
            // itself, so changes made through the result alter later lookups.
            return this.ComponentTypeDictionary[layerOwnerMode];
        }

        public IList<LayerOwnerMode> GetAllModes()
        {
            return ComponentTypeDictionary.Keys.ToList();
        }
        /// <summary>
        /// 用于加载老项目的图层厚度信息
        /// </summary>
        /// <returns></returns>
        public LayerOwnerMode GetCurrentLayerOwnerMode()
        {
            // Mode3 is reported only when every Mode3 type is among the selected types. For
            // example, a selection of Wall and Beam lacks InBeam and yields Mode1.
            if (ComponentTypeDictionary[LayerOwnerMode.Mode3].Any(
                item => ModelSet.Instance.SelComponentTypes.All(type => type != item)))
            {
                return LayerOwnerMode.Mode1;
            }
            return LayerOwnerMode.Mode3;
        }
        
        /// <summary>
        /// Throws for a mode without an entry and does not skip a type that is already listed.
        /// </summary>
        public void Add(LayerOwnerMode mode, ComponentType type)
        {
            this.ComponentTypeDictionary[mode].Add(type);
        }

        /// <summary>
        /// Puts Ceiling under Mode3. After that, GetLayerOwnerMode(Ceiling) returns Mode3 and
        /// GetCurrentLayerOwnerMode also needs Ceiling to be selected before it reports Mode3.
        /// </summary>
        public void Clear()
        {
            ComponentTypeDictionary[LayerOwnerMode.Mode3].Add(ComponentType.Ceiling);
        }
    }
}
