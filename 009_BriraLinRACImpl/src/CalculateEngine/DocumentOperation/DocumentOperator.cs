/*
 * Applies document-level changes after calculation. It rehosts elements off wall sweeps and parts,
 * deletes the sweeps, and adjusts wall order numbers and end joins. It also unjoins geometry,
 * creates parts, removes inserts and moved slabs, and assigns order numbers to openings, families
 * and hosted walls. Its helpers are supplied through composition imports into private fields, and
 * the class is exported as one shared instance. Order numbers are read and written through the
 * CT_ORDER_NUMBER parameter, usually as offsets from a host's number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.DocumentOperation;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.Core.DB;
namespace BriraLin.RAC.Impl.CalculateEngine.DocumentOperation
{
    /// <summary>
    /// 元素计算好后 操作文档的类
    /// 这部分的内容必须与计算完 计算引擎提供的算法没有联系
    /// 由一个开发人员维护另一个开发人员理解 由集中文件的地方供所有的流程调用 
    /// 当开发人员 拿到计算引擎的对象后 还需要操作 文档  比方 让墙自动 联接 好了 也在里面添加
    /// 与流程相关补充的方法  首先 要是由一个调用的 接口类 必须要加上 [Export(typeof(IDocumentOperator))]
    /// 必须加上PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)
    /// 如果需要使用流程中有的或者通用的方法 直接加入引用 RAC.Core
    /// </summary>
    [Export(typeof(IDocumentOperator))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class DocumentOperator:IDocumentOperator
    {
        private IRevitModelManager _revitModelMan;
        private ICreationApplication _cApp;
        private IJoinGeometryUtils _joinGeometryUtils;
        private IPartUtils _partUtils;
        private IWallUtils _wallUtils;

        /// <summary>
        /// Composition sets each import through its property, which only writes the backing field.
        /// The methods then read the fields directly.
        /// </summary>
        [Import]
        internal IRevitModelManager RevitModelManager
        {
            get { return _revitModelMan; }
            set { _revitModelMan = value; }
        }

        [Import]
        internal ICreationApplication CreationApplication
        {
            get { return _cApp; }
            set { _cApp = value; }
        }

        [Import]
        internal IJoinGeometryUtils JoinGeometryUtils
        {
            get { return _joinGeometryUtils; }
            set { _joinGeometryUtils = value; }
        }

        [Import]
        internal IPartUtils PartUtils
        {
            get { return _partUtils; }
            set { _partUtils = value; }
        }

        [Import]
        internal IWallUtils WallUtils
        {
            get { return _wallUtils; }
            set { _wallUtils = value; }
        }

        /// <summary>
        /// 删除文档的;
        /// 1 移动附属元素
        /// 2 设置固定墙体 的次序
        /// </summary>
        /// <param name="doc">要删除限制条件的文档</param>
        public void RemoveRestrictions(IDocument doc)
        {
                // Sweeps are put into an array because they are walked twice: once to build the
                // host map, and once after rehosting to delete them.
                var sites = doc.FilteredElementCollector<IWallSweep>().ToArray();
                // The rehosting candidates are every element that is neither a sweep nor rebar and
                // whose CT_HOST_ID parameter reads null. This query is walked once, in the
                // rehosting loop.
                var hostedElements = doc.FilteredElementCollector<IElement>(
                    e => !(e is IWallSweep) && !(e is IRebar) && 
                         e.GetParameterValueByName(ParameterNameString.CT_HOST_ID) == null);
                var elePartElement = doc.FilteredElementCollector<IPartElement>().ToArray();
                
                // 避免一对多
                var dicHostedSite = new Dictionary<IElementId, IWallSweep>();
                var dicPartElement = new Dictionary<IElementId, IPartElement>();
                foreach (var site in sites)
                {
                    var eleId = site.GetHost();
                    if (eleId != null)
                    {
                        // A host with several sweeps maps to null and is skipped below.
                        dicHostedSite[eleId] = dicHostedSite.ContainsKey(eleId) ? null : site;
                    }
                }
                foreach (var element in elePartElement)
                {
                    // Every edit id of a part element maps back to that part; an id shared by two
                    // parts maps to null and is skipped below.
                    foreach (var p in element.GetEditIds())
                    {
                        dicPartElement[p] = dicPartElement.ContainsKey(p) ? null : element;
                    }
                }
                
                // An element whose id is the host of exactly one sweep is rehosted onto that
                // sweep. Otherwise, an element whose id is an edit id of exactly one part is
                // rehosted onto that part. Any other element is rehosted onto the EditHostId from
                // its edit info. The sweep map is checked first, so an id found in both maps takes
                // the sweep branch, even when its sweep entry is null and the element is skipped.
                foreach (var ele in hostedElements)
                {
                    IElement parent;
                    IElementId parentId;
                    if (dicHostedSite.ContainsKey(ele.Id))
                    {
                        // 依附于轮廓
                        if (dicHostedSite[ele.Id] == null) continue;
                        parentId = dicHostedSite[ele.Id].Id;
                        ele.SetHost(doc.GetElement(parentId));
                    } else if (dicPartElement.ContainsKey(ele.Id))
                    {
                        // 依附于部件
                        if (dicPartElement[ele.Id] == null) continue;
                        parentId = dicPartElement[ele.Id].Id;
                        ele.SetHost(doc.GetElement(parentId));
                        SetInserts(doc, ele);
                    } else
                    {
                        // 直接依附于墙体,通过限制条件设置依附关系
                        parentId = ele.GetEditeInfo().EditHostId;
                        ele.SetHost(doc.GetElement( parentId));
                    }
                    // Every element that was not skipped reaches this call. The part branch
                    // arrives here after having already called SetInserts once.
                    SetInserts(doc, ele);
                }
                // 删除所有轮廓
                foreach (var site in sites)
                {
                    // Deletion comes after rehosting, because the rehosting loop looks up sweeps
                    // by id through the document.
                    doc.RemoveElement(site.Id);
                }

                // 固定墙体
                var walls = doc.FilteredElementCollector<IWall>();
                foreach (var wall in walls)
                {
                    // 非固定墙体
                    if (wall.GetParameterValueOrDefault<bool>(BuildInParameter.WALL_KEY_REF_PARAM))
                    {
                        var result = BriraLin.RAC.DebugHelp.GetWallOcc(doc, wall);

                        // 判断被包含墙体关系
                        var cutWall = result.BaWall;
                        // When GetWallOcc returns a different wall with a lower order number, this
                        // wall is set one below that wall's number. For example, this wall at 12
                        // and the other at 10 gives 9.
                        if (!cutWall.Equals(wall))
                        {
                            var cutWallOrderNumber = cutWall.GetParameterValueByName(ParameterNameString.CT_ORDER_NUMBER);
                            int num = wall.GetParameterValueByName(ParameterNameString.CT_ORDER_NUMBER);
                            int num2 = cutWall.GetParameterValueByName(ParameterNameString.CT_ORDER_NUMBER);
                            if (num > num2)
                            {
                                wall.SetParameterValueByName(ParameterNameString.CT_ORDER_NUMBER, cutWallOrderNumber - 1);
                            }
                        }
                    }
                    else
                    {
                        // Walls whose flag reads false have it explicitly written back as 0.
                        wall.SetParameterValueOrDefault(BuildInParameter.WALL_KEY_REF_PARAM, 0);
                    }

                    // Both ends, indices 0 and 1, are barred from joining for every wall,
                    // whichever branch ran above.
                    wall.DisallowJoinAtEnd(0);
                    wall.DisallowJoinAtEnd(1);

                    // Walls already at the Wall order value are left unchanged. Of the rest, only
                    // stacked wall members are set to that value.
                    if (wall.GetParameterValueByName(ParameterNameString.CT_ORDER_NUMBER) ==
                        (int) OrderNumberType.Wall) continue;
                    if (_wallUtils.IsStackedWallMember(wall))
                    {
                        // 设置墙分区
                        wall.SetParameterValueByName(ParameterNameString.CT_ORDER_NUMBER, (int) OrderNumberType.Wall);
                    }
                }
        }
        public void UnjoinElementsGeometry(IElement element)
        {
            // Returns without doing anything when no join utility was supplied.
            if (_joinGeometryUtils == null) return;
            // Collects the ids of every element in the argument's document, not just the argument
            // itself. The unjoin call therefore receives the whole document's element set.
            var elementsIds = element.Document.FilteredElementCollector<IElement>().Select(e => e.Id).ToList();
            _joinGeometryUtils.UnjoinAllRevitElementsGeometry(elementsIds);
        }

        /// <summary>
        /// 对于编辑和新增的墙自动加载轮廓、开洞、族
        /// 自动创建部件
        /// </summary>
        /// <param name="element"></param>
        public void CreateElementsParts(IElement element)
        {
            if (_partUtils == null) return;
            // The transaction is ended in the finally block, so it closes even when a part
            // creation throws. The exception still propagates to the caller.
            _cApp.BeginTransaction(element.Document);

            try
            {
                // Every element that passes the status check is tried on its own. Part-column
                // walls are skipped, as are elements the part utility rejects. Each created part
                // is passed to ConvertLayeredInternalWallToPart, and a null part id skips that
                // step.
                foreach (var e in element.Document.FilteredElementCollector(
                    ele => !ele.IllegalOrDeleted(IllegalJudgeType.Status)))
                {
                    if (e is IWall && ((IWall)e).IsWallPartCulmn()) continue;
                    if (!_partUtils.AreElementsValidForCreateParts(new List<IElementId> { e.Id })) continue;

                    var partId = _partUtils.CreatePart(new List<IElementId> { e.Id });

                    if (partId == null) continue;
                    _partUtils.ConvertLayeredInternalWallToPart(e.Document.GetElement(partId));
                }
            }
            finally
            {
                _cApp.EndTransaction(element.Document);
            }

        }
        public void DeleteInserts(IElement element)
        {
            // All inserts of the element are removed with one RemoveElements call on its document.
            var inserts = GetElementInserts(element);
            var ids = inserts.Select(i => i.Id).ToList();
            element.Document.RemoveElements(ids);
        }


        /// <summary>
        /// 平板问题
        /// </summary>
        /// <param name="element"></param>
        public void DeleteBanDong(IElement element)
        {
            // Only slabs that were auto-created as part sites and whose part site has been moved
            // are removed. All other slabs stay.
            foreach (var ban in element.GetSlabs())
            {
                if (!ban.IsPartSiteAutoCreated()) continue;
                if (ban.GetPartSiteIsMoved())
                {
                    element.Document.RemoveElement(ban.Id);
                }
            }
        }
        public void ChangeWallJoinOrder(IElement element)
        {
            if (!(element is IWall)) return;

            // 设置开洞构件次序  与 反改变开洞次序

            var hostWall = (IWall) element;
            // Inserts get order numbers relative to the host wall: openings get host + 3, and
            // other inserts with a USER_JK parameter get host + 6. A host at 20 gives 23 and 26.
            // Inserts of neither kind are left untouched.
            var bosenif = GetElementInserts(element);

            var opening = from e in bosenif where e is IOpening select e;
            foreach (var item in opening)
            {
                item.SetParameterValueByName(ParameterNameString.CT_ORDER_NUMBER,
                    hostWall.GetParameterValueByName(ParameterNameString.CT_ORDER_NUMBER) + 3);
            }

            var family = from e in bosenif where ((!(e is IOpening)) && (e.GetParameterValueByName(ParameterNameString.USER_JK) != null)) select e;
            foreach (var item in family)
            {
                item.SetParameterValueByName(ParameterNameString.CT_ORDER_NUMBER,
                    hostWall.GetParameterValueByName(ParameterNameString.CT_ORDER_NUMBER) + 6);
            }

            try
            {

                // 只处理墙体
                if (!(element is IWall)) return;
                var eDoc = element.Document;
                // When the element itself has an exterior restriction, its hosted walls are
                // scanned in order. The first one that has a restriction, or whose own host wall
                // has one, gets the WallPart-based order, and the return stops after that single
                // wall.
                if (this.HasExteriorRestriction(element))
                {
                    // 一次只改一面
                    foreach (var id in element.GetHostedWallIds())
                    {
                        var subWall = (IWall)eDoc.GetElement(id);
                        if (this.HasExteriorRestriction(subWall))
                        {
                            this.SetHostedWallOrder(subWall, (int)OrderNumberType.WallPart);
                            return;
                        } else if (this.HasExteriorRestriction(subWall.Document.GetElement(subWall.GetHostWallId())))
                        {
                            this.SetHostedWallOrder(subWall, (int)OrderNumberType.WallPart);
                            return;
                        }
                    }
                }
                // This second scan applies the same test to the hosted walls whether or not the
                // element has a restriction. It again changes at most one wall.
                foreach (var id in element.GetHostedWallIds())
                {
                    var subWall = (IWall)eDoc.GetElement(id);
                    if (this.HasExteriorRestriction(subWall))
                    {
                        this.SetHostedWallOrder(subWall, (int)OrderNumberType.WallPart);
                        return;
                    } else if (this.HasExteriorRestriction(subWall.Document.GetElement(subWall.GetHostWallId())))
                    {
                        this.SetHostedWallOrder(subWall, (int)OrderNumberType.WallPart);
                        return;
                    }
                }
            } catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// The result is true exactly when e is a wall whose EditPartMaterialType is not the
        /// structure value; CorePartMaterialType never changes it. Core structure with edit
        /// structure gives false, and core non-structure with edit non-structure gives true.
        /// </summary>
        private bool HasExteriorRestriction(IElement e)
        {
            // 区分墙体是否带有设置外侧墙体限制条件
            if (e != null)
            {
                if (!(e is IWall)) return false;

                var curWall = (IWall)e;
                var corCM = curWall.GetEditeInfo().CorePartMaterialType;
                var exCM = curWall.GetEditeInfo().EditPartMaterialType;
                if (corCM == (int)ParameterValueString.WALL_CORE_REF_STRUCTURE && exCM != (int)ParameterValueString.WALL_CORE_REF_STRUCTURE)
                    return true;

                return corCM != (int)ParameterValueString.WALL_CORE_REF_STRUCTURE &&
                       exCM != (int)ParameterValueString.WALL_CORE_REF_STRUCTURE;
            }
            return false;
        }
        /// <summary>
        /// Sets CT_ORDER_NUMBER from base i according to the wall's host type: interior gets i + 5,
        /// and exterior or base gets i + 4. So i = 10 gives 15 or 14. Walls without the parameter,
        /// or of any other host type, keep their value, which the -1 sentinel signals.
        /// </summary>
        private void SetHostedWallOrder(IWall e, int i)
        {
            if (e != null)
            {
                if (e.HasParameter(ParameterNameString.CT_ORDER_NUMBER))
                {
                    int numberOrder = -1;
                    if (e is IWall)
                    {
                        var eWall = (IWall)e;
                        var eWallType = eWall.GetWallHostType();
                        if (eWallType == (int)WallHostType.Interior)
                        {
                            numberOrder = (i + 5);
                        } else if ((eWallType == (int)WallHostType.Exterior) || (eWallType == (int)WallHostType.Base))
                        {
                            numberOrder = (i + 4);
                        }
                    }
                    if (numberOrder != -1)
                        e.SetParameterValueByName(ParameterNameString.CT_ORDER_NUMBER, numberOrder);
                }
            }
        }
    }
}
