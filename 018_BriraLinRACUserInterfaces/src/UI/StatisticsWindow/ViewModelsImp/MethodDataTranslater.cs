/*
 * Folds a list of method items into one MethodData per bill code (QdCode), then refills the global
 * filter lists in GlobalDataSwitches from that result. ExplainMethodItemBaseList copies each item
 * into a MethodItemSummaryWrap and merges it into a DataTranslateEntity keyed by QdCode. It then
 * turns each merged entry into a MethodData. Finally it runs the Recreate calls and adds the
 * result's distinct values to the global lists that the method filter reads. Those lists are
 * shared state, so each call replaces what an earlier call put there. UnitDisplayConverter hands
 * the same converter instance to every caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.UserInterfaces.Common.Converters;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterViewModels;
using BriraLin.RAC.UserInterfaces.Utility.Data.DBSource.BuildingModel;
using BriraLin.RAC.UserInterfaces.Utility.Data.DBSource.MethodOfWork.Method;
using BriraLin.RAC.UserInterfaces.Utility.Data.DBSource.MethodOfWork.Method.MethodItem.MethodItemPart;
using BriraLin.RAC.UserInterfaces.Utility.Data.DBSource.MethodOfWork.Method.MethodItem.MethodLayer;
using BriraLin.RAC.UserInterfaces.Utility.Data.DBSource.MethodOfWork.Method.MethodItem.Model;
using BriraLin.RAC.UserInterfaces.Utility.Data.DBSource.MethodOfWork.Template.ModelRule;
using BriraLin.RAC.UserInterfaces.Utility.Data.DBSource.MethodOfWork.Template.ModelRule.ModelRuleItemResult;
using BriraLin.RAC.UserInterfaces.Utility.Data.DBSource.MethodOfWork.Template.ModelRule.ModelRuleResult;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsImp
{
    /// <summary>
    /// 方法值转换器
    /// </summary>
    public static class MethodDataTranslater
    {
        #region 方法数据梳理

        /// <summary>
        /// 解释清单工程量清单项集合
        /// </summary>
        /// <param name="methodItemBaseListParam">方法项集合</param>
        /// <returns>方法数据集合</returns>
        public static List<MethodData> ExplainMethodItemBaseList(List<MethodItemBase> methodItemBaseListParam)
        {
            #region 解释Data

            // The entity is local, so merging starts empty on every call; the only thing this call
            // leaves behind for later calls is what it writes to the global lists at the end.
            DataTranslateEntity aDataTranslateEntity = new DataTranslateEntity();
            // A null list skips merging entirely. The method still returns an empty list and still
            // runs the global Recreate calls below, with nothing added to the lists afterwards.
            if (methodItemBaseListParam != null)
            {
                foreach (var aMethodItemBase in methodItemBaseListParam)
                {
                    // A null entry is skipped and does not affect the items around it.
                    if (aMethodItemBase != null)
                    {
                        // The wrap takes its fields straight from the item, with two exceptions:
                        // QdUnitChicun takes the item's QdUnit, and the two backup units come from
                        // GlobalConstants rather than from the item.
                        MethodItemSummaryWrap aMethodItemSummaryWrap = new MethodItemSummaryWrap();

                        //获取aMethodItemBase中的分组
                        aMethodItemSummaryWrap.Group = aMethodItemBase.Group;

                        //获取aMethodItemBase中的层名
                        aMethodItemSummaryWrap.Layer = aMethodItemBase.Layer;

                        //获取MethodItemGroup中的构件名称
                        aMethodItemSummaryWrap.ComponentName = aMethodItemBase.ComponentName;

                        //获取MethodItemGroup中的构件编号
                        aMethodItemSummaryWrap.ComponentBh = aMethodItemBase.ThisComponentBh;

                        //获取MethodItemGroup中的清单代码
                        aMethodItemSummaryWrap.QdCode = aMethodItemBase.QdCode;

                        //获取MethodItemGroup中的清单圈定名称
                        aMethodItemSummaryWrap.QdTitle = aMethodItemBase.QdTitle;

                        //获取MethodItemGroup中的清单圈定单位
                        aMethodItemSummaryWrap.QdUnit = aMethodItemBase.QdUnit;

                        //获取MethodItemBase中的工程量清单圈定尺寸单位
                        aMethodItemSummaryWrap.QdUnitChicun = aMethodItemBase.QdUnit;

                        //获取MethodItemBase中的备用工程量面积单位
                        aMethodItemSummaryWrap.BeiyongUnitMianji = GlobalConstants.DefaultMethodItemMianJiUnit;

                        //获取MethodItemBase中的备用工程量体积单位
                        aMethodItemSummaryWrap.BeiyongUnitTiji = GlobalConstants.DefaultMethodItemTiJiUnit;


                        //获取MethodItemBase中的工程量清单尺寸
                        aMethodItemSummaryWrap.Chicun = aMethodItemBase.QdChicun;

                        //获取MethodItemBase中的面积
                        aMethodItemSummaryWrap.Mianji = aMethodItemBase.Mianji;

                        //获取MethodItemBase中的体积
                        aMethodItemSummaryWrap.Tiji = aMethodItemBase.Tiji;

                        //获取MethodItemBase对应的WorkItemList
                        if (aMethodItemBase.WorkItemList != null)
                        {
                            // A copy of the source item's list, so the AddRange at the merge
                            // step appends into the summary and leaves the item's own list as it is.
                            aMethodItemSummaryWrap.WorkItemList = aMethodItemBase.WorkItemList.ToList();
                        }


                        #region 放到实体中

                        // Merging is keyed on QdCode alone. The first item with a given code fixes
                        // that entry's Group, Layer, component name and number, title and units;
                        // later items with the same code only add quantities and work items. For
                        // example, items A (QdCode "X", Group "G1"), B ("X", "G2") and C ("Y",
                        // "G3") give two entries, and "G2" appears neither in the result nor in
                        // any list.
                        if (!aDataTranslateEntity.ResultMethodItems.ContainsKey(aMethodItemSummaryWrap.QdCode))
                        {
                            // The stored wrap becomes the merge target for later items with this
                            // code, so its WorkItemList and quantity totals grow as those items
                            // arrive.
                            aDataTranslateEntity.ResultMethodItems.Add(aMethodItemSummaryWrap.QdCode, aMethodItemSummaryWrap);

                            // These distinct-value lists are filled only from the first item of
                            // each code, so they hold the kept entries' values and none from items
                            // merged into them.
                            if (!aDataTranslateEntity.QdCodeList.Contains(aMethodItemSummaryWrap.QdCode))
                            {
                                aDataTranslateEntity.QdCodeList.Add(aMethodItemSummaryWrap.QdCode);
                            }
                            if (!aDataTranslateEntity.GroupList.Contains(aMethodItemSummaryWrap.Group))
                            {
                                aDataTranslateEntity.GroupList.Add(aMethodItemSummaryWrap.Group);
                            }
                            if (!aDataTranslateEntity.LayerList.Contains(aMethodItemSummaryWrap.Layer))
                            {
                                aDataTranslateEntity.LayerList.Add(aMethodItemSummaryWrap.Layer);
                            }
                            if (!aDataTranslateEntity.QdTitleList.Contains(aMethodItemSummaryWrap.QdTitle))
                            {
                                aDataTranslateEntity.QdTitleList.Add(aMethodItemSummaryWrap.QdTitle);
                            }
                            if (!aDataTranslateEntity.QdUnitChicunList.Contains(aMethodItemSummaryWrap.QdUnitChicun))
                            {
                                aDataTranslateEntity.QdUnitChicunList.Add(aMethodItemSummaryWrap.QdUnitChicun);
                            }
                            if (!aDataTranslateEntity.BeiYongUnitMianjiList.Contains(aMethodItemSummaryWrap.BeiyongUnitMianji))
                            {
                                aDataTranslateEntity.BeiYongUnitMianjiList.Add(aMethodItemSummaryWrap.BeiyongUnitMianji);
                            }
                            if (!aDataTranslateEntity.BeiYongUnitTijiList.Contains(aMethodItemSummaryWrap.BeiyongUnitTiji))
                            {
                                aDataTranslateEntity.BeiYongUnitTijiList.Add(aMethodItemSummaryWrap.BeiyongUnitTiji);
                            }
                            if (!aDataTranslateEntity.ComponentBhList.Contains(aMethodItemSummaryWrap.ComponentBh))
                            {
                                aDataTranslateEntity.ComponentBhList.Add(aMethodItemSummaryWrap.ComponentBh);
                            }
                            if (!aDataTranslateEntity.ComponentNameList.Contains(aMethodItemSummaryWrap.ComponentName))
                            {
                                aDataTranslateEntity.ComponentNameList.Add(aMethodItemSummaryWrap.ComponentName);
                            }

                        }
                        else
                        {
                            // Null quantities are skipped, so an item without area, volume or size
                            // adds only its work items to the existing entry.
                            if (aMethodItemSummaryWrap.Mianji != null)
                            {
                                // The Add calls go to the stored entry, not to the new wrap. The
                                // wrap's own group, layer and text fields are then dropped.
                                aDataTranslateEntity.ResultMethodItems[aMethodItemSummaryWrap.QdCode].AddMethodItemSummaryMianji(aMethodItemSummaryWrap.Mianji);
                            }
                            if (aMethodItemSummaryWrap.Tiji != null)
                            {
                                aDataTranslateEntity.ResultMethodItems[aMethodItemSummaryWrap.QdCode].AddMethodItemSummaryTiji(aMethodItemSummaryWrap.Tiji);
                            }
                            if (aMethodItemSummaryWrap.Chicun != null)
                            {
                                aDataTranslateEntity.ResultMethodItems[aMethodItemSummaryWrap.QdCode].AddMethodItemSummaryChicun(aMethodItemSummaryWrap.Chicun);
                            }

                            // Work items from every item with this code end up in one list, in
                            // input order, after the first item's own work items.
                            aDataTranslateEntity.ResultMethodItems[aMethodItemSummaryWrap.QdCode].WorkItemList.AddRange(aMethodItemSummaryWrap.WorkItemList);

                        }

                        #endregion
                    }
                }
            }

            #endregion

            #region 先将实体转成字典  再转成List

            // ResultMethodItems was keyed by QdCode when entries were added, so each entry yields
            // one MethodData here.
            Dictionary<string, MethodData> resultMethodDatas = new Dictionary<string, MethodData>();

            //去重处理过程
            if (aDataTranslateEntity.ResultMethodItems != null)
            {
                foreach (var aMethodItemBaseSummary in aDataTranslateEntity.ResultMethodItems)
                {
                    // Null values are skipped, so they produce no MethodData and never reach the
                    // global lists.
                    if (aMethodItemBaseSummary.Value != null)
                    {
                        if (!resultMethodDatas.ContainsKey(aMethodItemBaseSummary.Value.QdCode))
                        {
                            // The sums are read back from the same merged entry, so they reflect
                            // every Add call made for this code. QdChicun is a new DimensionModel
                            // built from the first item's size. WorkItemList is the merged list
                            // itself, assigned by reference.
                            resultMethodDatas.Add(aMethodItemBaseSummary.Value.QdCode, new MethodData()
                            {
                                BeiyongUnitMianji = aMethodItemBaseSummary.Value.BeiyongUnitMianji,
                                BeiyongUnitTiji = aMethodItemBaseSummary.Value.BeiyongUnitTiji,
                                ComponentBh = aMethodItemBaseSummary.Value.ComponentBh,
                                ComponentName = aMethodItemBaseSummary.Value.ComponentName,
                                Group = aMethodItemBaseSummary.Value.Group,
                                Layer = aMethodItemBaseSummary.Value.Layer,
                                QdChicun = new DimensionModel(aMethodItemBaseSummary.Value.Chicun.Length, aMethodItemBaseSummary.Value.Chicun.Width, aMethodItemBaseSummary.Value.Chicun.High),
                                QdCode = aMethodItemBaseSummary.Value.QdCode,
                                QdMianji = aMethodItemBaseSummary.Value.Mianji,
                                QdTiji = aMethodItemBaseSummary.Value.Tiji,
                                QdUnit = aMethodItemBaseSummary.Value.QdUnit,
                                QdUnitChicun = aMethodItemBaseSummary.Value.QdUnitChicun,
                                QdUnitMianji = aMethodItemBaseSummary.Value.QdUnitMianji,
                                QdUnitTiji = aMethodItemBaseSummary.Value.QdUnitTiji,
                                QdTitle = aMethodItemBaseSummary.Value.QdTitle,
                                WorkItemList = aMethodItemBaseSummary.Value.WorkItemList,
                                ChicunSum = aDataTranslateEntity.ResultMethodItems[aMethodItemBaseSummary.Value.QdCode].ChicunSum,
                                MianjiSum = aDataTranslateEntity.ResultMethodItems[aMethodItemBaseSummary.Value.QdCode].MianjiSum,
                                TijiSum = aDataTranslateEntity.ResultMethodItems[aMethodItemBaseSummary.Value.QdCode].TijiSum
                            });
                        }
                    }
                }
            }

            #endregion


            #region 返回值

            List<MethodData> returnValue = null;

            // A Dictionary's Values collection exists even when it is empty, so this gives an
            // empty list rather than null when nothing was merged.
            if (resultMethodDatas.Values != null)
            {
                returnValue = resultMethodDatas.Values.ToList();
            }

            #region 设置数据转换之前 需要将之前全局的数据进行清除操作


            // These calls must come before the loop below, which only adds to the global lists.
            // That way the lists are set up before any value from this call goes in.
            BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalRecreateQdCodeList();
            BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalRecreateGroupList();
            BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalRecreateLayerList();
            BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalRecreateQdTitleList();
            BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalRecreateQdUnitChicunList();
            BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalRecreateBeiyongUnitMianjiList();
            BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalRecreateBeiyongUnitTijiList();
            BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalRecreateComponentBhList();
            BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalRecreateComponentNameList();

            #endregion


            #region 将清单代码的list写到GlobalTables之中 方法筛选器就是用到了GlobalTables中的对象
            // The global lists are filled from the final MethodData values, one per code. The
            // Contains checks keep any value from being added twice; for example, three MethodData
            // with Layer "L1", "L1", "L2" add only "L1" and "L2" to GlobalLayerList.
            foreach (var aMethodInfo in resultMethodDatas)
            {
                if (!BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalQdCodeList.Contains(aMethodInfo.Key))
                {
                    BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalQdCodeList.Add(aMethodInfo.Key);
                }
                if (!BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalComponentBhList.Contains(aMethodInfo.Value.ComponentBh))
                {
                    BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalComponentBhList.Add(aMethodInfo.Value.ComponentBh);
                }
                if (!BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalComponentNameList.Contains(aMethodInfo.Value.ComponentName))
                {
                    BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalComponentNameList.Add(aMethodInfo.Value.ComponentName);
                }
                if (!BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalGroupList.Contains(aMethodInfo.Value.Group))
                {
                    BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalGroupList.Add(aMethodInfo.Value.Group);
                }
                if (!BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalLayerList.Contains(aMethodInfo.Value.Layer))
                {
                    BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalLayerList.Add(aMethodInfo.Value.Layer);
                }
                if (!BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalQdTitleList.Contains(aMethodInfo.Value.QdTitle))
                {
                    BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalQdTitleList.Add(aMethodInfo.Value.QdTitle);
                }
                if (!BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalQdUnitChicunList.Contains(aMethodInfo.Value.QdUnitChicun))
                {
                    BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalQdUnitChicunList.Add(aMethodInfo.Value.QdUnitChicun);
                }


                if (!BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalBeiyongUnitMianjiList.Contains(aMethodInfo.Value.BeiyongUnitMianji))
                {
                    BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalBeiyongUnitMianjiList.Add(aMethodInfo.Value.BeiyongUnitMianji);
                }
                if (!BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalBeiyongUnitTijiList.Contains(aMethodInfo.Value.BeiyongUnitTiji))
                {
                    BriraLin.RAC.UserInterfaces.Utility.Data.RuntimeSwitch.GlobalDataSwitches.GlobalBeiyongUnitTijiList.Add(aMethodInfo.Value.BeiyongUnitTiji);
                }
            }
            #endregion

            return returnValue;

            #endregion
        }

        #endregion


        #region Public成员

        /// <summary>
        /// Created once, when the class is first used, and shared by every caller of
        /// UnitDisplayConverter, so any state it holds is common to all of them.
        /// </summary>
        private static UnitDisplayConverter unitDisplayConverter = new UnitDisplayConverter();

        /// <summary>
        /// 单位转换器
        /// </summary>
        public static UnitDisplayConverter UnitDisplayConverter
        {
            get
            {
                return unitDisplayConverter;
            }
        }

        #endregion
    }
}
