/*
 * Translates method items between their stored form on a MethodBase (MethodItemQd and
 * MethodItemDe) and the editable view rows (MethodDataQd and MethodDataDe), with a matching Qd and
 * De version of nearly every step. Loading either maps NotificationList straight to rows, or
 * replays the pending NotificationListForModify entries onto a row list through the preview-mode
 * methods; the Load methods then reprice qualifying rows through ArithCalculate. Saving diffs the
 * rows against a snapshot of NotificationList, matched on MethodItemId, and appends Deleted,
 * Modified and Added entries to NotificationListForModify, editing modified model items in place.
 * Further helpers clone items, build item lists from templates, classify model instances by volume
 * level, and deduplicate or search row lists by MethodItemId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Services
{
    public static class DataTranslater
    {
        /// <summary>
        /// Builds a new MethodItemQd from a Qd view row by copying its editable fields one by one.
        /// ID, ID_Parent, Cost, Coefficient and QdBaseNumber are not copied, so the new item keeps
        /// the defaults the type gives them. The save and relation-mode methods call it for rows
        /// they queue as Added, and the template loader calls it for every collected row. item must
        /// not be null, since its members are read without a check.
        /// </summary>
        public static MethodItemBase QdViewDataToModelData(MethodDataQd item, int? primaryInstanceID = null,
            int? secondaryInstanceID = null)
        {
            MethodItemBase res;
            var itemQd = new MethodItemQd
                {
                    SerialNumber = item.SerialNumber,
                    ExpressionStr = item.ExpressionStr,
                    InfluenceExpressionStr = item.InfluenceExpressionStr,
                    MethodItemID = item.MethodItemId,
                    MethodExpr = item.MethodExpr,
                    MethodID = item.MethodId,
                    ModelInstanceID = item.ModelInstanceID,
                    CalItemItem = item.CalItemItem,
                    IsTopLevel = item.IsTopLevel,
                    MethodItemType = item.MethodItemType,
                    QdData = item.QdData,
                    ChapterInfo = item.ChapterInfo,
                    IsCalculate = item.IsCalculate,
                    CalculateString = item.CalculateString,
                    WorkContentData = item.WorkContentData,
                    SctId = item.SctId,
                    VolUnit = item.VolUnit
                };
            res = itemQd;
            return res;
        }

        /// <summary>
        /// De counterpart of QdViewDataToModelData: it copies DeData and ChargeCode where the Qd
        /// version copies QdData and SctId. It leaves the same identity and pricing fields (ID,
        /// ID_Parent, Cost, Coefficient, QdBaseNumber) at their defaults, and item must not be
        /// null.
        /// </summary>
        public static MethodItemBase DeViewDataToModelData(MethodDataDe item, int? primaryInstanceID = null,
            int? secondaryInstanceID = null)
        {
            MethodItemBase res;
            var itemDe = new MethodItemDe
                {
                    SerialNumber = item.SerialNumber,
                    ExpressionStr = item.ExpressionStr,
                    InfluenceExpressionStr = item.InfluenceExpressionStr,
                    MethodItemID = item.MethodItemId,
                    MethodExpr = item.MethodExpr,
                    MethodID = item.MethodId,
                    ModelInstanceID = item.ModelInstanceID,
                    CalItemItem = item.CalItemItem,
                    IsTopLevel = item.IsTopLevel,
                    MethodItemType = item.MethodItemType,
                    DeData = item.DeData,
                    ChapterInfo = item.ChapterInfo,
                    IsCalculate = item.IsCalculate,
                    CalculateString = item.CalculateString,
                    WorkContentData = item.WorkContentData,
                    ChargeCode = item.ChargeCode,
                    VolUnit = item.VolUnit
                };
            res = itemDe;
            return res;
        }
        /// <summary>
        /// 转换清单算法界面显示数据类
        /// </summary>
        /// <param name="methodBase"></param>
        /// <returns></returns>
        public static List<MethodDataBase> ExplainQdViewDatasFromMethodBase(MethodBase methodBase)
        {
            // Maps every item of NotificationList, in order, to one new MethodDataQd row, with no
            // filtering. Cost, Coefficient, QdBaseNumber, SctId, VolUnit and WorkContentData are
            // not carried into the rows, whereas the De version of this method does carry
            // QdBaseNumber and Coefficient.
            var datas = new List<MethodDataBase>();
            foreach (var item in methodBase.NotificationList)
            {
                var methodData = new MethodDataQd
                {
                    MethodExpr = item.MethodExpr,
                    MethodId = item.MethodID,
                    MethodItemId = item.MethodItemID,
                    IsTopLevel = item.IsTopLevel,
                    InfluenceExpressionStr = item.InfluenceExpressionStr,
                    QdData = item.QdData,
                    ChapterInfo = item.ChapterInfo,
                    IsCalculate = item.IsCalculate,
                    ModelInstanceID = item.ModelInstanceID,
                    CalItemItem = item.CalItemItem,
                    CalculateString = item.CalculateString,
                    ExpressionStr = item.ExpressionStr,
                    MethodItemType = item.MethodItemType
                };
                // Only top-level items (IsTopLevel 1) get a SerialNumber, and it comes from
                // RuleName rather than the item's own SerialNumber; every other row keeps the
                // default SerialNumber of MethodDataQd.
                if (item.IsTopLevel == 1)
                {
                    methodData.SerialNumber = item.RuleName;
                }
                datas.Add(methodData);
            }
            return datas;
        }

        /// <summary>
        /// Rebuilds the Qd view rows from the pending modification list and reprices the rows that
        /// qualify. The rows come from DealWithSavedQdMethodByPreviewMode run on an empty list, so
        /// only items present in NotificationListForModify appear; NotificationList is consulted
        /// there only for Modified entries. All rows are returned in replay order, whether repriced
        /// or not.
        /// </summary>
        public static List<MethodDataBase> LoadFromQdDefineMethodBase(MethodBase m, IMethodManager methodMgr)
        {
            var result = new List<MethodDataBase>();
            var loadQdData1 = new List<MethodDataBase>();
            // Empty item list handed to each ArithCalculate; the calculator receives the row to
            // price through selfData instead.
            var methodData = new List<MethodItemBase>();
            DealWithSavedQdMethodByPreviewMode(m, loadQdData1, methodMgr);

            foreach (var item in loadQdData1)
            {
                var loadData = item as MethodDataQd;
                if (loadData != null)
                {
                    var methodDataQd = loadData;
                    // Only rows with CalType 0 whose Major contains the method's Major are
                    // repriced; rows with any other CalType, or whose Major does not contain
                    // m.Major, pass through with Cost and QdBaseNumber untouched.
                    if (methodDataQd.CalType == 0 && methodDataQd.Major.Contains(m.Major))
                    {
                        var hsArithCalculate = new ArithCalculate(methodMgr, methodData)
                            {
                                selfData = loadData
                            };
                        //因为第一遍cost还没有算出来
                        //所以先放到数组里动态计算
                        double cost;
                        // A QdBaseNumber of 0 leaves nothing to scale from, so the cost is taken
                        // from the arithmetic rules applied to a one-row list holding just this
                        // row, using the Cost of the first result returned.
                        if (methodDataQd.QdBaseNumber == 0)
                            cost = hsArithCalculate.GetCostWithRefSelfAndArithRules(new List<MethodDataBase> { item }, true).FirstOrDefault().Cost;
                        else
                        {
                            // Otherwise the unit rate is Coefficient when it has a value, else
                            // Cost divided by QdBaseNumber, and it is scaled by the method's
                            // ADVEffect. Example: Coefficient null, Cost 200, QdBaseNumber 50,
                            // ADVEffect 1.2 gives (200 / 50) × 1.2 = 4.8. With Coefficient 3 the
                            // same row gives 3 × 1.2 = 3.6, whatever Cost is.
                            cost = (methodDataQd.Coefficient??(float) (methodDataQd.Cost / methodDataQd.QdBaseNumber)) *
                                   m.ADVEffect;
                        }
                        // Cost and QdBaseNumber both receive the new value, so their ratio becomes
                        // 1. Continuing the example, both become 4.8, and a second pass over the
                        // same row with Coefficient still null would compute 1 × ADVEffect.
                        methodDataQd.Cost = methodDataQd.QdBaseNumber = cost;
                    }
                }
                // Every row is added, repriced or not, so the result has the same length and order
                // as the replayed list.
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Turns the edited Qd rows into pending changes on m by comparing them with
        /// NotificationList on MethodItemId. Stored items missing from the rows are queued as
        /// Deleted copies, changed ones are overwritten in place and queued as Modified, and rows
        /// with no stored item are converted and queued as Added. The method only appends to
        /// NotificationListForModify; it never removes items from NotificationList.
        /// </summary>
        public static void SaveQdViewDatasToMethodBase(MethodBase m, List<MethodDataBase> viewShowData,
            IMethodManager methodMgr = null, int[] showLevels = null)
        {
            // Snapshot of the stored items, used by the diff loop and by the membership test in
            // the second loop.
            var modelList = m.NotificationList.ToList();
            foreach (var tModelData in modelList)
            {
                //除了第一祖先
                if (tModelData.MethodItemID == -1 || tModelData.IsTopLevel == 0)
                {
                    // Items whose MethodItemID is -1, and all non-top-level items (IsTopLevel 0),
                    // are never deleted or modified here, even when no row matches them.
                    continue;
                }
                // The first row with the same MethodItemId is the match; any further rows with
                // that id are ignored by this loop.
                var data = viewShowData.FirstOrDefault(a => a.MethodItemId == tModelData.MethodItemID);
                if (data == null)
                {
                    // No row for this stored item: a Deleted entry is queued as a separate copy
                    // that keeps the item's ID and ID_Parent, while the stored item itself is left
                    // unchanged.
                    m.NotificationListForModify.Add(new MethodItemQd()
                    {
                        IsModify = SysDataModifyState.Deleted,
                        ID = tModelData.ID,
                        SerialNumber = tModelData.SerialNumber,
                        ChapterInfo = tModelData.ChapterInfo,
                        Coefficient = tModelData.Coefficient,
                        QdData = tModelData.QdData,
                        InfluenceExpressionStr = tModelData.InfluenceExpressionStr,
                        ExpressionStr = tModelData.ExpressionStr,
                        MethodExpr = tModelData.MethodExpr,
                        ID_Parent = tModelData.ID_Parent,
                        IsCalculate = tModelData.IsCalculate,
                        IsTopLevel = tModelData.IsTopLevel,
                        MethodID = tModelData.MethodID,
                        MethodItemID = tModelData.MethodItemID,
                        ModelInstanceID = tModelData.ModelInstanceID,
                        CalItemItem = tModelData.CalItemItem,
                        QdBaseNumber = tModelData.QdBaseNumber,
                        CalculateString = tModelData.CalculateString,
                        WorkContentData = tModelData.WorkContentData,
                        MethodItemType = tModelData.MethodItemType,
                        VolUnit = tModelData.VolUnit,
                        SctId = tModelData.SctId
                    });
                }
                else
                {
                    // Any difference in the compared fields triggers a full write-back.
                    // CalItemItem and CalculateString are copied below without being compared, so
                    // they reach the stored item only along with some other change. The
                    // string-like fields are compared by calling Equals on the row's value, so
                    // those row fields must not be null.
                    if (data.SerialNumber.Equals(tModelData.SerialNumber) == false
                        || data.SctId != tModelData.SctId
                        || data.ChapterInfo.Equals(tModelData.ChapterInfo) == false
                        || data.Coefficient != tModelData.Coefficient
                        || data.QdData.Equals(tModelData.QdData) == false
                        || data.InfluenceExpressionStr.Equals(tModelData.InfluenceExpressionStr) == false
                        || data.ExpressionStr.Equals(tModelData.ExpressionStr) == false
                        || data.MethodExpr.Equals(tModelData.MethodExpr) == false
                        || data.IsCalculate.Equals(tModelData.IsCalculate) == false
                        || data.MethodExpr != tModelData.MethodExpr
                        || data.IsTopLevel != tModelData.IsTopLevel
                        || data.MethodID != tModelData.MethodID
                        || data.MethodItemId != tModelData.MethodItemID
                        || data.ModelInstanceID != tModelData.ModelInstanceID
                        || data.QdBaseNumber != tModelData.QdBaseNumber
                        || data.VolUnit != tModelData.VolUnit
                        || data.MethodItemType != tModelData.MethodItemType)
                    {
                        // Values are copied onto the stored item itself, so the same object seen
                        // through NotificationList changes too. Cost and WorkContentData are
                        // neither compared nor copied in this Qd path.
                        tModelData.SerialNumber = data.SerialNumber;
                        tModelData.SctId = data.SctId;
                        tModelData.ChapterInfo = data.ChapterInfo;
                        tModelData.Coefficient = data.Coefficient;
                        tModelData.QdData = data.QdData;
                        tModelData.InfluenceExpressionStr = data.InfluenceExpressionStr;
                        tModelData.ExpressionStr = data.ExpressionStr;
                        tModelData.MethodExpr = data.MethodExpr;
                        tModelData.IsCalculate = data.IsCalculate;
                        tModelData.IsTopLevel = data.IsTopLevel;
                        tModelData.MethodID = data.MethodID;
                        tModelData.MethodItemID = data.MethodItemId;
                        tModelData.ModelInstanceID = data.ModelInstanceID;
                        tModelData.QdBaseNumber = data.QdBaseNumber;
                        tModelData.CalItemItem = data.CalItemItem;
                        tModelData.CalculateString = data.CalculateString;
                        tModelData.MethodItemType = data.MethodItemType;
                        tModelData.VolUnit = data.VolUnit;
                        // Marking the stored item Modified before queuing it tells whoever
                        // processes NotificationListForModify how to treat this entry.
                        tModelData.IsModify = SysDataModifyState.Modified;
                        // ZaojiaItem is chosen from the method's Major: CivialEngineering when
                        // Major equals the literal major name here, InstallEngineering for any
                        // other value, including null, since the string == operator simply returns
                        // false then.
                        tModelData.ZaojiaItem = m.Major == "建筑装饰工程"
                            ? (Int32?)id.sf.SFBaseFeeItemType.CivialEngineering
                            : (Int32?)id.sf.SFBaseFeeItemType.InstallEngineering;

                        // The stored item instance itself is queued, not a copy, so any later edit
                        // to it also shows in the pending entry.
                        m.NotificationListForModify.Add(tModelData);
                    }
                }
            }

            // Second pass: rows with no stored counterpart are queued as Added.
            foreach (var dataq in viewShowData)
            {
                // A row counts as new when no snapshot item shares its MethodItemId; a row whose
                // id is -1 always counts as new. Example: snapshot ids {4, 9} and rows 4, 7, -1
                // lead to rows 7 and -1 being added. An empty snapshot makes every row new.
                if (modelList.All(a => a.MethodItemID != dataq.MethodItemId || dataq.MethodItemId == -1))
                {
                    // The row is read as a MethodDataQd and converted; the new item's ID and
                    // pricing fields stay at their defaults.
                    var ma = QdViewDataToModelData(dataq as MethodDataQd);
                    ma.IsModify = SysDataModifyState.Added;

                    if (showLevels != null)
                    {
                        // showLevels maps a row's Level to an item type and takes precedence over
                        // methodMgr; it must have an entry at every Level index found among the
                        // new rows, or indexing throws.
                        ma.MethodItemType = showLevels[dataq.Level];
                    }
                    else if (methodMgr != null)
                    {
                        // Without showLevels but with a manager, the type comes from a calculator
                        // over the current NotificationList: GetLevelByQdAndDeData returning -1
                        // gives QdUnset, any other value gives DeUnset. With neither argument, the
                        // type copied from the row is kept.
                        var arith = new ArithCalculate(methodMgr, m.NotificationList);
                        var data = arith.GetLevelByQdAndDeData(dataq);
                        ma.MethodItemType = data == -1 ? (int)MethodItemType.QdUnset : (int)MethodItemType.DeUnset;
                    }
                    // The Qd save stamps the method's Major on each added item; the De save does
                    // not.
                    ma.Major = m.Major;
                    m.NotificationListForModify.Add(ma);
                }
            }

            // Every save overwrites MethodName with this fixed text, whatever the method was named
            // before.
            m.MethodName = "Do not name yet";
        }

        /// <summary>
        /// De counterpart of ExplainQdViewDatasFromMethodBase, one MethodDataDe per stored item in
        /// order. Besides the shared fields it carries QdBaseNumber and Coefficient, but not Cost,
        /// ChargeCode, WorkContentData or VolUnit.
        /// </summary>
        public static List<MethodDataBase> ExplainDeViewDatasFromMethodBase(MethodBase methodBase)
        {
            var datas = new List<MethodDataBase>();
            foreach (var item in methodBase.NotificationList)
            {
                var methodData = new MethodDataDe
                {
                    MethodExpr = item.MethodExpr,
                    MethodId = item.MethodID,
                    MethodItemId = item.MethodItemID,
                    IsTopLevel = item.IsTopLevel,
                    InfluenceExpressionStr = item.InfluenceExpressionStr,
                    DeData = item.DeData,
                    ChapterInfo = item.ChapterInfo,
                    IsCalculate = item.IsCalculate,
                    ModelInstanceID = item.ModelInstanceID,
                    CalItemItem = item.CalItemItem,
                    CalculateString = item.CalculateString,
                    ExpressionStr = item.ExpressionStr,
                    MethodItemType = item.MethodItemType,
                    QdBaseNumber = item.QdBaseNumber,
                    Coefficient = item.Coefficient
                };
                // As in the Qd version, only top-level items show RuleName as their SerialNumber.
                if (item.IsTopLevel == 1)
                {
                    methodData.SerialNumber = item.RuleName;
                }
                datas.Add(methodData);
            }
            return datas;
        }

        /// <summary>
        /// Same replay-then-reprice flow as LoadFromQdDefineMethodBase, but rows come from
        /// DealWithSavedDeMethodByPreviewMode and the rule-based price from
        /// GetDeCostWithRefSelfAndArithRules.
        /// </summary>
        public static List<MethodDataBase> LoadFromDeDefineMethodBase(MethodBase m, IMethodManager methodMgr)
        {
            var result = new List<MethodDataBase>();
            var loadDeData = new List<MethodDataBase>();
            var methodData = new List<MethodItemBase>();
            // The replay fills the freshly created list, so the result depends only on
            // NotificationListForModify and, for Modified entries, on NotificationList.
            DealWithSavedDeMethodByPreviewMode(m, loadDeData, methodMgr);
            foreach (var item in loadDeData)
            {
                var loadData = item as MethodDataDe;
                if (loadData != null)
                {
                    var methodDataDe = loadData;
                    // Same selection as the Qd load: CalType 0 and a Major containing m.Major;
                    // other rows pass through unchanged.
                    if (methodDataDe.CalType == 0 && methodDataDe.Major.Contains(m.Major))
                    {
                        var hsArithCalculate = new ArithCalculate(methodMgr, methodData)
                            {
                                selfData = loadData
                            };
                        //因为第一遍cost还没有算出来
                        //所以先放到数组里动态计算
                        double cost;
                        // With no base number the cost comes from the De rule calculation for this
                        // row alone, using the first result's Cost.
                        if (methodDataDe.QdBaseNumber == 0)
                            cost = hsArithCalculate.GetDeCostWithRefSelfAndArithRules(new List<MethodDataBase> { item }, true, false).FirstOrDefault().Cost;
                        else
                        {
                            // With a base number the rate is Coefficient, or else Cost /
                            // QdBaseNumber, times ADVEffect; for example Coefficient 2.5 and
                            // ADVEffect 0.8 give 2.0 regardless of Cost.
                            cost = (methodDataDe.Coefficient??(float)(methodDataDe.Cost / methodDataDe.QdBaseNumber)) * m.ADVEffect;
                        }
                        // Both fields take the new cost, as in the Qd load.
                        methodDataDe.Cost = methodDataDe.QdBaseNumber = cost;
                    }
                }

                // All rows are returned in replay order.
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// De counterpart of SaveQdViewDatasToMethodBase with the same three outcomes. Its
        /// comparison also checks Cost and WorkContentData and copies them back, it does not
        /// compare or copy SctId, and items it queues as Added get no Major.
        /// </summary>
        public static void SaveDeViewDatasToMethodBase(MethodBase m, List<MethodDataBase> viewShowData,
            IMethodManager methodMgr = null, int[] showLevels = null)
        {
            var modelList = m.NotificationList.ToList();
            foreach (var tModelData in modelList)
            {
                //除了第一祖先
                if (tModelData.MethodItemID == -1 || tModelData.IsTopLevel == 0)
                {
                    // Same exclusions as the Qd save: id -1 and non-top-level items are skipped.
                    continue;
                }
                // The first row with the same MethodItemId is the match.
                var data = viewShowData.FirstOrDefault(a => a.MethodItemId == tModelData.MethodItemID);
                if (data == null)
                {
                    // Deleted copy for a stored item with no row; unlike the Qd copy it carries
                    // DeData and leaves out SctId.
                    m.NotificationListForModify.Add(new MethodItemDe
                    {
                        IsModify = SysDataModifyState.Deleted,
                        ID = tModelData.ID,
                        SerialNumber = tModelData.SerialNumber,
                        ChapterInfo = tModelData.ChapterInfo,
                        DeData = tModelData.DeData,
                        InfluenceExpressionStr = tModelData.InfluenceExpressionStr,
                        ExpressionStr = tModelData.ExpressionStr,
                        MethodExpr = tModelData.MethodExpr,
                        ID_Parent = tModelData.ID_Parent,
                        IsCalculate = tModelData.IsCalculate,
                        IsTopLevel = tModelData.IsTopLevel,
                        MethodID = tModelData.MethodID,
                        MethodItemID = tModelData.MethodItemID,
                        ModelInstanceID = tModelData.ModelInstanceID,
                        CalItemItem = tModelData.CalItemItem,
                        CalculateString = tModelData.CalculateString,
                        MethodItemType = tModelData.MethodItemType,
                        QdBaseNumber = tModelData.QdBaseNumber,
                        Coefficient = tModelData.Coefficient,
                        WorkContentData = tModelData.WorkContentData,
                        VolUnit = tModelData.VolUnit
                    });
                }
                else
                {
                    // Any difference, Cost and WorkContentData included, triggers the write-back;
                    // the fields compared through Equals must be non-null on the row.
                    if (data.SerialNumber.Equals(tModelData.SerialNumber) == false
                        || data.ChapterInfo.Equals(tModelData.ChapterInfo) == false
                        || data.DeData.Equals(tModelData.DeData) == false
                        || data.InfluenceExpressionStr.Equals(tModelData.InfluenceExpressionStr) == false
                        || data.ExpressionStr.Equals(tModelData.ExpressionStr) == false
                        || data.MethodExpr.Equals(tModelData.MethodExpr) == false
                        || data.IsCalculate.Equals(tModelData.IsCalculate) == false
                        || data.MethodExpr != tModelData.MethodExpr
                        || data.IsTopLevel != tModelData.IsTopLevel
                        || data.MethodID != tModelData.MethodID
                        || data.MethodItemId != tModelData.MethodItemID
                        || data.ModelInstanceID != tModelData.ModelInstanceID
                        || data.QdBaseNumber != tModelData.QdBaseNumber
                        || data.Coefficient != tModelData.Coefficient
                        || data.Cost != tModelData.Cost
                        || data.WorkContentData != tModelData.WorkContentData
                        || data.VolUnit != tModelData.VolUnit
                        || data.MethodItemType != tModelData.MethodItemType)
                    {
                        // Write-back onto the stored item itself. CalItemItem and CalculateString
                        // are copied without being compared, and ChargeCode is neither compared
                        // nor copied.
                        tModelData.SerialNumber = data.SerialNumber;
                        tModelData.ChapterInfo = data.ChapterInfo;
                        tModelData.Coefficient = data.Coefficient;
                        tModelData.Cost = data.Cost;
                        tModelData.DeData = data.DeData;
                        tModelData.InfluenceExpressionStr = data.InfluenceExpressionStr;
                        tModelData.ExpressionStr = data.ExpressionStr;
                        tModelData.MethodExpr = data.MethodExpr;
                        tModelData.IsCalculate = data.IsCalculate;
                        tModelData.IsTopLevel = data.IsTopLevel;
                        tModelData.MethodID = data.MethodID;
                        tModelData.MethodItemID = data.MethodItemId;
                        tModelData.ModelInstanceID = data.ModelInstanceID;
                        tModelData.QdBaseNumber = data.QdBaseNumber;
                        tModelData.CalItemItem = data.CalItemItem;
                        tModelData.CalculateString = data.CalculateString;
                        tModelData.MethodItemType = data.MethodItemType;
                        tModelData.VolUnit = data.VolUnit;
                        tModelData.WorkContentData = data.WorkContentData;
                        tModelData.IsModify = SysDataModifyState.Modified;
                        // Same Major-based ZaojiaItem choice as the Qd save.
                        tModelData.ZaojiaItem = m.Major == "建筑装饰工程"
                            ? (Int32?)id.sf.SFBaseFeeItemType.CivialEngineering
                            : (Int32?)id.sf.SFBaseFeeItemType.InstallEngineering;
                        // The stored instance itself is queued, as in the Qd save.
                        m.NotificationListForModify.Add(tModelData);
                    }
                }
            }

            foreach (var dataq in viewShowData)
            {
                // A row is new only when no snapshot item shares its MethodItemId; there is no
                // separate case for -1, so a -1 row is added only when no stored item has id -1.
                // Example: snapshot ids {-1, 4} and a row with id -1 → nothing is added.
                if (modelList.All(a => a.MethodItemID != dataq.MethodItemId))
                {
                    // The row is read as a MethodDataDe and converted, keeping default ID and
                    // pricing fields.
                    var ma = DeViewDataToModelData(dataq as MethodDataDe);
                    ma.IsModify = SysDataModifyState.Added;

                    // Type assignment follows the Qd save's precedence: showLevels indexed by
                    // Level, then the calculator's level test, else the row's own type.
                    if (showLevels != null)
                    {
                        ma.MethodItemType = showLevels[dataq.Level];
                    }
                    else if (methodMgr != null)
                    {
                        var arith = new ArithCalculate(methodMgr, m.NotificationList);
                        var data = arith.GetLevelByQdAndDeData(dataq);
                        ma.MethodItemType = data == -1 ? (int)MethodItemType.QdUnset : (int)MethodItemType.DeUnset;
                    }

                    m.NotificationListForModify.Add(ma);
                }
            }
            // The same fixed name overwrite as the Qd save.
            m.MethodName = "Do not name yet";
        }

        /// <summary>
        /// Builds stored Qd items from a method template. Node templates whose parent is the
        /// template's ID are fetched, and the handler expands each one recursively into a shared
        /// row list, starting with -1 as the parent and passing the template's
        /// ChapterItemClassification. The rows are then converted into MethodItemQd items.
        /// </summary>
        public static List<MethodItemBase> QdMethodTemplateToMethodItemList(IMethodTemplateManager templateMgr, MethodTemplateBase currentMethodTemplateBase, IMethodManager methodMgr, IMethodHandler handler)
        {
            var methodDatasForLoadFromXml = new List<MethodDataBase>();
            /*根据特征标记值去取得相应的流程树*/
            var methodTemp = currentMethodTemplateBase;
            //获取节点
            var nodeTemplates = templateMgr.GetMethodItemsFromMethodTemplateByParentID(methodTemp.ID);

            // A null node list skips loading, so the method returns an empty list.
            if (nodeTemplates != null)
            {
                foreach (var nodeTemplateBase in nodeTemplates)
                {
                    // Each call appends into the same list, so rows from all node templates
                    // accumulate in call order.
                    handler.RecusiveLoadMethodItem(nodeTemplateBase.ID, -1, methodTemp.ChapterItemClassification, templateMgr, methodDatasForLoadFromXml);
                }
            }

            //将条目转换为MethodData类
            var methodItemDatas = methodDatasForLoadFromXml.Select(b => DataTranslater.QdViewDataToModelData(b as MethodDataQd)).ToList();
            // Each collected row is read as a MethodDataQd and converted, so the returned items
            // carry no ID, Cost, Coefficient or QdBaseNumber from the rows.
            return methodItemDatas;
        }

        /// <summary>
        /// De counterpart of QdMethodTemplateToMethodItemList; the collected rows are read as
        /// MethodDataDe and converted through DeViewDataToModelData.
        /// </summary>
        public static List<MethodItemBase> DeMethodTemplateToMethodItemList(IMethodTemplateManager templateMgr, MethodTemplateBase currentMethodTemplateBase, IMethodManager methodMgr, IMethodHandler handler)
        {
            var methodDatasForLoadFromXml = new List<MethodDataBase>();
            /*根据特征标记值去取得相应的流程树*/
            var methodTemp = currentMethodTemplateBase;
            //获取节点
            var nodeTemplates = templateMgr.GetMethodItemsFromMethodTemplateByParentID(methodTemp.ID);

            if (nodeTemplates != null)
            {
                foreach (var nodeTemplateBase in nodeTemplates)
                {
                    // Rows from every node template accumulate in the shared list in call order.
                    handler.RecusiveLoadMethodItem(nodeTemplateBase.ID, -1, methodTemp.ChapterItemClassification, templateMgr, methodDatasForLoadFromXml);
                }
            }

            //将条目转换为MethodData类
            var methodItemDatas = methodDatasForLoadFromXml.Select(b => DataTranslater.DeViewDataToModelData(b as MethodDataDe)).ToList();
            // A null node list gives an empty result here as well.
            return methodItemDatas;
        }

        /// <summary>
        /// 克隆清单计算方法类MethodItemQd
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static MethodItemBase CloneMethodItemQd(MethodItemQd item)
        {
            // Unlike QdViewDataToModelData, the clone keeps identity and pricing: ID, ID_Parent,
            // Cost, Coefficient and QdBaseNumber are copied along with the other fields. IsModify,
            // Major, RuleName and ZaojiaItem are not set, so the clone has whatever the type gives
            // them by default.
            MethodItemBase res;
            var itemQd = new MethodItemQd
                {
                    ID = item.ID,
                    SerialNumber = item.SerialNumber,
                    ExpressionStr = item.ExpressionStr,
                    InfluenceExpressionStr = item.InfluenceExpressionStr,
                    MethodItemID = item.MethodItemID,
                    MethodExpr = item.MethodExpr,
                    MethodID = item.MethodID,
                    ModelInstanceID = item.ModelInstanceID,
                    CalItemItem = item.CalItemItem,
                    IsTopLevel = item.IsTopLevel,
                    MethodItemType = item.MethodItemType,
                    QdData = item.QdData,
                    ChapterInfo = item.ChapterInfo,
                    IsCalculate = item.IsCalculate,
                    CalculateString = item.CalculateString,
                    WorkContentData = item.WorkContentData,
                    Cost = item.Cost,
                    Coefficient = item.Coefficient,
                    QdBaseNumber = item.QdBaseNumber,
                    ID_Parent = item.ID_Parent,
                    SctId = item.SctId,
                    VolUnit = item.VolUnit
                };
            res = itemQd;
            return res;
        }
        /// <summary>
        /// 克隆获取定额计算方法类MethodItemDe
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static MethodItemBase CloneMethodItemDe(MethodItemDe item)
        {
            // The De clone copies the same identity and pricing fields plus DeData and ChargeCode;
            // SctId is not copied, and IsModify, Major, RuleName and ZaojiaItem are not set.
            MethodItemBase res;

            var itemDe = new MethodItemDe
                {
                    ID = item.ID,
                    SerialNumber = item.SerialNumber,
                    ExpressionStr = item.ExpressionStr,
                    InfluenceExpressionStr = item.InfluenceExpressionStr,
                    MethodItemID = item.MethodItemID,
                    MethodExpr = item.MethodExpr,
                    MethodID = item.MethodID,
                    ID_Parent = item.ID_Parent,
                    ModelInstanceID = item.ModelInstanceID,
                    CalItemItem = item.CalItemItem,
                    IsTopLevel = item.IsTopLevel,
                    MethodItemType = item.MethodItemType,
                    DeData = item.DeData,
                    ChapterInfo = item.ChapterInfo,
                    IsCalculate = item.IsCalculate,
                    CalculateString = item.CalculateString,
                    WorkContentData = item.WorkContentData,
                    Cost = item.Cost,
                    Coefficient = item.Coefficient,
                    ChargeCode = item.ChargeCode,
                    QdBaseNumber = item.QdBaseNumber,
                    VolUnit = item.VolUnit
                };
            res = itemDe;
            return res;
        }

        /// <summary>
        /// 检查模型实例是否符合条件
        /// </summary>
        /// <param name="methodMgr"></param>
        /// <param name="modelInstances"></param>
        /// <returns></returns>
        public static ModelInstancesHandleMode CheckModelInstances(IMethodManager methodMgr, List<ModelInstance> modelInstances)
        {
            // Only GetVolsWithRef is called, on a calculator holding no method items; each
            // returned entry's Level decides the mode below.
            var hsArithCalculate = new ArithCalculate(methodMgr, new List<MethodItemBase>());
            var volItemDatas = hsArithCalculate.GetVolsWithRef(modelInstances);

            // More than one Qd-level entry returns QdUnFit at once, and this test comes first, so
            // two Qd and two De entries give QdUnFit rather than DeUnFit.
            if (volItemDatas.Count(c => c.Level == (decimal)VolItemDataLevel.Qd) > 1)
                return ModelInstancesHandleMode.QdUnFit;

            // Reached only with at most one Qd entry; more than one De entry gives DeUnFit.
            if (volItemDatas.Count(c => c.Level == (decimal)VolItemDataLevel.De) > 1)
                return ModelInstancesHandleMode.DeUnFit;

            // From here each of the two levels has at most one entry. Traces: no entries → Normal;
            // one Qd → Qd; one De → De; one of each → All, because the last test overrides the two
            // before it; entries of other levels only → Normal.
            var instanceHandleMode = ModelInstancesHandleMode.Normal;

            if (volItemDatas.Count >= 1)
            {
                if (volItemDatas.Count(c => c.Level == (decimal)VolItemDataLevel.Qd) == 1)
                    instanceHandleMode = ModelInstancesHandleMode.Qd;

                if (volItemDatas.Count(c => c.Level == (decimal)VolItemDataLevel.De) == 1)
                    instanceHandleMode = ModelInstancesHandleMode.De;

                if (volItemDatas.Count(c => c.Level == (decimal)VolItemDataLevel.Qd) == 1
                    && volItemDatas.Count(c => c.Level == (decimal)VolItemDataLevel.De) == 1)
                    instanceHandleMode = ModelInstancesHandleMode.All;
            }

            return instanceHandleMode;

        }

        /// <summary>
        /// Relation-mode save for Qd rows: first refreshes the pending entries that match rows by
        /// MethodItemId, then queues rows missing from NotificationList as Added. Unlike
        /// SaveQdViewDatasToMethodBase it never queues Deleted or Modified entries and always uses
        /// methodMgr to choose the item type.
        /// </summary>
        public static void DealWithSavedQdMethodByRelationMode(MethodBase m, List<MethodDataBase> viewShowData, IMethodManager methodMgr)
        {
            var modelList = m.NotificationList.ToList();
            //先更新在修改的添加进去
            var res = from showItem in viewShowData
                      join item in m.NotificationListForModify on showItem.MethodItemId equals item.MethodItemID
                      select item;
            // The join yields one pending item per matching row pair, so an item matched by two
            // rows is updated twice; each update reads the first row with that id, so the outcome
            // is the same.
            foreach (var item in res)
            {
                // Only ChapterInfo, ExpressionStr, InfluenceExpressionStr, the parent link (row
                // ParentId becomes ID_Parent) and SerialNumber are refreshed on the pending item.
                item.ChapterInfo = viewShowData.FirstOrDefault(c => c.MethodItemId == item.MethodItemID).ChapterInfo;
                item.ExpressionStr = viewShowData.FirstOrDefault(c => c.MethodItemId == item.MethodItemID).ExpressionStr;
                item.InfluenceExpressionStr = viewShowData.FirstOrDefault(c => c.MethodItemId == item.MethodItemID).InfluenceExpressionStr;
                item.ID_Parent = viewShowData.FirstOrDefault(c => c.MethodItemId == item.MethodItemID).ParentId;
                item.SerialNumber = viewShowData.FirstOrDefault(c => c.MethodItemId == item.MethodItemID).SerialNumber;
            }

            foreach (var dataq in viewShowData)
            {
                // Same new-row test as the Qd save, with -1 rows always treated as new.
                if (modelList.All(a => a.MethodItemID != dataq.MethodItemId || dataq.MethodItemId == -1))
                {
                    var ma = QdViewDataToModelData(dataq as MethodDataQd);
                    // A calculator over the current NotificationList is built for each new row; a
                    // level of -1 gives QdUnset, anything else DeUnset.
                    var arith = new ArithCalculate(methodMgr, m.NotificationList);
                    var data = arith.GetLevelByQdAndDeData(dataq);
                    ma.MethodItemType = data == -1 ? (int)MethodItemType.QdUnset : (int)MethodItemType.DeUnset;
                    ma.IsModify = SysDataModifyState.Added;
                    // Added Qd items take the method's Major, as in the Qd save.
                    ma.Major = m.Major;
                    m.NotificationListForModify.Add(ma);
                }
            }

            // The fixed name overwrite applies here as well.
            m.MethodName = "Do not name yet";
        }

        /// <summary>
        /// Replays pending Qd modifications onto viewShowData, editing the caller's list in place;
        /// the Qd load method calls it with an empty list to rebuild the rows. modelList is used
        /// only to decide whether a Modified entry refers to an item already in NotificationList.
        /// </summary>
        public static void DealWithSavedQdMethodByPreviewMode(MethodBase m, List<MethodDataBase> viewShowData, IMethodManager methodMgr)
        {
            var modelList = m.NotificationList.ToList();

            // Entries are applied strictly in list order, so an Added entry followed by a Deleted
            // entry for the same MethodItemId leaves no row, while Deleted followed by Added
            // leaves one fresh row.
            foreach (var item in m.NotificationListForModify)
            {
                switch (item.IsModify)
                {
                    case SysDataModifyState.Unchanged:
                        // An Unchanged entry adds a row only when no row has both its MethodItemId
                        // and its MethodItemType; a row with the same id but a different type does
                        // not block it.
                        if (viewShowData.All(a => item.MethodItemID != a.MethodItemId || item.MethodItemType != a.MethodItemType))
                            viewShowData.Add(new MethodDataQd
                            {
                                SerialNumber = item.SerialNumber,
                                SctId = item.SctId,
                                ExpressionStr = item.ExpressionStr,
                                InfluenceExpressionStr = item.InfluenceExpressionStr,
                                IsCalculate = item.IsCalculate,
                                CalculateString = item.CalculateString,
                                MethodExpr = item.MethodExpr,
                                IsTopLevel = item.IsTopLevel,
                                MethodItemId = item.MethodItemID,
                                ModelInstanceID = item.ModelInstanceID,
                                CalItemItem = item.CalItemItem,
                                MethodItemType = item.MethodItemType,
                                QdData = item.QdData,
                                ChapterInfo = item.ChapterInfo,
                                VolUnit = item.VolUnit,
                                Cost = item.Cost,
                                Coefficient = item.Coefficient,
                                ParentId = item.ID_Parent
                            });
                        break;
                    case SysDataModifyState.Added:
                        // Filtering into a new list and refilling the same instance keeps the
                        // caller's reference current; assigning a new list to the parameter would
                        // not reach the caller. All rows with this id are dropped before the fresh
                        // row is appended, so Added always leaves exactly one row for the id.
                        var methodDatas = viewShowData.Where(a => item.MethodItemID != a.MethodItemId).ToList();
                        viewShowData.Clear();
                        viewShowData.AddRange(methodDatas);
                        viewShowData.Add(new MethodDataQd
                        {
                            SerialNumber = item.SerialNumber,
                            SctId = item.SctId,
                            ExpressionStr = item.ExpressionStr,
                            InfluenceExpressionStr = item.InfluenceExpressionStr,
                            IsCalculate = item.IsCalculate,
                            CalculateString = item.CalculateString,
                            MethodExpr = item.MethodExpr,
                            IsTopLevel = item.IsTopLevel,
                            MethodItemId = item.MethodItemID,
                            ModelInstanceID = item.ModelInstanceID,
                            CalItemItem = item.CalItemItem,
                            MethodItemType = item.MethodItemType,
                            QdData = item.QdData,
                            ChapterInfo = item.ChapterInfo,
                            VolUnit = item.VolUnit,
                            Cost = item.Cost,
                            Coefficient = item.Coefficient,
                            ParentId = item.ID_Parent
                        });
                        break;
                    case SysDataModifyState.Deleted:
                        // Deleted removes every row with this MethodItemId, in place.
                        var methodDatas1 = viewShowData.Where(a => item.MethodItemID != a.MethodItemId).ToList();
                        viewShowData.Clear();
                        viewShowData.AddRange(methodDatas1);
                        break;
                    case SysDataModifyState.Modified:
                        // A Modified entry for an item not in NotificationList updates the first
                        // row with its id, or appends a full row when none exists, and then the
                        // case ends.
                        if (modelList.All(a => a.MethodItemID != item.MethodItemID))
                        {
                            if (viewShowData.Any(a => a.MethodItemId == item.MethodItemID))
                            {
                                // Only the first matching row is refreshed, and on it QdData,
                                // Cost, Coefficient, ParentId and IsModify keep their previous
                                // values.
                                var methodData = viewShowData.First(a => a.MethodItemId == item.MethodItemID);
                                methodData.ChapterInfo = item.ChapterInfo;
                                methodData.SerialNumber = item.SerialNumber;
                                methodData.ExpressionStr = item.ExpressionStr;
                                methodData.InfluenceExpressionStr = item.InfluenceExpressionStr;
                                methodData.IsCalculate = item.IsCalculate;
                                methodData.SctId = item.SctId;
                                methodData.CalculateString = item.CalculateString;
                                methodData.MethodExpr = item.MethodExpr;
                                methodData.IsTopLevel = item.IsTopLevel;
                                methodData.MethodItemId = item.MethodItemID;
                                methodData.ModelInstanceID = item.ModelInstanceID;
                                methodData.VolUnit = item.VolUnit;
                                methodData.CalItemItem = item.CalItemItem;
                                methodData.MethodItemType = item.MethodItemType;
                            }
                            else
                            {
                                viewShowData.Add(new MethodDataQd
                                {
                                    SerialNumber = item.SerialNumber,
                                    SctId = item.SctId,
                                    ExpressionStr = item.ExpressionStr,
                                    InfluenceExpressionStr = item.InfluenceExpressionStr,
                                    IsCalculate = item.IsCalculate,
                                    CalculateString = item.CalculateString,
                                    MethodExpr = item.MethodExpr,
                                    IsTopLevel = item.IsTopLevel,
                                    MethodItemId = item.MethodItemID,
                                    ModelInstanceID = item.ModelInstanceID,
                                    CalItemItem = item.CalItemItem,
                                    MethodItemType = item.MethodItemType,
                                    QdData = item.QdData,
                                    ChapterInfo = item.ChapterInfo,
                                    VolUnit = item.VolUnit,
                                    Cost = item.Cost,
                                    Coefficient = item.Coefficient,
                                    ParentId = item.ID_Parent
                                });
                            }
                            break;
                        }

                        // For stored items every row with this id is refreshed, including
                        // ParentId, and marked Modified; when no row matches, nothing is added.
                        var data = from a in viewShowData
                                   where a.MethodItemId == item.MethodItemID
                                   select a;

                        foreach (var tItem in data)
                        {
                            tItem.ChapterInfo = item.ChapterInfo;
                            tItem.SerialNumber = item.SerialNumber;
                            tItem.ExpressionStr = item.ExpressionStr;
                            tItem.InfluenceExpressionStr = item.InfluenceExpressionStr;
                            tItem.IsCalculate = item.IsCalculate;
                            tItem.CalculateString = item.CalculateString;
                            tItem.SctId = item.SctId;
                            tItem.MethodExpr = item.MethodExpr;
                            tItem.IsTopLevel = item.IsTopLevel;
                            tItem.MethodItemId = item.MethodItemID;
                            tItem.ModelInstanceID = item.ModelInstanceID;
                            tItem.CalItemItem = item.CalItemItem;
                            tItem.MethodItemType = item.MethodItemType;
                            tItem.VolUnit = item.VolUnit;
                            tItem.IsModify = SysDataModifyState.Modified;
                            tItem.ParentId = item.ID_Parent;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// De counterpart of DealWithSavedQdMethodByRelationMode; its new-row test has no -1
        /// shortcut and added items get no Major.
        /// </summary>
        public static void DealWithSavedDeMethodByRelationMode(MethodBase m, List<MethodDataBase> viewShowData, IMethodManager methodMgr)
        {

            var modelList = m.NotificationList.ToList();
            //先更新在修改的添加进去
            var res = from showItem in viewShowData
                      join item in m.NotificationListForModify on showItem.MethodItemId equals item.MethodItemID
                      select item;
            // Same join as the Qd version: each matching row pair updates the pending item from
            // the first row with that id.
            foreach (var item in res)
            {
                // Only ChapterInfo, ExpressionStr, InfluenceExpressionStr, ID_Parent and
                // SerialNumber are refreshed.
                item.ChapterInfo = viewShowData.FirstOrDefault(c => c.MethodItemId == item.MethodItemID).ChapterInfo;
                item.ExpressionStr = viewShowData.FirstOrDefault(c => c.MethodItemId == item.MethodItemID).ExpressionStr;
                item.InfluenceExpressionStr = viewShowData.FirstOrDefault(c => c.MethodItemId == item.MethodItemID).InfluenceExpressionStr;
                item.ID_Parent = viewShowData.FirstOrDefault(c => c.MethodItemId == item.MethodItemID).ParentId;
                item.SerialNumber = viewShowData.FirstOrDefault(c => c.MethodItemId == item.MethodItemID).SerialNumber;
            }

            foreach (var dataq in viewShowData)
            {
                // A row is new only when no stored item shares its MethodItemId.
                if (modelList.All(a => a.MethodItemID != dataq.MethodItemId))
                {
                    var ma = DeViewDataToModelData(dataq as MethodDataDe);
                    ma.IsModify = SysDataModifyState.Added;
                    // The level test picks QdUnset for -1 and DeUnset otherwise, as in the Qd
                    // version.
                    var arith = new ArithCalculate(methodMgr, m.NotificationList);
                    var data = arith.GetLevelByQdAndDeData(dataq);
                    ma.MethodItemType = data == -1 ? (int)MethodItemType.QdUnset : (int)MethodItemType.DeUnset;
                    m.NotificationListForModify.Add(ma);
                }
            }
            m.MethodName = "Do not name yet";
        }

        /// <summary>
        /// De counterpart of DealWithSavedQdMethodByPreviewMode with the same order-dependent
        /// replay; rows also carry ChargeCode and WorkContentData, and both Modified paths refresh
        /// Cost, Coefficient, ChargeCode and WorkContentData as well, but not DeData.
        /// </summary>
        public static void DealWithSavedDeMethodByPreviewMode(MethodBase m, List<MethodDataBase> viewShowData, IMethodManager methodMgr)
        {
            var modelList = m.NotificationList.ToList();

            foreach (var item in m.NotificationListForModify)
            {
                switch (item.IsModify)
                {
                    case SysDataModifyState.Unchanged:
                        // The same id-and-type test as the Qd replay decides whether an Unchanged
                        // entry adds a row.
                        if (viewShowData.All(a => item.MethodItemID != a.MethodItemId || item.MethodItemType != a.MethodItemType))
                            viewShowData.Add(new MethodDataDe
                            {
                                SerialNumber = item.SerialNumber,
                                ExpressionStr = item.ExpressionStr,
                                InfluenceExpressionStr = item.InfluenceExpressionStr,
                                IsCalculate = item.IsCalculate,
                                CalculateString = item.CalculateString,
                                MethodExpr = item.MethodExpr,
                                IsTopLevel = item.IsTopLevel,
                                MethodItemId = item.MethodItemID,
                                ModelInstanceID = item.ModelInstanceID,
                                CalItemItem = item.CalItemItem,
                                MethodItemType = item.MethodItemType,
                                DeData = item.DeData,
                                ChapterInfo = item.ChapterInfo,
                                Cost = item.Cost,
                                Coefficient = item.Coefficient,
                                ParentId = item.ID_Parent,
                                ChargeCode = item.ChargeCode,
                                WorkContentData = item.WorkContentData
                            });
                        break;
                    case SysDataModifyState.Added:
                        // Rows with this id are removed and one fresh row appended, refilling the
                        // caller's list in place.
                        var methodDatas = viewShowData.Where(a => item.MethodItemID != a.MethodItemId).ToList();
                        viewShowData.Clear();
                        viewShowData.AddRange(methodDatas);
                        viewShowData.Add(new MethodDataDe
                        {
                            SerialNumber = item.SerialNumber,
                            ExpressionStr = item.ExpressionStr,
                            InfluenceExpressionStr = item.InfluenceExpressionStr,
                            IsCalculate = item.IsCalculate,
                            CalculateString = item.CalculateString,
                            MethodExpr = item.MethodExpr,
                            IsTopLevel = item.IsTopLevel,
                            MethodItemId = item.MethodItemID,
                            ModelInstanceID = item.ModelInstanceID,
                            CalItemItem = item.CalItemItem,
                            MethodItemType = item.MethodItemType,
                            DeData = item.DeData,
                            ChapterInfo = item.ChapterInfo,
                            Cost = item.Cost,
                            Coefficient = item.Coefficient,
                            ParentId = item.ID_Parent,
                            ChargeCode = item.ChargeCode,
                            WorkContentData = item.WorkContentData
                        });
                        break;
                    case SysDataModifyState.Deleted:
                        // Same in-place filter as the Added case; materializing with ToArray
                        // instead of ToList makes no difference to AddRange.
                        var methodDatas1 = viewShowData.Where(a => item.MethodItemID != a.MethodItemId).ToArray();
                        viewShowData.Clear();
                        viewShowData.AddRange(methodDatas1);
                        break;
                    case SysDataModifyState.Modified:
                        // A Modified entry for an item not in NotificationList refreshes the first
                        // row with its id or appends a new row.
                        if (modelList.All(a => a.MethodItemID != item.MethodItemID))
                        {
                            if (viewShowData.Any(a => a.MethodItemId == item.MethodItemID))
                            {
                                // The first matching row is refreshed only when it is a
                                // MethodDataDe; a row of another type is left as is and nothing is
                                // appended.
                                var methodData = viewShowData.First(a => a.MethodItemId == item.MethodItemID) as MethodDataDe;
                                if (methodData != null)
                                {
                                    methodData.ChapterInfo = item.ChapterInfo;
                                    methodData.SerialNumber = item.SerialNumber;
                                    methodData.ExpressionStr = item.ExpressionStr;
                                    methodData.InfluenceExpressionStr = item.InfluenceExpressionStr;
                                    methodData.IsCalculate = item.IsCalculate;
                                    methodData.CalculateString = item.CalculateString;
                                    methodData.MethodExpr = item.MethodExpr;
                                    methodData.IsTopLevel = item.IsTopLevel;
                                    methodData.MethodItemId = item.MethodItemID;
                                    methodData.ModelInstanceID = item.ModelInstanceID;
                                    methodData.ChargeCode = item.ChargeCode;
                                    methodData.CalItemItem = item.CalItemItem;
                                    methodData.Coefficient = item.Coefficient;
                                    methodData.Cost = item.Cost;
                                    methodData.WorkContentData = item.WorkContentData;
                                    methodData.MethodItemType = item.MethodItemType;
                                }

                            }
                            else
                            {
                                viewShowData.Add(new MethodDataDe
                                {
                                    SerialNumber = item.SerialNumber,
                                    ExpressionStr = item.ExpressionStr,
                                    InfluenceExpressionStr = item.InfluenceExpressionStr,
                                    IsCalculate = item.IsCalculate,
                                    CalculateString = item.CalculateString,
                                    MethodExpr = item.MethodExpr,
                                    IsTopLevel = item.IsTopLevel,
                                    MethodItemId = item.MethodItemID,
                                    ModelInstanceID = item.ModelInstanceID,
                                    CalItemItem = item.CalItemItem,
                                    MethodItemType = item.MethodItemType,
                                    DeData = item.DeData,
                                    ChapterInfo = item.ChapterInfo,
                                    Cost = item.Cost,
                                    Coefficient = item.Coefficient,
                                    ParentId = item.ID_Parent,
                                    ChargeCode = item.ChargeCode,
                                    WorkContentData = item.WorkContentData
                                });
                            }
                            break;
                        }
                        // For stored items every row with this id is refreshed and marked
                        // Modified; with no match nothing is added.
                        var data = from a in viewShowData
                                   where a.MethodItemId == item.MethodItemID
                                   select a;

                        foreach (var tItem in data)
                        {
                            tItem.ChapterInfo = item.ChapterInfo;
                            tItem.SerialNumber = item.SerialNumber;
                            tItem.ExpressionStr = item.ExpressionStr;
                            tItem.InfluenceExpressionStr = item.InfluenceExpressionStr;
                            tItem.IsCalculate = item.IsCalculate;
                            tItem.CalculateString = item.CalculateString;
                            tItem.MethodExpr = item.MethodExpr;
                            tItem.IsTopLevel = item.IsTopLevel;
                            tItem.MethodItemId = item.MethodItemID;
                            tItem.ModelInstanceID = item.ModelInstanceID;
                            tItem.CalItemItem = item.CalItemItem;
                            tItem.MethodItemType = item.MethodItemType;
                            tItem.IsModify = SysDataModifyState.Modified;
                            tItem.ParentId = item.ID_Parent;
                            tItem.ChargeCode = item.ChargeCode;
                            tItem.Coefficient = item.Coefficient;
                            tItem.Cost = item.Cost;
                            tItem.WorkContentData = item.WorkContentData;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 把MethodItemBase转成MethodDataQd（清单）
        /// </summary>
        /// <param name="items">原始数据</param>
        /// <param name="methodDataList">生成数据</param>
        /// <param name="istop">是否是传递的上级模型的方法</param>
        public static void MethodItemToMethodQdPreviewData(List<MethodItemBase> items, List<MethodDataBase> methodDataList, bool istop = false)
        {
            // Deduplicating by MethodItemId first lets the lookups below treat each id as having a
            // single row.
            Distinct(ref methodDataList, null);
            foreach (var currentMethodItem in items)
            {
                // Only items with MethodItemType 0 become Qd rows; the De variant takes type 1.
                if (currentMethodItem.MethodItemType != 0)
                    continue;

                // Without istop, an item whose id already has a row updates that row's shared
                // fields instead of adding one; two items with the same id in items thus end as
                // one row holding the second item's values.
                if (ReferencesContains(methodDataList, currentMethodItem.MethodItemID)
                    && istop == false)
                {
                    var preItem = methodDataList.First(item => item.MethodItemId == currentMethodItem.MethodItemID);
                    preItem.SerialNumber = currentMethodItem.SerialNumber;
                    preItem.ExpressionStr = currentMethodItem.ExpressionStr;
                    preItem.InfluenceExpressionStr = currentMethodItem.InfluenceExpressionStr;
                    preItem.IsCalculate = currentMethodItem.IsCalculate;
                    preItem.CalculateString = currentMethodItem.CalculateString;
                    preItem.MethodExpr = currentMethodItem.MethodExpr;
                    preItem.IsTopLevel = currentMethodItem.IsTopLevel;
                    preItem.MethodItemId = currentMethodItem.MethodItemID;
                    preItem.ModelInstanceID = currentMethodItem.ModelInstanceID;
                    preItem.CalItemItem = currentMethodItem.CalItemItem;
                    preItem.MethodItemType = currentMethodItem.MethodItemType;
                }
                else
                {
                    // New rows carry only the shared fields; QdData, ChapterInfo, Cost and
                    // Coefficient stay at defaults, unlike the dictionary variant.
                    var methodData = new MethodDataQd
                    {
                        SerialNumber = currentMethodItem.SerialNumber,
                        ExpressionStr = currentMethodItem.ExpressionStr,
                        InfluenceExpressionStr = currentMethodItem.InfluenceExpressionStr,
                        IsCalculate = currentMethodItem.IsCalculate,
                        CalculateString = currentMethodItem.CalculateString,
                        MethodExpr = currentMethodItem.MethodExpr,
                        IsTopLevel = currentMethodItem.IsTopLevel,
                        MethodItemId = currentMethodItem.MethodItemID,
                        ModelInstanceID = currentMethodItem.ModelInstanceID,
                        CalItemItem = currentMethodItem.CalItemItem,
                        MethodItemType = currentMethodItem.MethodItemType
                    };
                    // With istop the row shows RuleName as SerialNumber, and a row is appended
                    // even when its id is already present.
                    if (istop)
                    {
                        methodData.SerialNumber = currentMethodItem.RuleName;
                    }
                    methodDataList.Add(methodData);
                }
            }
            // The closing dedupe keeps the first row per id in list order, so with istop an
            // appended duplicate is dropped and the existing row wins. Example: list [id 5 "A"],
            // istop item with id 5 → appended, then removed, leaving "A" unchanged.
            Distinct(ref methodDataList, null);
        }

        /// <summary>
        /// Dictionary variant keyed by each new row's Guid. A row matches an item only when both
        /// MethodItemId and Cost agree, so one method item can appear as several rows with
        /// different costs. Example: the dictionary holds id 7 at cost 10; an item with id 7 and
        /// cost 12 adds a new row, while id 7 with cost 10 updates the existing one. Type-0 items
        /// are read as MethodItemQd.
        /// </summary>
        public static void MethodItemToMethodQdPreviewData(List<MethodItemBase> items, System.Collections.Generic.Dictionary<string, MethodDataBase> methodDataList)
        {
            foreach (var currentMethodItem in items)
            {
                if (currentMethodItem.MethodItemType != 0)
                    continue;
                /*看看在methodDataList中是不是有当前子项*/
                var currentMethodList = methodDataList;
                // Values are read as MethodDataQd to get Cost, and the item's Cost is cast to
                // double for the comparison.
                var tag = currentMethodList.Any(method => method.Value.MethodItemId == currentMethodItem.MethodItemID && (method.Value as MethodDataQd).Cost == (double)currentMethodItem.Cost);

                if (!tag)
                {
                    //清单算法MethodItemQd 转成方法所属对话框的显示包括是清单算法和清单直接导入的算法（清单选定）
                    var methodData = new MethodDataQd
                    {
                        SerialNumber = currentMethodItem.SerialNumber,
                        SctId = currentMethodItem.SctId,
                        ExpressionStr = currentMethodItem.ExpressionStr,
                        InfluenceExpressionStr = currentMethodItem.InfluenceExpressionStr,
                        IsCalculate = currentMethodItem.IsCalculate,
                        CalculateString = currentMethodItem.CalculateString,
                        MethodExpr = currentMethodItem.MethodExpr,
                        IsTopLevel = currentMethodItem.IsTopLevel,
                        MethodItemId = currentMethodItem.MethodItemID,
                        ModelInstanceID = currentMethodItem.ModelInstanceID,
                        CalItemItem = currentMethodItem.CalItemItem,
                        MethodItemType = currentMethodItem.MethodItemType,
                        QdData = (currentMethodItem as MethodItemQd).QdData,
                        ChapterInfo = (currentMethodItem as MethodItemQd).ChapterInfo,
                        Cost = currentMethodItem.Cost,
                        Coefficient = currentMethodItem.Coefficient,
                        ParentId = currentMethodItem.ID_Parent
                    };
                    // The Guid check leaves an existing entry in place if the same key is already
                    // stored.
                    if (!methodDataList.ContainsKey(methodData.Guid))
                        methodDataList.Add(methodData.Guid, methodData);
                }
                else
                {
                    // Updates the first entry matching on id and cost, including QdData,
                    // ChapterInfo, Cost, Coefficient and ParentId.
                    var pre = currentMethodList.First(method => method.Value.MethodItemId == currentMethodItem.MethodItemID && (method.Value as MethodDataQd).Cost == (double)currentMethodItem.Cost);
                    pre.Value.SerialNumber = currentMethodItem.SerialNumber;
                    pre.Value.SctId = currentMethodItem.SctId;
                    pre.Value.ExpressionStr = currentMethodItem.ExpressionStr;
                    pre.Value.InfluenceExpressionStr = currentMethodItem.InfluenceExpressionStr;
                    pre.Value.IsCalculate = currentMethodItem.IsCalculate;
                    pre.Value.CalculateString = currentMethodItem.CalculateString;
                    pre.Value.MethodExpr = currentMethodItem.MethodExpr;
                    pre.Value.IsTopLevel = currentMethodItem.IsTopLevel;
                    pre.Value.MethodItemId = currentMethodItem.MethodItemID;
                    pre.Value.ModelInstanceID = currentMethodItem.ModelInstanceID;
                    pre.Value.CalItemItem = currentMethodItem.CalItemItem;
                    pre.Value.MethodItemType = currentMethodItem.MethodItemType;
                    (pre.Value as MethodDataQd).QdData = (currentMethodItem as MethodItemQd).QdData;
                    (pre.Value as MethodDataQd).ChapterInfo = (currentMethodItem as MethodItemQd).ChapterInfo;
                    pre.Value.Cost = currentMethodItem.Cost;
                    pre.Value.Coefficient = currentMethodItem.Coefficient;
                    pre.Value.ParentId = currentMethodItem.ID_Parent;
                }
            }
        }

        /// <summary>
        /// 把MethodItemBase转成MethodDataDe（定额）
        /// </summary>
        /// <param name="items">原始数据</param>
        /// <param name="methodDataList">生成数据</param>
        /// <param name="istop">是否是传递的上级模型的方法</param>
        public static void MethodItemToMethodDePreviewData(List<MethodItemBase> items, List<MethodDataBase> methodDataList, bool istop = false)
        {
            // Same flow as the Qd list variant, for type-1 items producing MethodDataDe rows.
            Distinct(ref methodDataList, null);
            foreach (var currentMethodItem in items)
            {
                if (currentMethodItem.MethodItemType != 1)
                    continue;

                // Without istop, an existing row with this id has its shared fields refreshed;
                // DeData and cost fields are not touched.
                if (ReferencesContains(methodDataList, currentMethodItem.MethodItemID)
                    && istop == false)
                {
                    var preItem = methodDataList.First(item => item.MethodItemId == currentMethodItem.MethodItemID);
                    preItem.SerialNumber = currentMethodItem.SerialNumber;
                    preItem.ExpressionStr = currentMethodItem.ExpressionStr;
                    preItem.InfluenceExpressionStr = currentMethodItem.InfluenceExpressionStr;
                    preItem.IsCalculate = currentMethodItem.IsCalculate;
                    preItem.CalculateString = currentMethodItem.CalculateString;
                    preItem.MethodExpr = currentMethodItem.MethodExpr;
                    preItem.IsTopLevel = currentMethodItem.IsTopLevel;
                    preItem.MethodItemId = currentMethodItem.MethodItemID;
                    preItem.ModelInstanceID = currentMethodItem.ModelInstanceID;
                    preItem.CalItemItem = currentMethodItem.CalItemItem;
                    preItem.MethodItemType = currentMethodItem.MethodItemType;
                }
                else
                {
                    // New rows carry only the shared fields; DeData, ChargeCode, Cost and
                    // Coefficient stay at defaults.
                    var methodData = new MethodDataDe
                    {
                        SerialNumber = currentMethodItem.SerialNumber,
                        ExpressionStr = currentMethodItem.ExpressionStr,
                        InfluenceExpressionStr = currentMethodItem.InfluenceExpressionStr,
                        IsCalculate = currentMethodItem.IsCalculate,
                        CalculateString = currentMethodItem.CalculateString,
                        MethodExpr = currentMethodItem.MethodExpr,
                        IsTopLevel = currentMethodItem.IsTopLevel,
                        MethodItemId = currentMethodItem.MethodItemID,
                        ModelInstanceID = currentMethodItem.ModelInstanceID,
                        CalItemItem = currentMethodItem.CalItemItem,
                        MethodItemType = currentMethodItem.MethodItemType
                    };

                    // With istop, RuleName becomes SerialNumber and the row is appended even if
                    // the id exists.
                    if (istop)
                    {
                        methodData.SerialNumber = currentMethodItem.RuleName;
                    }

                    methodDataList.Add(methodData);
                }
            }
            // The closing dedupe keeps the earlier row for each id, as in the Qd variant.
            Distinct(ref methodDataList, null);
        }

        /// <summary>
        /// Dictionary De variant: matches on MethodItemId and Cost, adds new rows under their Guid,
        /// and also carries ChargeCode; type-1 items are read as MethodItemDe.
        /// </summary>
        public static void MethodItemToMethodDePreviewData(List<MethodItemBase> items, System.Collections.Generic.Dictionary<string, MethodDataBase> methodDataList)
        {
            foreach (var currentMethodItem in items)
            {
                if (currentMethodItem.MethodItemType != 1)
                    continue;

                var currentMethodList = methodDataList;
                // Values are read as MethodDataDe for the cost comparison.
                var tag = currentMethodList.Any(method => method.Value.MethodItemId == currentMethodItem.MethodItemID && (method.Value as MethodDataDe).Cost == (double)currentMethodItem.Cost);
                if (!tag)
                {
                    //定额算法MethodItemDe 转成方法所属对话框的显示包括是定额算法和定额直接导入的算法（定额选定）
                    var methodData = new MethodDataDe
                    {
                        SerialNumber = currentMethodItem.SerialNumber,
                        ExpressionStr = currentMethodItem.ExpressionStr,
                        InfluenceExpressionStr = currentMethodItem.InfluenceExpressionStr,
                        IsCalculate = currentMethodItem.IsCalculate,
                        CalculateString = currentMethodItem.CalculateString,
                        MethodExpr = currentMethodItem.MethodExpr,
                        IsTopLevel = currentMethodItem.IsTopLevel,
                        MethodItemId = currentMethodItem.MethodItemID,
                        ModelInstanceID = currentMethodItem.ModelInstanceID,
                        CalItemItem = currentMethodItem.CalItemItem,
                        MethodItemType = currentMethodItem.MethodItemType,
                        DeData = (currentMethodItem as MethodItemDe).DeData,
                        ChapterInfo = (currentMethodItem as MethodItemDe).ChapterInfo,
                        Cost = currentMethodItem.Cost,
                        Coefficient = currentMethodItem.Coefficient,
                        ParentId = currentMethodItem.ID_Parent,
                        ChargeCode = (currentMethodItem as MethodItemDe).ChargeCode

                    };
                    if (!methodDataList.ContainsKey(methodData.Guid))
                        methodDataList.Add(methodData.Guid, methodData);
                }
                else
                {
                    // Updates the first entry matching on id and cost, including DeData,
                    // ChapterInfo, Cost, Coefficient, ParentId and ChargeCode.
                    var pre = currentMethodList.First(method => method.Value.MethodItemId == currentMethodItem.MethodItemID && (method.Value as MethodDataDe).Cost == (double)currentMethodItem.Cost);
                    pre.Value.SerialNumber = currentMethodItem.SerialNumber;
                    pre.Value.ExpressionStr = currentMethodItem.ExpressionStr;
                    pre.Value.InfluenceExpressionStr = currentMethodItem.InfluenceExpressionStr;
                    pre.Value.IsCalculate = currentMethodItem.IsCalculate;
                    pre.Value.CalculateString = currentMethodItem.CalculateString;
                    pre.Value.MethodExpr = currentMethodItem.MethodExpr;
                    pre.Value.IsTopLevel = currentMethodItem.IsTopLevel;
                    pre.Value.MethodItemId = currentMethodItem.MethodItemID;
                    pre.Value.ModelInstanceID = currentMethodItem.ModelInstanceID;
                    pre.Value.CalItemItem = currentMethodItem.CalItemItem;
                    pre.Value.MethodItemType = currentMethodItem.MethodItemType;
                    (pre.Value as MethodDataDe).DeData = (currentMethodItem as MethodItemDe).DeData;
                    (pre.Value as MethodDataDe).ChapterInfo = (currentMethodItem as MethodItemDe).ChapterInfo;
                    pre.Value.Cost = currentMethodItem.Cost;
                    pre.Value.Coefficient = currentMethodItem.Coefficient;
                    pre.Value.ParentId = currentMethodItem.ID_Parent;
                    (pre.Value as MethodDataDe).ChargeCode = (currentMethodItem as MethodItemDe).ChargeCode;

                }
            }
        }
        /// <summary>
        /// 方法的去重
        /// </summary>
        /// <param name="nodeMethods"></param>
        public static void Distinct(ref List<MethodDataBase> nodeMethods, Dictionary<string, MethodDataBase> methodDataDictionary)
        {
            //Linq去重
            MethodDataBase currentMethodDataBase;
            // Groups by MethodItemId and keeps the first row of each group; GroupBy keeps groups
            // in order of first appearance and elements in source order, so the result is the
            // original order minus later duplicates. Example: ids [3, 5, 3, 8] → [3 (the first
            // one), 5, 8].
            var distinctResult = nodeMethods.GroupBy(a => a.MethodItemId).SelectMany(b => (currentMethodDataBase = b.FirstOrDefault()) == null ? new List<MethodDataBase>() : new List<MethodDataBase> { currentMethodDataBase }).ToList();
            // The same list instance is cleared and refilled, so callers holding that reference
            // see the deduplicated rows.
            nodeMethods.Clear();
            nodeMethods.AddRange(distinctResult);
        }
        /// <summary>
        /// 方法的查询
        /// </summary>
        /// <param name="nodeMethods"></param>
        /// <returns></returns>
        public static bool ReferencesContains(List<MethodDataBase> nodeMethods, object tag)
        {
            // False for a null or empty list or a null tag; otherwise tag goes through
            // Convert.ToInt32 and is compared with each row's MethodItemId. Example: tag "12" or
            // 12L matches a row with id 12, while a non-numeric string throws FormatException.
            var boolRet = nodeMethods != null && (nodeMethods.Count != 0 &&
                                                  (tag != null && nodeMethods.Any(
                                                      list => list.MethodItemId == Convert.ToInt32(tag))));
            return boolRet;
        }

        public static bool ReferencesContains(List<MethodItemBase> nodeMethods, object tag)
        {
            // Same test over stored items, comparing MethodItemID.
            var boolRet = nodeMethods != null && (nodeMethods.Count != 0 &&
                                          (tag != null && nodeMethods.Any(
                list => list.MethodItemID == Convert.ToInt32(tag))));
            return boolRet;
        }
    }
}
