/*
 * Classifies a model element for component conversion and returns either a project name taken from
 * configured match data or a UniFormat result when no configured match survives.
 * GetComponentConvertRuleMatchResult chooses the path: a null ComponentMatchDatas goes straight to
 * the UniFormat mapping, otherwise configured key matches are found, deduplicated by name,
 * narrowed by key containment, category rules and key length, and the first survivor's name is
 * returned. The reserved type strings held here are shared state passed to the UniFormat mapping,
 * and RaiseConfigChanged must run after the mapping rule changes so the region string follows the
 * import setting.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.BIMMapping.ModelMapping;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConversionRules.ConversionRuleEngines.MatchingRules;
using BriraLin.RvtWrapper.Core.DB;

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConversionRules.Singleton
{
    /// <summary>
    /// The Shared creation policy makes a container hand out one instance, so the reserved strings
    /// and ComponentMatchDatas are seen by every caller.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy .Shared)]
    public class MatchManager
    {
        private IRevitModelManager _revitModelManager;

        /// <summary>
        /// Stays empty until RaiseConfigChanged sees an import from the design model.
        /// </summary>
        private string _reservedRegionType = "";
        private string _reservedBeamType = "结构节点";
        private string _reservedFloorType = "楼板";
        private string _reservedWallType = "墙";
        private string _reservedWallBrickType = "砖";
        private string _reservedWallBlockType = "砌块";
        private string _reservedWallConcretePrefabType = "钢筋混凝土预制件";
        private bool _useOnlySpecifiedImportPropertiesToMerge = false;
        private BuiltInCategory _buildInCategoryMatchFilter = BuiltInCategory.INVALID;
        /// <summary>
        /// Null selects the UniFormat path; any list, even an empty one, selects the
        /// configured-match path.
        /// </summary>
        public IList<MatchData> ComponentMatchDatas;

        private MatchManager()
        {
        }

        [Import]
        public IRevitModelManager RevitModelMgr
        {
            get { return _revitModelManager; }
            set { _revitModelManager = value; }
        }

        /// <summary>
        /// Reads through RevitModelMgr.ActiveRevitModel on every access, so the import must be
        /// satisfied and a model must be active.
        /// </summary>
        public ComponentMappingRule ComponentMappingRule
        {
            get { return RevitModelMgr.ActiveRevitModel.ComponentMapping.ComponentMappingRule; }
        }

        public void RaiseConfigChanged()
        {
            // The rule must be a ComponentMappingRuleStatic; otherwise the as-cast yields null and
            // reading ImportFromDesignModel throws.
            if ((ComponentMappingRule as ComponentMappingRuleStatic).ImportFromDesignModel)
            { _reservedRegionType = "分区(第一个字符：'1~4'代表一层~四层)"; }
            else
            { _reservedRegionType = ""; }
        }

        /// <summary>
        /// CorrectMatchResult runs after either path and writes an attribute on the element itself;
        /// it does not change the returned string.
        /// </summary>
        public string GetComponentConvertRuleMatchResult(IElement element)
        {
            string theElementName = element.Name;
            string theCategoryName = element.Category.Name;
            string theMatchResult = string.Empty;

            if (ComponentMatchDatas == null)
                theMatchResult = GetMatchResult(theElementName, theCategoryName);
            else
                theMatchResult = GetMatchResultBasedOnConfigFile(theElementName, theCategoryName, element);

            //对有些构件需要特殊处理
            CorrectMatchResult(element);

            return theMatchResult;
        }

        #region Match

        //此时返回值是UniFormat
        private string GetMatchResult(string componentName, string category)
        {
            // A fresh mapping is built per call, so the reserved strings as they stand at call
            // time are what it uses.
            ComponentUniFormatMapping aComponentUniFormatMapping = new ComponentUniFormatMapping();
            aComponentUniFormatMapping.SpecifiedImportPropertiesToMerge = _useOnlySpecifiedImportPropertiesToMerge;

            return aComponentUniFormatMapping.GetMatchResult(componentName, category, _reservedWallType, _reservedWallBrickType
                , _reservedWallBlockType, _reservedWallConcretePrefabType, _reservedFloorType, _reservedBeamType, _reservedRegionType);
        }

        //此时返回值是项目名称
        private string GetMatchResultBasedOnConfigFile(string componentName, string category, IElement element)
        {
            // If nothing survives filtering, or the later narrowing empties the list, control
            // falls to the UniFormat match at the end.
            IList<MatchResultData> theMatchResults = GetFilerableMatchResults(componentName, ComponentMatchDatas);
            theMatchResults = GetMergedMatchResults(theMatchResults);

            if (theMatchResults.Count > 0)
            {
                //原则上每个构件只匹配出一个项目，除非这两项不合理：
                //（1）同一个schema出现了多次（common group）
                //（2）某个group原本不该有值，但是发生了误判（group flood）
                //（3）两个schema匹配出来的项目名称不一样（structure和common）
                //（4）构件在Excel中不同的项目名称对应同一个构件名称。
                theMatchResults = GetExplicitMatchResults(theMatchResults);
                theMatchResults = GetActualMatchResults(componentName, category, theMatchResults);

                //最后类型去重
                theMatchResults = GetMergedMatchResults(theMatchResults);

                //第二步更新项目名称
                if (theMatchResults.Count > 0)
                {
                    return GetMatchedComponentNameResult(theMatchResults);
                }
            }

            //按照UniFormat进行匹配
            return GetMatchResult(componentName, category);
        }

        /// <summary>
        /// When the cancelling check holds for the element name under "HostedSweeps", the element's
        /// MainTypeSymbol attribute is overwritten with the reserved wall type.
        /// </summary>
        private void CorrectMatchResult(IElement element)
        {
            //覆盖轮廓板的分类
            if (MatchResult.GetComponentMatchData().CheckCancellingMatchResult(element.Name, "HostedSweeps") == true)
            {
                ComponentUniFormatMapping.SetUniFormatProperty(element, BIMAttribute.MainTypeSymbol, _reservedWallType);
            }
        }

        #endregion

        #region Match Utilities

        /// <summary>
        /// Returns the Name of the first result, or an empty string for an empty list; order comes
        /// from the earlier steps, such as the KeyLenth sort.
        /// </summary>
        private string GetMatchedComponentNameResult(IList<MatchResultData> theMatchResults)
        {
            string theMatchedProjectName = "";
            if (theMatchResults.Count > 0)
            {
                theMatchedProjectName = theMatchResults[0].Name;
            }

            return theMatchedProjectName;
        }

        /// <summary>
        /// Floors always get an empty string; the red brick keyword is tested before the brown
        /// block keyword, so a name holding both yields the brick string.
        /// </summary>
        private string GetMatchMaterialLayerResult(string category, string componentName)
        {
            if (category == BuiltInCategory.OST_Floors.ToString())
            {
                return "";
            }

            if (componentName.Contains(BIMMappingKeyWordList.RedBrick))
            {
                return "砖";
            }

            if (componentName.Contains(BIMMappingKeyWordList.BrownBlock))
            {
                return "砌块";
            }
            return "";
        }

        private IList<MatchResultData> GetFilerableMatchResults(string componentName, IList<MatchData> theMatchData)
        {
            // For each MatchData, keeps the keys the component name contains and drops rows with
            // none; the last matched key is then joined to every MatchData whose KeyString equals
            // it. Example: name "SpiralStair-1" with KeyStringList {"Spiral","SpiralStair"}
            // matches both, joins on "SpiralStair", and each joined row gives one result whose
            // KeyIndex is that key's position in the joined row's own list and KeyLenth is its
            // length. Several rows sharing a KeyString give several results.
            var theMatchResults = theMatchData.Select(data => data.KeyStringList.Where(componentName.Contains))
                .Where(result => result.Any())
                .Join(theMatchData, KeyStringList => KeyStringList.LastOrDefault(), matchData => matchData.KeyString,
                (KeyStringList, matchData) => new MatchResultData
                {
                    Name = matchData.Name,
                    Key = matchData.KeyString,
                    GroupName = matchData.GroupName,
                    KeyIndex = matchData.KeyStringList.IndexOf(KeyStringList.ToList().LastOrDefault()),//没找到的话就返回-1
                    KeyLenth = KeyStringList.ToList().LastOrDefault().Length,
                    IsIncluded = false
                }).ToList();
            return theMatchResults;
        }

        //合并相同的匹配结果
        private IList<MatchResultData> GetMergedMatchResults(IList<MatchResultData> results)
        {
            // Keeps the first result for each Name in order of first appearance; names [X, Y, X]
            // become [X, Y], the later X dropped.
            results = results.GroupBy(result => result.Name)
                .Select(grp => new { grp.Key, Values = grp.ToList() })
                .SelectMany(grp => grp.Values.Take(1))
                .ToList();

            return results;
        }

        //显式匹配结果，意同从多个结果集中筛选出更加显式的那部分结果集
        private IList<MatchResultData> GetExplicitMatchResults(IList<MatchResultData> results)
        {
            #region 目的： 筛选具有包含关系的数据，并按照长度增序排列

            // Drops results whose Key is strictly contained in another result's Key. With keys "A",
            // "AB" and "ABC" this keeps "ABC" and drops "A" and "AB". A lone result is always
            // kept. The survivors are ordered by KeyLenth, ascending.
            results = results.Where(result => results.FirstOrDefault(result2 => result2.Key.Contains(result.Key) && result2.Key.Length > result.Key.Length) == null)
                      .OrderBy(data => data.KeyLenth).ToList();

            #endregion 目的： 筛选具有包含关系的数据，并按照长度增序排列

            // Two results with the same Key both survive, since neither Key is strictly longer
            // than the other.
            return results;
        }

        //获取最好的结果，即构件名称与KeyStringList匹配得最合理（可能包括最长，地位靠前，精度最高，group最合理等条件）
        private IList<MatchResultData> GetActualMatchResults(string componentName, string category, IList<MatchResultData> results)
        {
            if (results.Count == 0) return results;

            #region 目的： 战胜外层分区符级的最高优先级【包括气泡】
            // A text note whose name holds the bubble keyword returns only results named by that
            // keyword, which can leave the list empty and send the caller to the UniFormat
            // fallback.
            if ((category == BuiltInCategory.OST_TextNotes.ToString()) && componentName.Contains(BIMMappingKeyWordList.Bubble))
            {
                results = results.Where(data => data.Name == BIMMappingKeyWordList.Bubble).ToList();
                return results;
            }
            #endregion 目的： 战胜外层分区符级的最高优先级【包括气泡】

            if (!(category == BuiltInCategory.OST_SpecialityEquipment.ToString() || category == BuiltInCategory.OST_GenericModel.ToString()))
            {
                #region 目的： 正常情况下排除在模型标签中的类型，如：构件的类型名包含："模型标签"

                var filteredResult = results.Where(result => result.Name.Contains(BIMMappingKeyWordList.ModelLabel) == false).ToList();
                // The model-label filter is applied only when it leaves something, so a list made
                // wholly of model-label names passes unchanged.
                if (filteredResult.Count > 0)
                {
                    results = filteredResult;
                }

                #endregion 目的： 正常情况下排除在模型标签中的类型，如：构件的类型名包含："模型标签"
            }

            if (results.Count > 0)
            {
                #region 目的： 战胜非集合类子集，使得集合子类得以凸显，如：构件匹配“螺旋”时，优先匹配为“螺旋楼梯”

                // The maximum is taken over all results, stair keys included, so when the longest
                // key holds the stairs keyword this first pass is empty and the fallback below
                // keeps that stair key. Example: keys of lengths 6 and 11 where only the 11 one
                // holds the stairs keyword end with just that one.
                var longestResults = results.Where(data => data.Key.Length == results.Max(data2 => data2.Key.Length) &&
                                                !data.Key.Contains(BIMMappingKeyWordList.Stairs))
                          .ToList();

                if (longestResults.Count == 0)
                {
                    longestResults =
                    results.Where(data => (data.Key.Length == results.Max(data2 => data2.Key.Length)) && data.Key.Contains(BIMMappingKeyWordList.Stairs))
                    .ToList();
                }
                results = longestResults;
                #endregion 目的： 战胜非集合类子集，使得集合子类得以凸显，如：构件匹配“螺旋”时，优先匹配为“螺旋楼梯”
            }

            if (category == BuiltInCategory.OST_Walls.ToString())
            {
                // Walls prefer results from a SpecifyPropertiesToMerge group; failing that, brick
                // or block names; failing that, the plain wall name; with none of these the list
                // becomes empty.
                var mergedResults = results.Where(result => result.GroupName.Contains("SpecifyPropertiesToMerge")).ToList();

                if (mergedResults.Count == 0)
                {
                    // One brick or one block result is enough for the brick/block branch to be
                    // taken.
                    if (results.Count(result => result.Name == _reservedWallBrickType) > 0 || results.Count(result => result.Name == _reservedWallBlockType) > 0)
                    {
                        mergedResults = results.Where(result => result.Name == _reservedWallBrickType || result.Name == _reservedWallBlockType).ToList();
                    }
                    else if (results.Count(result => result.Name == _reservedWallType) > 0)
                    {
                        mergedResults = results.Where(result => result.Name == _reservedWallType).ToList();
                    }
                }
                results = mergedResults;
            }
            if (category == BuiltInCategory.OST_GenericModel.ToString())
            {
                // Generic models keep only SpecifyPropertiesToMerge results, even if that empties
                // the list.
                results = results.Where(result => result.GroupName.Contains("SpecifyPropertiesToMerge")).ToList();
            }

            return results;
        }

        #endregion

        #region Infrequent SubRules PG for Match

        /// <summary>
        /// Edits the passed list in place, removing every entry whose KeyIndex is equal to or
        /// greater than the first entry's, the first included. Example: KeyIndex values [2, 0, 3,
        /// 1] leave [0, 1].
        /// </summary>
        private IList<MatchResultData> UpdateMatchResultData(IList<MatchResultData> matchResultDatas)
        {
            if (matchResultDatas.Count == 0) return matchResultDatas;

            MatchResultData firstData = matchResultDatas.FirstOrDefault();

            for (int i = 0; i < matchResultDatas.Count; i++)
            {
                if (matchResultDatas[i].KeyIndex == firstData.KeyIndex)
                {
                    matchResultDatas.RemoveAt(i);
                    // Stepping back keeps the loop on the element that slid into the removed slot.
                    i--;
                    continue;
                }

                if (matchResultDatas[i].KeyIndex > firstData.KeyIndex)
                {
                    matchResultDatas.RemoveAt(i);
                    i--;
                    continue;
                }
            }

            return matchResultDatas;
        }

        private IList<MatchResultData> UpdateMatchFamilyHurdle(IList<MatchResultData> matchResultDatas)
        {
            if (matchResultDatas.Count == 0) return matchResultDatas;

            MatchResultData familyNameCompleteMatchResult = matchResultDatas.FirstOrDefault(data => data.GroupName.Contains("SpecifyFamilyNameCompleteMatch"));
            if (familyNameCompleteMatchResult == null)
            {
                // The placeholder has a null Key, so the next test fails before GroupName, also
                // null, is read.
                familyNameCompleteMatchResult = new MatchResultData();
            }

            // A full family-name match that also sits in a merge group wins outright and is
            // returned alone.
            if (familyNameCompleteMatchResult.Key != null && familyNameCompleteMatchResult.GroupName.Contains("SpecifyPropertiesToMerge"))
            {
                matchResultDatas = new List<MatchResultData> { familyNameCompleteMatchResult };
                return matchResultDatas.Where(data => true).ToList();
            }

            // With any merge-group result present only those are kept; otherwise the filter keeps
            // every entry, since none is in a merge group.
            if (matchResultDatas.Count(data => data.GroupName.Contains("SpecifyPropertiesToMerge")) > 0)
            {
                matchResultDatas = matchResultDatas.Where(data => data.GroupName.Contains("SpecifyPropertiesToMerge"))
                    .ToList();
            }
            else
            {
                matchResultDatas = matchResultDatas.Where(data => data.GroupName.Contains("SpecifyPropertiesToMerge") == false).ToList();
            }

            return matchResultDatas;
        }

        #endregion

    }

    /// <summary>
    /// One candidate match carried between the narrowing steps: the project Name and GroupName of
    /// the joined MatchData, the Key it joined on, and that key's position and length.
    /// </summary>
    public class MatchResultData
    {
        public string Name { get; set; }
        public string Key { get; set; }
        public string GroupName { get; set; }
        /// <summary>
        /// Set to -1 when the matched key is absent from the joined row's KeyStringList.
        /// </summary>
        public int KeyIndex { get; set; }
        public int KeyLenth { get; set; }
        /// <summary>
        /// The shown code only ever sets this to false.
        /// </summary>
        public bool IsIncluded { get; set; }
    }
}
