/*
 * Loads saved rule schemes from the project database into the model's QdMethodManager and
 * DeMethodManager, in four loaders that share one pattern. Each loader first reads a header table
 * whose rows become method objects and whose comma-separated node lists map integer node ids to
 * the method that owns them. It then reads child tables, whose names add a prefix to the header
 * table's name, and attaches each item row to the method found under the item's Id. Children must
 * load after their parents, because every lookup uses a map filled by the earlier step. A missing
 * table (with a warning) or a query with no result tables (silently) ends a loader early, and
 * whatever was registered so far stays in the managers. Three loaders also advance the caller's
 * showId through a ref parameter, and most paths return one past the largest node id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;

namespace BriraLin.RAC.IOServices.ProjectService.ProjectDataService
{
    /// <summary>
    /// 委托法 的 加载/保存 读写类
    /// </summary>
    partial class ProjectDataService
    {
        /// <summary>
        /// 读取 工程量清单计算规则 
        /// </summary>
        /// <param name="isModel">是否为Model</param>
        /// <param name="showId">表头</param>
        /// <returns>下一个可用表头</returns>
        private int LoadDefineMethodQd(bool isModel, ref int showId)
        {
            //加载Method
            string methodTable = string.Format("RV_METHOD_DEFINE_{0}", (isModel ? "M" : "P"));
            // When the header table is absent, nothing is registered and showId is raised to at
            // least 1 and returned, so an incoming showId of 0 becomes 1 while 7 stays 7.
            if (!_dbOperator.IsTableExist(methodTable))
            {
                FrameworkSetting.Logger.Warn(string.Format("数据库中不存在表{0}，可能该文件为老版本文件", methodTable));
                //返回默认表头,1
                return showId = Math.Max(showId, 1);
            }
            string selMethod = string.Format("select * from {0}", methodTable);
            var ds = _dbOperator.ExecuteDataSet(selMethod);
            // A query that yields no tables is handled like a missing table; a table with zero
            // rows passes this check and leaves both node maps empty, so methodMaxId below becomes
            // 1.
            if (ds.Tables.Count == 0)
            {
                //返回默认表头,1
                return showId = Math.Max(showId, 1);
            }

            //加载委托方案中各个方案的节点包含的构件
            SortedDictionary<int, MethodDefine> methodInNodes = new SortedDictionary<int, MethodDefine>();
            //加载委托方案的默认构件
            SortedDictionary<int, MethodDefine> methodInDefaultNodes = new SortedDictionary<int, MethodDefine>();

            // The node maps are SortedDictionary instances, so their keys stay in ascending order
            // and Last() further down gives the largest node id whatever order the rows arrive in.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Each row is registered with QdMethodManager at once, before any of its items are
                // read, so a later early return still leaves these headers in the manager; new
                // Guid throws if the GUID column is not a valid GUID string.
                var method = new MethodDefine { DefineGuid = new Guid(row["GUID"].ToString()) };
                _model.QdMethodManager.AddMethodDefine(method, isModel);

                string inNodes = row["INNODES"].ToString();
                // INNODES holds comma-separated node ids, so "3,5" maps ids 3 and 5 to this
                // method. Tokens that do not parse as int, including empty ones from stray commas,
                // are skipped, and when two rows list the same id the later row wins.
                foreach (var inNode in inNodes.Split(','))
                {
                    int id;
                    if (int.TryParse(inNode, out id))
                    {
                        methodInNodes[id] = method;
                    }
                }

                // DEFAULTINNODES is parsed the same way into a separate map, which is used only to
                // set IsInUse on the QD items below.
                string inDefaultNodes = row["DEFAULTINNODES"].ToString();
                foreach (var inNode in inDefaultNodes.Split(','))
                {
                    int id;
                    if (int.TryParse(inNode, out id))
                    {
                        methodInDefaultNodes[id] = method;
                    }
                }
            }
            //method id要求自动增长，最大id为 methodInNodes 排序方法(ascending)的最后一个id
            int methodMaxId = methodInNodes.Count == 0 ? 1 : methodInNodes.Last().Key + 1;

            //加载MethodQdItem
            string qdTable = string.Format("RV_METHOD_QD_{0}", methodTable);
            // The child table name embeds the whole header table name, giving
            // RV_METHOD_QD_RV_METHOD_DEFINE_M for the model. methodMaxId, computed just above, is
            // one past the largest node key: ids 3, 5 and 12 give 13, and no ids give 1.
            if (!_dbOperator.IsTableExist(qdTable))
            {
                // From this point the early returns raise showId to at least methodMaxId and
                // return that value.
                FrameworkSetting.Logger.Warn(string.Format("数据库中不存在表{0}，可能该文件为老版本文件", qdTable));
                //返回 MethodItem 最大id
                return showId = Math.Max(showId, methodMaxId);
            }
            selMethod = string.Format("select * from {0}", qdTable);
            ds = _dbOperator.ExecuteDataSet(selMethod);
            if (ds.Tables.Count == 0)
            {
                //返回 MethodItem 最大id
                return showId = Math.Max(showId, methodMaxId);
            }
            Dictionary<int, MethodItemQd> qdItems = new Dictionary<int, MethodItemQd>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // The item's Id is the node id that links it to a method, so every item Id must
                // appear in some header row's INNODES list, or the SortedDictionary indexer throws
                // KeyNotFoundException.
                var qdItem = GetMethodItemQd(row, qdTable);
                methodInNodes[qdItem.Id].AddMethodItem(qdItem);
                // IsInUse is true when the id appears in any header row's DEFAULTINNODES, not only
                // in the list of the method that owns the item.
                qdItem.IsInUse = methodInDefaultNodes.ContainsKey(qdItem.Id);
                // qdItems indexes the items by Id so the DE and feature rows below can find their
                // parent. If an Id repeats, both items are added to the method, but only the last
                // one stays in this map.
                qdItems[qdItem.Id] = qdItem;
            }

            //获取下一个表头
            showId = GetNextShowId<MethodDefine>(methodInNodes.Values, Math.Max(methodMaxId, showId));

            //加载MethodDeItem
            string deTable = string.Format("RV_METHOD_DE_{0}", methodTable);
            // showId was updated just above by GetNextShowId from the methods and the larger of
            // methodMaxId and the incoming showId. From here on every return gives methodMaxId,
            // and the new showId reaches the caller only through the ref parameter.
            if (!_dbOperator.IsTableExist(deTable))
            {
                FrameworkSetting.Logger.Warn(string.Format("数据库中不存在表{0}，可能该文件为老版本文件", deTable));
                //返回 MethodItem 最大id
                return methodMaxId;
            }
            selMethod = string.Format("select * from {0}", deTable);
            ds = _dbOperator.ExecuteDataSet(selMethod);
            if (ds.Tables.Count == 0)
            {
                //返回 MethodItem 最大id
                return methodMaxId;
            }

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // A DE row's Id names the QD item it belongs to, so this table must be read after
                // qdItems is filled; an Id that no QD row supplied throws.
                var deItem = GetMethodItemDe(row, deTable);
                qdItems[deItem.Id].DeItems.Add(deItem);
            }

            //加载MethodFeature
            string feaTable = string.Format("RV_METHOD_FEATURE_{0}", methodTable);
            // Features are read last. They find their QD item through the QDID column rather than
            // through their own Id, which becomes the key in that item's Features.
            if (!_dbOperator.IsTableExist(feaTable))
            {
                FrameworkSetting.Logger.Warn(string.Format("数据库中不存在表{0}，可能该文件为老版本文件", feaTable));
                //返回 MethodItem 最大id
                return methodMaxId;
            }
            selMethod = string.Format("select * from {0}", feaTable);
            ds = _dbOperator.ExecuteDataSet(selMethod);
            if (ds.Tables.Count == 0)
            {
                //返回 MethodItem 最大id
                return methodMaxId;
            }

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var feature = GetMethodItemFeature(row);
                int qdItemId = Convert.ToInt32(row["QDID"]);
                qdItems[qdItemId].Features[feature.Id] = feature;
            }

            //返回 MethodItem 最大id
            return methodMaxId;
        }

        /// <summary>
        /// 读取 算量规则 
        /// </summary>
        /// <param name="isModel">是否为Model</param>
        /// <param name="showId">表头</param>
        /// <returns>下一个可用表头</returns>
        private int LoadInstanceMethodQd(bool isModel, ref int showId)
        {
            //加载MethodInstance
            string methodTable = string.Format("RV_METHOD_INSTANCE_{0}", (isModel ? "M" : "P"));
            // Follows the same steps as LoadDefineMethodQd, but against RV_METHOD_INSTANCE_M or _P
            // and with MethodInstance headers, so the same ordering and lookup rules hold.
            if (!_dbOperator.IsTableExist(methodTable))
            {
                FrameworkSetting.Logger.Warn(string.Format("数据库中不存在表{0}，可能该文件为老版本文件", methodTable));
                //返回默认表头, 可能为1
                return showId = Math.Max(showId, 1);
            }
            string selMethod = string.Format("select * from {0}", methodTable);
            var ds = _dbOperator.ExecuteDataSet(selMethod);
            if (ds.Tables.Count == 0)
            {
                //返回默认表头, 可能为1
                return showId = Math.Max(showId, 1);
            }

            //加载算量规则中各个方案的节点包含的构件
            SortedDictionary<int, MethodInstance> methodInNodes = new SortedDictionary<int, MethodInstance>();
            //加载算量规则的默认构件
            SortedDictionary<int, MethodInstance> methodInDefaultNodes = new SortedDictionary<int, MethodInstance>();

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Besides the GUID, each instance reads ISAUTO through Convert.ToBoolean, which
                // throws when the column is null or holds a value that cannot be converted.
                var method = new MethodInstance
                {
                    InstanceGuid = new Guid(row["GUID"].ToString()),
                    IsAuto = Convert.ToBoolean(row["ISAUTO"])
                };
                // Instances are registered through AddMethodInstance instead of AddMethodDefine,
                // but still with the isModel flag that chose the table suffix.
                _model.QdMethodManager.AddMethodInstance(method, isModel);

                string inNodes = row["INNODES"].ToString();
                foreach (var inNode in inNodes.Split(','))
                {
                    int id;
                    if (int.TryParse(inNode, out id))
                    {
                        methodInNodes[id] = method;
                    }
                }

                string inDefaultNodes = row["DEFAULTINNODES"].ToString();
                foreach (var inNode in inDefaultNodes.Split(','))
                {
                    int id;
                    if (int.TryParse(inNode, out id))
                    {
                        methodInDefaultNodes[id] = method;
                    }
                }
            }
            //method id 要求自动增长，最大id为 methodInNodes 排序方法(ascending)的最后一个id
            int methodMaxId = methodInNodes.Count == 0 ? 1 : methodInNodes.Last().Key + 1;

            //加载MethodQdItem
            string qdTable = string.Format("RV_METHOD_QD_{0}", methodTable);
            // Child tables here are named after the instance table, for example
            // RV_METHOD_QD_RV_METHOD_INSTANCE_P.
            if (!_dbOperator.IsTableExist(qdTable))
            {
                FrameworkSetting.Logger.Warn(string.Format("数据库中不存在表{0}，可能该文件为老版本文件", qdTable));
                //返回 MethodItem 最大id
                return showId = Math.Max(showId, methodMaxId);
            }
            selMethod = string.Format("select * from {0}", qdTable);
            ds = _dbOperator.ExecuteDataSet(selMethod);
            if (ds.Tables.Count == 0)
            {
                //返回 MethodItem 最大id
                return showId = Math.Max(showId, methodMaxId);
            }
            Dictionary<int, MethodItemQd> qdItems = new Dictionary<int, MethodItemQd>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var qdItem = GetMethodItemQd(row, qdTable);
                // As in the define loader, each item Id must be a key in methodInNodes, and
                // IsInUse depends only on whether that id is a key in the default map.
                methodInNodes[qdItem.Id].AddMethodItem(qdItem);
                qdItem.IsInUse = methodInDefaultNodes.ContainsKey(qdItem.Id);
                qdItems[qdItem.Id] = qdItem;
            }

            //获取下一个表头
            showId = GetNextShowId<MethodInstance>(methodInNodes.Values, Math.Max(methodMaxId, showId));

            //加载MethodDeItem
            string deTable = string.Format("RV_METHOD_DE_{0}", methodTable);
            // After GetNextShowId above, early and normal returns both give methodMaxId, while
            // showId keeps the value written just before.
            if (!_dbOperator.IsTableExist(deTable))
            {
                FrameworkSetting.Logger.Warn(string.Format("数据库中不存在表{0}，可能该文件为老版本文件", deTable));
                //返回 MethodItem 最大id
                return methodMaxId;
            }
            selMethod = string.Format("select * from {0}", deTable);
            ds = _dbOperator.ExecuteDataSet(selMethod);
            if (ds.Tables.Count == 0)
            {
                //返回 MethodItem 最大id
                return methodMaxId;
            }

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var deItem = GetMethodItemDe(row, deTable);
                // DE items attach through their Id to an item already in qdItems, so DE rows
                // depend on the QD table loading first.
                qdItems[deItem.Id].DeItems.Add(deItem);
            }

            //加载MethodFeature
            string feaTable = string.Format("RV_METHOD_FEATURE_{0}", methodTable);
            if (!_dbOperator.IsTableExist(feaTable))
            {
                FrameworkSetting.Logger.Warn(string.Format("数据库中不存在表{0}，可能该文件为老版本文件", feaTable));
                //返回 MethodItem 最大id
                return methodMaxId;
            }
            selMethod = string.Format("select * from {0}", feaTable);
            ds = _dbOperator.ExecuteDataSet(selMethod);
            if (ds.Tables.Count == 0)
            {
                //返回 MethodItem 最大id
                return methodMaxId;
            }

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Features are linked through QDID, and the QD item with that Id must exist.
                var feature = GetMethodItemFeature(row);
                int qdItemId = Convert.ToInt32(row["QDID"]);
                qdItems[qdItemId].Features[feature.Id] = feature;
            }

            //返回 MethodItem 最大id
            return methodMaxId;

        }

        /// <summary>
        /// 读取 算量规则 
        /// </summary>
        /// <returns>下一个可用表头</returns>
        private int LoadMethodSwlQd()
        {
            //加载SwlMethod
            string methodTable = "RV_METHOD_SWL";
            // This loader has no model or project variant and does not touch showId. Every early
            // return gives 1, even when header rows with node ids have already been registered.
            if (!_dbOperator.IsTableExist(methodTable))
            {
                FrameworkSetting.Logger.Warn(string.Format("数据库中不存在表{0}，可能该文件为老版本文件", methodTable));
                //返回默认表头,1
                return 1;
            }
            string selMethod = string.Format("select * from {0}", methodTable);
            var ds = _dbOperator.ExecuteDataSet(selMethod);
            if (ds.Tables.Count == 0)
            {
                //返回默认表头,1
                return 1;
            }

            //加载SwlMethod
            SortedDictionary<int, MethodSwl> methodInNodes = new SortedDictionary<int, MethodSwl>();

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Every header field is read with Convert.ToString, so a null column value does
                // not throw here, unlike the GUID and ISAUTO reads in the other loaders.
                var method = new MethodSwl
                {
                    //ComponentName
                    ComponentName = Convert.ToString(row["COMPONENTNAME"]),
                    //Name
                    Name = Convert.ToString(row["PRODUCTNAME"]),
                    //Expression
                    Expression = Convert.ToString(row["EXPRESSION"]),
                    //PropExpression
                    PropExpression = Convert.ToString(row["PROPEXPRESSION"]),
                    //Conversions
                    Conversions = Convert.ToString(row["CONVERSIONS"]),
                    //GroupNumber
                    GroupNumber = Convert.ToString(row["GROUPNUMBER"])
                };
                // The method is registered through AddMethodSwlOnLoad before its node list is
                // parsed.
                _model.QdMethodManager.AddMethodSwlOnLoad(method);

                // Only DEFAULTINNODES is read here, and it alone decides which method owns each QD
                // item; there is no separate INNODES map, and no IsInUse flag is set below.
                string inNodes = row["DEFAULTINNODES"].ToString();
                foreach (var inNode in inNodes.Split(','))
                {
                    int id;
                    if (int.TryParse(inNode, out id))
                    {
                        methodInNodes[id] = method;
                    }
                }
            }

            //加载MethodQdItem
            string qdTable = string.Format("RV_METHOD_QD_{0}", methodTable);
            if (!_dbOperator.IsTableExist(qdTable))
            {
                FrameworkSetting.Logger.Warn(string.Format("数据库中不存在表{0}，可能该文件为老版本文件", qdTable));
                //返回 1
                return 1;
            }
            selMethod = string.Format("select * from {0}", qdTable);
            ds = _dbOperator.ExecuteDataSet(selMethod);
            if (ds.Tables.Count == 0)
            {
                //返回1
                return 1;
            }
            Dictionary<int, MethodItemQd> qdItems = new Dictionary<int, MethodItemQd>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var qdItem = GetMethodItemQd(row, qdTable);
                // An item Id that is missing from every DEFAULTINNODES list throws here, because
                // the lookup uses the indexer rather than TryGetValue.
                methodInNodes[qdItem.Id].AddMethodItem(qdItem);
                qdItems[qdItem.Id] = qdItem;
            }

            //加载MethodDeItem
            string deTable = string.Format("RV_METHOD_DE_{0}", methodTable);
            // DE rows attach to QD items by Id as in the other loaders; this loader reads no
            // feature table.
            if (!_dbOperator.IsTableExist(deTable))
            {
                FrameworkSetting.Logger.Warn(string.Format("数据库中不存在表{0}，可能该文件为老版本文件", deTable));
                //返回1
                return 1;
            }
            selMethod = string.Format("select * from {0}", deTable);
            ds = _dbOperator.ExecuteDataSet(selMethod);
            if (ds.Tables.Count == 0)
            {
                //返回1
                return 1;
            }

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var deItem = GetMethodItemDe(row, deTable);
                qdItems[deItem.Id].DeItems.Add(deItem);
            }
            // This returns one past the highest node id. With nodes 3 and 9 it
            // returns 10, and 1 when there are none. showId is not involved in this method.
            return methodInNodes.Count == 0 ? 1 : methodInNodes.Last().Key + 1;
        }

        /// <summary>
        /// 读取 算量规则 
        /// </summary>
        /// <param name="isModel">是否为Model</param>
        /// <param name="showId">表头</param>
        /// <returns>下一个可用表头</returns>
        private int LoadDefineMethodDe(bool isModel, ref int showId)
        {
            //加载Method
            string methodTable = string.Format("RV_METHOD_DEFINE_DE_{0}", (isModel ? "M" : "P"));
            // Loads DE-only definitions from RV_METHOD_DEFINE_DE_M or _P into DeMethodManager.
            // There is no QD level, so DE items attach directly to the methods.
            if (!_dbOperator.IsTableExist(methodTable))
            {
                FrameworkSetting.Logger.Warn(string.Format("数据库中不存在表{0}，可能该文件为老版本文件", methodTable));
                //返回默认表头, 可能为1
                return showId = Math.Max(showId, 1);
            }
            string selMethod = string.Format("select * from {0}", methodTable);
            var ds = _dbOperator.ExecuteDataSet(selMethod);
            if (ds.Tables.Count == 0)
            {
                //返回默认表头, 可能为1
                return showId = Math.Max(showId, 1);
            }

            //加载定额方法中各个方案的节点包含的构件
            SortedDictionary<int, MethodDefine> methodInNodes = new SortedDictionary<int, MethodDefine>();
            //加载定额方法分类中的默认构件
            SortedDictionary<int, MethodDefine> methodInDefaultNodes = new SortedDictionary<int, MethodDefine>();

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var method = new MethodDefine { DefineGuid = new Guid(row["GUID"].ToString()) };
                // DeMethodManager receives these headers, so QD and DE definitions are kept in
                // separate managers even though both use MethodDefine.
                _model.DeMethodManager.AddMethodDefine(method, isModel);

                string inNodes = row["INNODES"].ToString();
                foreach (var inNode in inNodes.Split(','))
                {
                    int id;
                    if (int.TryParse(inNode, out id))
                    {
                        methodInNodes[id] = method;
                    }
                }

                string inDefaultNodes = row["DEFAULTINNODES"].ToString();
                foreach (var inNode in inDefaultNodes.Split(','))
                {
                    int id;
                    if (int.TryParse(inNode, out id))
                    {
                        methodInDefaultNodes[id] = method;
                    }
                }
            }
            //method Id 要求自动增长，最大id为 methodInNodes 排序方法(ascending)的最后一个id
            int methodMaxId = methodInNodes.Count == 0 ? 1 : methodInNodes.Last().Key + 1;

            //加载MethodDeItem
            string deTable = string.Format("RV_METHOD_DE_{0}", methodTable);
            // The child table is RV_METHOD_DE_RV_METHOD_DEFINE_DE_M or _P. Its early returns raise
            // showId to methodMaxId, which is one past the largest INNODES id, or 1 when there are
            // none.
            if (!_dbOperator.IsTableExist(deTable))
            {
                FrameworkSetting.Logger.Warn(string.Format("数据库中不存在表{0}，可能该文件为老版本文件", deTable));
                //返回 MethodItem 最大id
                return showId = Math.Max(showId, methodMaxId);
            }
            selMethod = string.Format("select * from {0}", deTable);
            ds = _dbOperator.ExecuteDataSet(selMethod);
            if (ds.Tables.Count == 0)
            {
                //返回 MethodItem 最大id
                return showId = Math.Max(showId, methodMaxId);
            }

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var deItem = GetMethodItemDe(row, deTable);
                // AddMethodItem receives DE items here, and each DE Id must be listed in some
                // header row's INNODES, or the indexer throws.
                methodInNodes[deItem.Id].AddMethodItem(deItem);
                // IsInUse follows the same rule as for QD items: the id appears in any header
                // row's DEFAULTINNODES list.
                deItem.IsInUse = methodInDefaultNodes.ContainsKey(deItem.Id);
            }

            //获取下一个表头
            showId = GetNextShowId<MethodDefine>(methodInNodes.Values, Math.Max(methodMaxId, showId));

            //返回 MethodItem 最大id
            return methodMaxId;
        }
    }
}
