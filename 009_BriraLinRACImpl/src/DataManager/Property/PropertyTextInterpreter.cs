/*
 * Turns a formula keyword attached to a model instance into a number, mostly an elevation, offset
 * or rule-table value, and returns null when the keyword is unknown or the data it needs is
 * missing. InterpreterPropertyText matches the exact text and hands off to private helpers. Those
 * helpers read the active Revit model through RevitModelManager: the instance's layer, project
 * info strings, properties of the instance or of components that intersect it, or the Revit
 * bounding box of its parent. Two helpers match the gathered strings against LocalRuleManager
 * rules, then read the project's value for the first matching rule. The imported managers are
 * filled by MEF composition and must be set before any text is interpreted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.Framework;
using BriraLin.Framework.Utils;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Impl.DataManager.Property
{
    /// <summary>
    /// Exported to MEF as IPropertyTextInterpreter with a Shared policy, so a container hands out
    /// one instance; the class keeps no state between calls apart from the imported managers.
    /// </summary>
    [Export(typeof(IPropertyTextInterpreter))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class PropertyTextInterpreter : IPropertyTextInterpreter
    {
        /// <summary>
        /// Every helper reads through ActiveRevitModel of this manager, so it must point at a
        /// loaded model whenever a keyword is resolved.
        /// </summary>
        [Import]
        public IRevitModelManager RevitModelManager { get; set; }

        /// <summary>
        /// Supplies only the rule list that the two rule lookups scan; the numbers they return come
        /// from the active model's ProjLocalRuleMgr.
        /// </summary>
        [Import]
        public ILocalRuleManager LocalRuleManager { get; set; }

        /// <summary>
        /// Turns Revit lengths, which the Revit API keeps in feet, into millimetre values before
        /// they are mixed with property values.
        /// </summary>
        [Import]
        public IFeetUtils FeetUtils { get; set; }

        /// <summary>
        /// The switch compares the whole text exactly, so extra spaces or other wording fall
        /// through to null. The derived cases subtract two helper results and give null if either
        /// side is missing, rather than treating it as zero.
        /// </summary>
        public double? InterpreterPropertyText(ModelInstance instance, string text)
        {
            // The empty sentinel instance is rejected along with null, because most helpers
            // dereference ComponentDef.
            if (instance == null || instance == ModelInstance.EmptyInstance || String.IsNullOrEmpty(text))
                return null;
            switch (text)
            {
                case "获取图层底标高":
                    return GetLayerBottomLevel(instance);
                case "获取图层顶标高":
                    return GetLayerTopLevel(instance);
                // Outdoor level measured from the layer bottom: with 室外高 = "450" and a layer Level
                // of 0, GetSwgValue yields -450 and the result is -450 - 0 = -450.
                case "获取楼层标高":
                    {
                        var swg = GetSwgValue(instance);
                        var bbl = GetLayerBottomLevel(instance);
                        if (!swg.HasValue || !bbl.HasValue)
                            return null;
                        return swg - bbl;
                    }
                // Same subtraction as above, but measured from the instance's own 本构标高 property
                // instead of the layer Level.
                case "获取本构标高":
                    {
                        var swg = GetSwgValue(instance);
                        var bottomLevel = GetBottomLevel(instance);
                        if (!swg.HasValue || !bottomLevel.HasValue)
                            return null;
                        return swg - bottomLevel;
                    }
                // Highest 板顶相对偏移 among intersecting ShuaFen components, minus the instance's 本构标高;
                // for example, 120 and 20 give 100.
                case "获取板顶部标高":
                    {
                        var topLevel = GetFaBanTopLevel(instance);
                        var bottomLevel = GetBottomLevel(instance);
                        if (!topLevel.HasValue || !bottomLevel.HasValue)
                            return null;
                        return topLevel - bottomLevel;
                    }
                // Highest 本构标高 among intersecting ShuaFen components, minus the instance's own
                // 本构标高.
                case "获取板底部标高":
                    {
                        var bottomLevel = GetFaBanBottomLevel(instance);
                        var layerBotttomLevel = GetBottomLevel(instance);
                        if (!bottomLevel.HasValue || !layerBotttomLevel.HasValue)
                            return null;
                        return bottomLevel - layerBotttomLevel;
                    }
                case "降板顶+梁":
                    return GetDownLayerLiangAndBanTopLevel(instance);
                case "获取混疑土配比":
                    return GetHwtValue(instance);
                case "获取厚度":
                    return GetAtValue();
                // The two base-type keys yield 0, not null, when the instance lacks 瓷砖行数 or when
                // no JBMScc rule matches.
                case "根据构件属性判断基础类别":
                    return JudgeByPropertyTrlb(instance);
                case "根据工程信息判断基础类别":
                    return JudgeByProjectInfoTrlb(instance);
                case "自动判断":
                    return AutoJudge(instance);
                // These three keys return fixed constants without reading the instance or the
                // model.
                case "地梁截面":
                    return 1;
                case "板梁截面":
                    return 0.5;
                case "偏差":
                    return -1;
                case "获取墙底部标高":
                    return GetQiangBottomLevel(instance);
                case "获取踢脚顶部标高":
                    return GetTiJiaoTopLevel(instance);
                case "获取墙裙顶部标高":
                    return GetQiangQunTopLevel(instance);
                case "获取板底部标高2":
                    return GetBanBottomLevel(instance);
                case "获取天棚板底部标高":
                    return GetTianPengBottomLevel(instance);
            }
            return null;
        }

        /// <summary>
        /// 获取墙群顶部标高
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private double? GetQiangQunTopLevel(ModelInstance instance)
        {
            // Takes the highest top among intersecting QiangQun on the same layer, each top being
            // 基础顶部高度 plus 高度; for example, 100+1200 and 0+900 give 1300. Pieces on other layers,
            // or missing either property, are skipped, and the result is null when nothing
            // remains.
            IIntersectComponentManager mgr = RevitModelManager.ActiveRevitModel.IntersectComponentManager;
            var intersectInstances = mgr.GetIntersectComponents(instance, ComponentType.QiangQun);
            if (intersectInstances.Count != 0)
            {
                var closeQiangQunOffset = new List<double>();
                foreach (var item in intersectInstances)
                {
                    if (item.ComponentDef.LayerId != instance.ComponentDef.LayerId)
                        continue;
                    var offsetProperty = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr.GetProperty(item, "基础顶部高度", true);
                    var hightProperty = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr.GetProperty(item, "高度", true);
                    if (offsetProperty != null && hightProperty != null)
                        closeQiangQunOffset.Add(offsetProperty.Value + hightProperty.Value);
                }
                if (closeQiangQunOffset.Count != 0)
                    return closeQiangQunOffset.Max();
            }
            return null;
        }

        /// <summary>
        /// 获取班底部标高2
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private double? GetBanBottomLevel(ModelInstance instance)
        {
            // Takes the lowest 板顶相对标高 among intersecting FaBan on the same layer.
            IIntersectComponentManager mgr = RevitModelManager.ActiveRevitModel.IntersectComponentManager;
            List<double> closeBanOffset = new List<double>();
            var intersectInstances = mgr.GetIntersectComponents(instance, ComponentType.FaBan);
            if (intersectInstances.Count != 0)
            {
                foreach (var item in intersectInstances)
                {
                    if (instance.ComponentDef.LayerId != item.ComponentDef.LayerId)
                        continue;
                    var bottomLevelProperty = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr.GetProperty(item, "板顶相对标高", true);
                    if (bottomLevelProperty != null)
                        closeBanOffset.Add(bottomLevelProperty.Value);
                }
                if (closeBanOffset.Count != 0)
                    return closeBanOffset.Min();
            }
            // Fallback when no same-layer FaBan gave a value, including when nothing intersects at
            // all. The layer Height is used, so the result is null only if the layer is missing
            // too.
            var layer = RevitModelManager.ActiveRevitModel.ProjLayerMgr.GetLayer(instance.ComponentDef.LayerId);
            if (layer != null)
                return layer.Height;
            return null;
        }

        /// <summary>
        /// 获取墙底部标高
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private double? GetQiangBottomLevel(ModelInstance instance)
        {
            // Only an instance hung on a parent has a wall bottom. The chain of parent instance,
            // Revit element and bounding box returns null at the first missing link.
            if (instance.ParentId == Guid.Empty)
                return null;

            var revitModel = RevitModelManager.ActiveRevitModel;
            var compManager = revitModel.ModelComponentManager;
            var parent = compManager.GetComponentInstance(instance.ParentId);
            if (parent == null)
                return null;
            //通过挂接关系获取族实体
            var parentElem = compManager.GetRevitElement(parent);
            if (parentElem == null)
                return null;
            // The box is taken in the active view, so the result depends on that view. Min.Z is in
            // feet and is converted through FeetUtils.ToMm, so -1.0 ft comes out near -304.8. The
            // result is null when Revit gives no box.
            var bb = parentElem.get_BoundingBox(revitModel.ModelDoc.ActiveView);
            if (bb != null)
                return FeetUtils.ToMm(bb.Min.Z, 10);
            return null;
        }

        /// <summary>
        /// 获取踢脚顶部标高
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private double? GetTiJiaoTopLevel(ModelInstance instance)
        {
            // Same scheme as the QiangQun top: for each same-layer TiJiao, 踢脚顶部高度 plus 高度, and the
            // largest sum wins.
            IIntersectComponentManager mgr = RevitModelManager.ActiveRevitModel.IntersectComponentManager;
            var intersectInstances = mgr.GetIntersectComponents(instance, ComponentType.TiJiao);
            if (intersectInstances.Count != 0)
            {
                var closeTiJiaoOffset = new List<double>();
                foreach (var item in intersectInstances)
                {
                    if (item.ComponentDef.LayerId != instance.ComponentDef.LayerId)
                        continue;
                    var offsetProperty = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr.GetProperty(item, "踢脚顶部高度", true);
                    var hightProperty = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr.GetProperty(item, "高度", true);
                    if (offsetProperty != null && hightProperty != null)
                        closeTiJiaoOffset.Add(offsetProperty.Value + hightProperty.Value);
                }
                if (closeTiJiaoOffset.Count != 0)
                    return closeTiJiaoOffset.Max();
            }
            return null;
        }

        /// <summary>
        /// 获取天棚板底部标高
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private double? GetTianPengBottomLevel(ModelInstance instance)
        {
            // Takes the lowest 板底部高度 among intersecting TianPeng on the same layer, or null when
            // none has it.
            IIntersectComponentManager mgr = RevitModelManager.ActiveRevitModel.IntersectComponentManager;
            var intersectInstances = mgr.GetIntersectComponents(instance, ComponentType.TianPeng);
            if (intersectInstances.Count != 0)
            {
                List<double> closeTianPengOffset = new List<double>();
                foreach (var item in intersectInstances)
                {
                    if (item.ComponentDef.LayerId != instance.ComponentDef.LayerId)
                        continue;
                    var offsetProperty = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr.GetProperty(item, "板底部高度", true);
                    if (offsetProperty != null)
                        closeTianPengOffset.Add(offsetProperty.Value);
                }
                if (closeTianPengOffset.Count != 0)
                    return closeTianPengOffset.Min();
            }
            return null;
        }

        /// <summary>
        /// 获取图层顶标高
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private double? GetLayerTopLevel(ModelInstance instance)
        {
            // TongKong returns the layer Height alone and every other type returns Level + Height.
            // For example, Level 3000 and Height 3600 give 3600 for TongKong and 6600 otherwise.
            var layer = RevitModelManager.ActiveRevitModel.ProjLayerMgr.GetLayer(instance.ComponentDef.LayerId);
            if (layer != null)
            {
                if (instance.ComponentDef.TypeId == ComponentType.TongKong)
                    return layer.Height;
                else
                    return layer.Level + layer.Height;
            }
            return null;
        }

        /// <summary>
        /// 获取图层底标高
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private double? GetLayerBottomLevel(ModelInstance instance)
        {
            // The layer's Level serves as its bottom; the result is null when the layer id is not
            // found.
            var layer = RevitModelManager.ActiveRevitModel.ProjLayerMgr.GetLayer(instance.ComponentDef.LayerId);
            if (layer != null)
                return layer.Level;
            return null;
        }

        /// <summary>
        /// 获取本构标高
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private double? GetBottomLevel(ModelInstance instance)
        {
            // Reads only the instance's own 本构标高, with no intersection search, and returns null
            // when that property is absent.
            IPropertyManager mgr = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr;
            var property = mgr.GetProperty(instance, "本构标高", true);
            if (property != null)
                return property.Value;
            return null;
        }

        /// <summary>
        /// 获取楼层标高
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private double? GetSwgValue(ModelInstance instance)
        {
            // Parses the project info 室外高 with Double.TryParse, which uses the current culture,
            // then negates it, so "450" becomes -450. The result is null when the text is empty or
            // not numeric.
            string swg = RevitModelManager.ActiveRevitModel.ProjInfoMgr.GetProjectInfoText("室外高");
            double offset;
            if (!String.IsNullOrEmpty(swg) && Double.TryParse(swg, out offset))
            {
                offset = -offset;
                // For TuFang, the start value is shifted by the 所属土方 text and the DianCeng
                // thickness under the same parent. If 所属土方 is absent, the plain negated value is
                // kept.
                if (instance.ComponentDef.TypeId == ComponentType.TuFang)
                {
                    var terrainTopoDef = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr.GetProperty(instance, "所属土方", true);
                    if (terrainTopoDef != null)
                    {
                        // The text is cut at '|', then ';', then ','. Only the first piece at each
                        // level is used, and its third comma field must be a number in feet, or
                        // Double.Parse throws. For example, 室外高 450, a field of 1.0 ft (about
                        // 304.8 mm) and 150 of DianCeng give -450 - 304.8 + 150 = -604.8.
                        var typeAndOffsets = terrainTopoDef.Text.Split('|');
                        var layerBottonInfos = typeAndOffsets[0].Split(';');
                        var typeAndOffest = layerBottonInfos[0].Split(',');
                        //土方边坡有点层高为负数，土方底部标高为负值，土方面层的标高为正。
                        offset = offset - FeetUtils.ToMm(Double.Parse(typeAndOffest[2]), 10) + GetTuFangDianCengHou(instance);
                    }
                }
                return offset;
            }
            return null;
        }

        /// <summary>
        /// 获取土方体积计算链接中，土方边坡上方所属的点层厚度
        /// </summary>
        /// <param name="tuFangInstance"></param>
        /// <returns></returns>
        private double GetTuFangDianCengHou(ModelInstance tuFangInstance)
        {
            // Sums 点层厚度 over the parent's DianCeng children whose RvtId still resolves to an
            // element in the document. For example, 100 and 50 give 150; with no parent or no such
            // child the sum stays 0.
            double deltaDen = 0.0;
            var modelManager = RevitModelManager.ActiveRevitModel.ModelComponentManager;
            var parentInstance = modelManager.GetComponentInstance(tuFangInstance.ParentId);
            if (parentInstance != null)
            {
                foreach (var instId in parentInstance.ChildrenIds)
                {
                    var childInstance = modelManager.GetComponentInstance(instId);
                    if (childInstance != null && childInstance.ComponentDef.TypeId == ComponentType.DianCeng
                        && RevitModelManager.ActiveRevitModel.ModelDoc.GetElement(childInstance.RvtId)!=null)
                    {
                        var property = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr.GetProperty(childInstance, "点层厚度", true);
                        if (property != null)
                        {
                            deltaDen += property.Value;
                        }
                    }
                }
            }
            return deltaDen;
        }

        /// <summary>
        /// 获取板顶部标高
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private double? GetFaBanTopLevel(ModelInstance instance)
        {
            // Unlike the QiangQun, TiJiao and TianPeng helpers, this one does not filter by layer.
            // Every intersecting ShuaFen counts, and the largest 板顶相对偏移 is returned.
            IIntersectComponentManager mgr = RevitModelManager.ActiveRevitModel.IntersectComponentManager;
            var intersectInstances = mgr.GetIntersectComponents(instance, ComponentType.ShuaFen);
            if (intersectInstances.Count != 0)
            {
                List<double> closeSnOffset = new List<double>();
                foreach (var item in intersectInstances)
                {
                    var offsetProperty = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr.GetProperty(item, "板顶相对偏移", true);
                    if (offsetProperty != null)
                        closeSnOffset.Add(offsetProperty.Value);
                }
                if (closeSnOffset.Count != 0)
                    return closeSnOffset.Max();
            }
            return null;
        }

        /// <summary>
        /// 获取板底部标高
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private double? GetFaBanBottomLevel(ModelInstance instance)
        {
            // Uses the same ShuaFen set as the top level but reads 本构标高, and it also returns the
            // largest value found.
            IIntersectComponentManager mgr = RevitModelManager.ActiveRevitModel.IntersectComponentManager;
            var intersectInstances = mgr.GetIntersectComponents(instance, ComponentType.ShuaFen);
            if (intersectInstances.Count != 0)
            {
                List<double> closeSnOffset = new List<double>();
                foreach (var item in intersectInstances)
                {
                    var offsetProperty = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr.GetProperty(item, "本构标高", true);
                    if (offsetProperty != null)
                        closeSnOffset.Add(offsetProperty.Value);
                }
                if (closeSnOffset.Count != 0)
                    return closeSnOffset.Max();
            }
            return null;
        }

        /// <summary>
        /// 获取降板顶+梁
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private double? GetDownLayerLiangAndBanTopLevel(ModelInstance instance)
        {
            // Without a resolvable layer for the instance, the result is null and no intersection
            // query is made.
            if (RevitModelManager.ActiveRevitModel.ProjLayerMgr.GetLayer(instance.ComponentDef.LayerId) != null)
            {
                List<ComponentType> types = new List<ComponentType>();
                types.Add(ComponentType.FaBan);
                types.Add(ComponentType.JiangLiang);

                IIntersectComponentManager mgr = RevitModelManager.ActiveRevitModel.IntersectComponentManager;
                // FaBan and JiangLiang are queried together, and the largest 降板顶+梁 value among
                // them is returned.
                var intersectInstances = mgr.GetIntersectComponents(instance, types);
                if (intersectInstances.Count != 0)
                {
                    List<double> closeSnOffset = new List<double>();
                    foreach (var item in intersectInstances)
                    {
                        var offsetProperty = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr.GetProperty(item, "降板顶+梁", true);
                        if (offsetProperty != null)
                            closeSnOffset.Add(offsetProperty.Value);
                    }
                    if (closeSnOffset.Count != 0)
                        return closeSnOffset.Max();
                }
            }
            return null;
        }

        /// <summary>
        /// 获取混凝土配比
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private double? GetHwtValue(ModelInstance instance)
        {
            // ZhuangShiMianCi multiplies 瓷砖矩形面宽阑度 by 瓷砖行数, so 0.3 and 4 give 1.2. Every other type
            // returns 瓷砖行数 alone.
            if (instance.ComponentDef.TypeId.Equals(ComponentType.ZhuangShiMianCi))
            {
                var count = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr.GetProperty(instance, "瓷砖行数", true);
                var width = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr.GetProperty(instance, "瓷砖矩形面宽阑度", true);
                if (count != null && width != null)
                    return width.Value * count.Value;
            }
            else
            {
                var value = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr.GetProperty(instance, "瓷砖行数", true);
                if (value != null)
                    return value.Value;
            }
            return null;
        }

        /// <summary>
        /// 获取厚度
        /// </summary>
        /// <returns></returns>
        private double? GetAtValue()
        {
            // Reads the project-wide 厚度 text and ignores the instance. It returns null when the
            // text is empty or does not parse.
            string swg = RevitModelManager.ActiveRevitModel.ProjInfoMgr.GetProjectInfoText("厚度");
            double at;
            if (!String.IsNullOrEmpty(swg) && Double.TryParse(swg, out at))
            {
                return at;
            }
            return null;
        }

        /// <summary>
        /// 根据构件属性判断基础类型
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private double? JudgeByPropertyTrlb(ModelInstance instance)
        {
            // The instance's 瓷砖行数 is the number compared against each rule threshold; without that
            // property the method returns 0.
            IPropertyManager mgr = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr;
            var typeProperty = mgr.GetProperty(instance, "瓷砖行数", true);
            if (typeProperty != null)
            {
                string at;
                IProjInfoValueManager projInfoMgr = RevitModelManager.ActiveRevitModel.ProjInfoMgr;
                var atProperty = mgr.GetProperty(instance, "厚度", true);
                // An instance 厚度 whose text is the keyword 获取厚度 defers to the project's 厚度 text.
                // Any other instance text is used as given.
                if (atProperty != null && !atProperty.Text.Equals("获取厚度"))
                    at = atProperty.Text;
                else
                    at = projInfoMgr.GetProjectInfoText("厚度");
                // The base burial type is read from project info in both judging methods.
                string trlb = projInfoMgr.GetProjectInfoText("基础埋深类型");
                return GetLocalRuleFpxsValue(trlb, at, typeProperty.Value);
            }
            return 0;
        }

        /// <summary>
        /// 根据工程信息判断基础类型
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private double? JudgeByProjectInfoTrlb(ModelInstance instance)
        {
            // Same as the property-based judge, except that 厚度 is always read from project info
            // and the instance's own 厚度 is ignored.
            IPropertyManager mgr = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr;
            var typeProperty = mgr.GetProperty(instance, "瓷砖行数", true);
            if (typeProperty != null)
            {
                IProjInfoValueManager projInfoMgr = RevitModelManager.ActiveRevitModel.ProjInfoMgr;
                string at = projInfoMgr.GetProjectInfoText("厚度");
                string trlb = projInfoMgr.GetProjectInfoText("基础埋深类型");
                return GetLocalRuleFpxsValue(trlb, at, typeProperty.Value);
            }
            return 0;
        }

        /// <summary>
        /// 自动判断
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private double? AutoJudge(ModelInstance instance)
        {
            // Only TuFang instances are judged; every other type yields null.
            if (instance.ComponentDef.TypeId == ComponentType.TuFang)
            {
                // The slope settings live on the parent instance, not on the TuFang itself.
                var topoInstance = RevitModelManager.ActiveRevitModel.ModelComponentManager.GetComponentInstance(instance.ParentId);
                if (topoInstance != null)
                {
                    IPropertyManager mgr = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr;
                    var left = mgr.GetProperty(topoInstance, "左土方边坡", true);
                    var right = mgr.GetProperty(topoInstance, "右土方边坡", true);
                    // A parent missing either slope property yields null.
                    if (left == null || right == null)
                        return null;
                    // The left slope text is matched against the first rule condition and the
                    // right slope text against the second.
                    return GetLocalRuleGzmkValue(left.Text, right.Text);
                }
            }
            return null;
        }

        /// <summary>
        /// 根据规则管理中规则来获取对应值
        /// </summary>
        /// <param name="kwxs"></param>
        /// <param name="at"></param>
        /// <param name="hwt"></param>
        private double? GetLocalRuleFpxsValue(string kwxs, string at, double hwt)
        {

            // Rules are scanned in list order, and the first match returns.
            var projLocalRuleMgr = RevitModelManager.ActiveRevitModel.ProjLocalRuleMgr;
            //根据规则获取埋深计算值
            foreach (LocalRule rule in LocalRuleManager.LocalRules)
            {
                //基本标准设计--》基础埋深尺寸计算规则--》基础类型
                var conditions = rule.Condition;
                // Only JBMScc rules with exactly three conditions count. The first condition must
                // contain the burial type and the second the thickness text.
                if (rule.Code == "JBMScc" && conditions.Count == 3)
                {
                    //获取规则对应的条件
                    if (conditions[0].Contains(kwxs) &&
                        conditions[1].Contains(at))
                    {
                        // The third condition is split on '>' and must give exactly two parts with
                        // a numeric right side. hwt must exceed that number by more than 1e-7, so
                        // with a condition like h>500, 600 matches and 500 does not.
                        var cond = conditions[2].Split('>');
                        double temp;
                        if (cond.Count() == 2 && Double.TryParse(cond[1], out temp) &&
                            BMath.IsGreater(hwt, temp, 1e-7))
                        {
                            // The value is read by rule id from the active model's rule manager,
                            // so it comes from the project's own settings for that rule.
                            return projLocalRuleMgr.GetLocalRuleValue(rule.Id);
                        }
                    }
                }
            }
            // Falling through all rules gives 0, not null.
            return 0;
        }

        /// <summary>
        /// 根据规则管理中规则来获取对应值
        /// </summary>
        /// <param name="sxlx"></param>
        /// <param name="clmc"></param>
        private double? GetLocalRuleGzmkValue(string sxlx, string clmc)
        {
            // Only TFTBXS rules with exactly two conditions are considered, taken in list order.
            var projLocalRuleMgr = RevitModelManager.ActiveRevitModel.ProjLocalRuleMgr;
            //根据规则获取土方边坡的值
            foreach (LocalRule rule in LocalRuleManager.LocalRules)
            {
                //土建规则管理--》土方设计--》土方边坡系数
                var conditions = rule.Condition;
                if (rule.Code == "TFTBXS" && conditions.Count == 2)
                {

                    // && binds before ||. A left value of 自然放坡 matches on the first condition
                    // alone; any other value needs the first condition to contain it and the
                    // second to contain the right-side text.
                    if (sxlx == "自然放坡" && conditions[0].Contains(sxlx) ||
                        conditions[0].Contains(sxlx) && conditions[1].Contains(clmc))
                    {
                        return projLocalRuleMgr.GetLocalRuleValue(rule.Id);
                    }
                }
            }
            // When no rule matches the result is 0, as in the base-type lookup.
            return 0;
        }
    }
}
