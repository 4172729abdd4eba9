/*
 * Keeps the method definitions and method instances of one project in two parallel sets of
 * dictionaries, an "auto" set and a "custom" set, chosen by the isAuto flag that nearly every
 * public member takes. Instances and defines are stored and looked up by guid, and the cleanup
 * members compare those guids against the Revit model to drop entries whose model element or
 * component is gone. When an invalid define is removed, the MethodItemId of each model instance it
 * used is reset to 0. Three counters hand out sequential ids for method items, displayed items and
 * SWL entries. A separate list holds the SWL method objects, each stamped with a counter id as it
 * is added.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs;
using MethodItem = BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem.MethodItemBase;

namespace BriraLin.RAC.Impl.DataManager.MethodOfWorkManager
{
    /// <summary>
    /// A member given isAuto true works only on the auto dictionaries, and false only on the custom
    /// ones. The two sides share nothing except the model reference, the id counters and the SWL
    /// list.
    /// </summary>
    public class MethodManager : IMethodManager
    {
        /// <summary>
        /// Source for every define, component and component-manager lookup in the cleanup and table
        /// members; the constructor rejects null, so it is set for the manager's whole lifetime.
        /// </summary>
        private readonly IRevitModel revitModel;
        /// <summary>
        /// Id counters used with post-increment; they start at 0 and the Set methods can only lower
        /// them.
        /// </summary>
        private int nextNumId;
        private int nextShowId;
        private int nextSwlId;
        /// <summary>
        /// Keyed by each instance's InstanceGuid; the cleanup code expects an instance to use the
        /// same key as its define's DefineGuid.
        /// </summary>
        private readonly IDictionary<Guid, MethodInstance> autoMethodInstanceDic;
        private readonly IDictionary<Guid, MethodInstance> customMethodInstanceDic;
        private readonly IDictionary<Guid, MethodDefine> autoMethodDefineDic;
        private readonly IDictionary<Guid, MethodDefine> customMethodDefineDic;
        /// <summary>
        /// Holds SWL entries in insertion order; ids on these entries come from nextSwlId, not from
        /// their own data.
        /// </summary>
        private readonly IList<MethodSwl> MethodSwlList;
        /// <summary>
        /// The getter exposes the list itself, so callers can append to it;
        /// GetAllInstancesWithoutMethod returns its contents and then empties it.
        /// </summary>
        public IList<ComponentInstance> FailedInstances { get; private set; }

        /// <summary>
        /// The field is assigned before the null check, but the exception leaves no usable object,
        /// so the dictionaries are only built for a valid model.
        /// </summary>
        public MethodManager(IRevitModel revitModel)
        {
            this.revitModel = revitModel;
            if (this.revitModel == null)
            {
                // Thrown before any collection is created or any event is subscribed.
                throw new Exception("无法创建方法遍历器，revitModel为空引用.");
            }
            // Each manager (the bill's and the quota's) keeps its own methods; the counters start at
            // 0 and the project data service sets them when a project opens.
            this.autoMethodInstanceDic = new Dictionary<Guid, MethodInstance>();
            this.customMethodInstanceDic = new Dictionary<Guid, MethodInstance>();
            this.autoMethodDefineDic = new Dictionary<Guid, MethodDefine>();
            this.customMethodDefineDic = new Dictionary<Guid, MethodDefine>();
            this.MethodSwlList = new List<MethodSwl>();
            FailedInstances = new List<ComponentInstance>();

            //事件赋值
            this.revitModel.ModelComponentManager.ComponentDefineAdded += new EventHandler<ComponentDefineEventArgs<ModelDefine>>(ElementAdded);
            this.revitModel.ModelComponentManager.ComponentInstanceAdded += new EventHandler<ComponentInstanceEventArgs<ModelInstance>>(ElementAdded);
            this.revitModel.TableComponentManager.ComponentDefineAdded += new EventHandler<ComponentDefineEventArgs<TableDefine>>(TableAdded);
            this.revitModel.TableComponentManager.ComponentInstanceAdded += new EventHandler<ComponentInstanceEventArgs<TableInstance>>(TableAdded);
        }

        private void ElementAdded(object sender, ComponentDefineEventArgs<ModelDefine> e)
        {
        }

        private void ElementAdded(object sender, ComponentInstanceEventArgs<ModelInstance> e)
        {
        }

        private void TableAdded(object sender, ComponentDefineEventArgs<TableDefine> e)
        {
        }

        private void TableAdded(object sender, ComponentInstanceEventArgs<TableInstance> e)
        {
        }

        #region 添加、检索和删除MethodInstance的相关功能
        //添加一个methodInstance
        public void AddMethodInstance(MethodInstance methodInstance, bool isAuto)
        {
            // Duplicates are rejected per dictionary only, so the same InstanceGuid can exist once
            // among auto instances and once among custom instances.
            if (isAuto == false)
            {
                // A duplicate key throws instead of replacing the stored instance, so an existing
                // entry can only be replaced by removing it first.
                if (this.customMethodInstanceDic.ContainsKey(methodInstance.InstanceGuid))
                {
                    throw new Exception("添加工作集方法实例失败,重复添加！");
                }
                this.customMethodInstanceDic.Add(methodInstance.InstanceGuid, methodInstance);
            }
            else
            {
                if (this.autoMethodInstanceDic.ContainsKey(methodInstance.InstanceGuid))
                {
                    throw new Exception("添加工作集方法实例失败,重复添加！");
                }
                this.autoMethodInstanceDic.Add(methodInstance.InstanceGuid, methodInstance);
            }
        }

        //通过key值移除一个methodInstance
        public void RemoveMethodInstance(Guid key, bool isAuto)
        {
            // Unlike GetMethodInstance, removing an unknown key throws rather than being ignored.
            if (isAuto == false)
            {
                if (this.customMethodInstanceDic.ContainsKey(key) == false)
                {
                    // The message carries the guid that was not found, which tells which side
                    // (auto or custom) the caller asked for only through the isAuto argument.
                    throw new Exception("移除工作集方法实例失败,识别的可移除键: " + key + ".");
                }
                this.customMethodInstanceDic.Remove(key);
            }
            else
            {
                if (this.autoMethodInstanceDic.ContainsKey(key) == false)
                {
                    throw new Exception("移除工作集方法实例失败,识别的可移除键: " + key + ".");
                }
                this.autoMethodInstanceDic.Remove(key);
            }
        }

        //通过id查找一个methodInstance
        public MethodInstance GetMethodInstance(Guid methodId, bool IsAuto)
        {
            // Returns null for an unknown id instead of throwing, so callers must test the result.
            if (IsAuto == false)
            {
                return this.customMethodInstanceDic.ContainsKey(methodId) == false
                ? null
                : this.customMethodInstanceDic[methodId];
            }
            else
            {
                return this.autoMethodInstanceDic.ContainsKey(methodId) == false
                ? null
                : this.autoMethodInstanceDic[methodId];
            }
        }

        //判断一个构件是否含有methodInstance
        public bool CheckMethodOfInstanceIsEmpty(Guid instanceElementId, bool isAuto)
        {
            // Returns true when no entry exists under the id and false when one does; for example,
            // a guid never added returns true.
            if (isAuto == false)
            {
                // The lookup uses the given id as a key of the instance dictionary, which is keyed
                // by InstanceGuid.
                return this.customMethodInstanceDic.ContainsKey(instanceElementId) == false ? true : false;

            }
            else
            {
                return this.autoMethodInstanceDic.ContainsKey(instanceElementId) == false ? true : false;
            }
        }

        //获取所有methodInstance
        public IList<MethodInstance> GetAllMethodInstance(bool isAuto)
        {
            // A new list is built on each call, so adding to or removing from it does not change
            // the dictionary; the instances in it are the same objects the manager stores.
            List<MethodInstance> methodInstanceList = new List<MethodInstance>();
            if (isAuto == false)
            {
                foreach (KeyValuePair<Guid, MethodInstance> keyValue in this.customMethodInstanceDic)
                {
                    methodInstanceList.Add(keyValue.Value);
                }
                return methodInstanceList;
            }
            else
            {
                foreach (KeyValuePair<Guid, MethodInstance> keyValue in this.autoMethodInstanceDic)
                {
                    methodInstanceList.Add(keyValue.Value);
                }
                return methodInstanceList;
            }
        }

        #endregion


        #region 添加、检索和删除MethodDefine的相关功能
        //添加一个MethodDefine
        public void AddMethodDefine(MethodDefine methodDefine, bool isAuto)
        {
            // The parameter has no null check; a null methodDefine fails when its DefineGuid is
            // read.
            if (isAuto == false)
            {
                // Duplicate DefineGuids throw. The auto and custom define dictionaries are checked
                // separately.
                if (this.customMethodDefineDic.ContainsKey(methodDefine.DefineGuid))
                {
                    throw new Exception("添加工作集方法定义失败,重复添加！.");
                }
                this.customMethodDefineDic.Add(methodDefine.DefineGuid, methodDefine);
            }
            else
            {
                if (this.autoMethodDefineDic.ContainsKey(methodDefine.DefineGuid))
                {
                    throw new Exception("添加工作集方法定义失败,重复添加！.");
                }
                this.autoMethodDefineDic.Add(methodDefine.DefineGuid, methodDefine);
            }
        }

        //通过key值移除一个methodDefine
        public void RemoveMethodDefine(Guid key, bool isAuto)
        {
            if (isAuto == false)
            {
                // Same rule as for instances: an unknown key throws, and the matching instance
                // dictionary is left unchanged.
                if (this.customMethodDefineDic.ContainsKey(key) == false)
                {
                    throw new Exception("移除工作集方法定义失败,识别的可移除键: " + key + ".");
                }
                this.customMethodDefineDic.Remove(key);
            }
            else
            {
                if (this.autoMethodDefineDic.ContainsKey(key) == false)
                {
                    throw new Exception("移除工作集方法定义失败,识别的可移除键: " + key + ".");
                }
                this.autoMethodDefineDic.Remove(key);
            }
        }

        //获得构件的方法定义
        public MethodDefine GetMethodDefine(Guid methodId, bool isAuto)
        {
            // Null means no define under that guid on the chosen side.
            if (isAuto == false)
            {
                return this.customMethodDefineDic.ContainsKey(methodId) == false
                ? null
                : this.customMethodDefineDic[methodId];
            }
            else
            {
                return this.autoMethodDefineDic.ContainsKey(methodId) == false
                ? null
                : this.autoMethodDefineDic[methodId];
            }
        }

        //获取所有MethodDefine
        public IList<MethodDefine> GetAllMethodDefine(bool isAuto)
        {
            // Like GetAllMethodInstance, this returns a fresh list in the dictionary's enumeration
            // order.
            List<MethodDefine> methodDefineList = new List<MethodDefine>();
            if (isAuto == false)
            {
                foreach (KeyValuePair<Guid, MethodDefine> keyValue in this.customMethodDefineDic)
                {
                    methodDefineList.Add(keyValue.Value);
                }
                return methodDefineList;
            }
            else
            {
                foreach (KeyValuePair<Guid, MethodDefine> keyValue in this.autoMethodDefineDic)
                {
                    methodDefineList.Add(keyValue.Value);
                }
                return methodDefineList;
            }
        }

        #endregion


        #region 计算工程量前通过模型和表格的UniqueId获得ElementId
        /// <summary>
        /// Builds the list from two sources: the pending FailedInstances, then one entry per
        /// non-null parameter row of each table that belongs to a method instance on the chosen
        /// side.
        /// </summary>
        public IList<ComponentInstance> GetAllInstancesWithoutMethod(bool isAuto)
        {
            // Fetched once per call and used to resolve each method instance's InstanceGuid to a
            // table instance.
            var tableComponentManager = this.revitModel.GetComponentManager<ITableComponentManager>();
            // The copy must be taken before Clear, otherwise the failed instances would be lost;
            // after this call a second call returns none of them again.
            IList<ComponentInstance> elementList = new List<ComponentInstance>(this.FailedInstances);
            this.FailedInstances.Clear();

            IList<TableInstance> tableList = new List<TableInstance>();
            if (isAuto == false)
            {
                foreach (var table in this.customMethodInstanceDic)
                {
                    // A guid with no table instance adds null here; those entries are skipped in
                    // the loop below, not removed.
                    tableList.Add(tableComponentManager.GetComponentInstance(table.Value.InstanceGuid));
                }
            }
            else
            {
                foreach (var table in this.autoMethodInstanceDic)
                {
                    tableList.Add(tableComponentManager.GetComponentInstance(table.Value.InstanceGuid));
                }
            }

            foreach (var table in tableList)
            {
                if (table == null)
                {
                    continue;
                }
                // A table with no parameter rows adds nothing.
                if (table.Parameters.Count == 0)
                {
                    continue;
                }

                IList<string[]> param = table.Parameters;

                // Rows are read in order; each non-null row adds one entry, so a table with three
                // rows, one of them null, adds two.
                for (int i = 0; i < param.Count; i++)
                {
                    if (param[i] == null)
                    {
                        continue;
                    }
                    // Only the first element of a row is used, so each non-null row must have at
                    // least one element.
                    elementList.Add(new ModelDefineParm(param[i][0]));
                }
            }
            return elementList;
        }

        //得到下一个id，自增文件MethodManager.cs里的NextNumId的值
        public int GetNextMethodItemId()
        {
            // Returns the current value, then advances; with the counter at 0 the first call
            // returns 0 and the next returns 1.
            return this.nextNumId++;
        }

        //得到下一个显示的id，自增文件MethodManager.cs里的NextShowId的值
        public int GetNextMethodItemShowId()
        {
            // Runs separately from the item-id counter, so the displayed ids and the internal ids
            // can drift apart.
            return this.nextShowId++;
        }

        //设置下一个id的值，若小于MethodManager.cs里的NextNumId，则重置
        public void SetNextMethodItemId(int id)
        {
            // Assigns only when the new value is lower. With the counter at 5, Set(3) makes the
            // next id 3, while Set(7) leaves it at 5.
            if (id < this.nextNumId)
            {
                this.nextNumId = id;
            }
        }

        //设置下一个显示id的值，若小于MethodManager.cs里的NextShowId，则重置
        public void SetNextMethodItemShowId(int id)
        {
            // Same rule as SetNextMethodItemId: a value equal to or above the current counter has
            // no effect.
            if (id < this.nextShowId)
            {
                this.nextShowId = id;
            }
        }

        //获得下一个钢筋加法器id
        public int GetNextSwlMethodItemId()
        {
            // Also used by both AddMethodSwl paths, so every SWL entry in the list takes an id
            // from this one sequence.
            return this.nextSwlId++;
        }

        //设置下一个钢筋加法器id
        public void SetNextSwlMethodItemId(int id)
        {
            // Only lowers nextSwlId; a larger value is ignored.
            if (id < this.nextSwlId)
            {
                this.nextSwlId = id;
            }
        }

        #endregion


        #region 清空Method功能
        //RemoveInvalidMethodDefine
        public void ClearInvalidMethodDefine(bool isAuto)
        {
            // A define counts as invalid only if it is not table-typed and the model no longer has
            // a ModelDefine for its DefineGuid; table-typed defines are never removed here.
            if (isAuto == false)
            {
                // The keys are copied into a list before the dictionaries change, because removing
                // from a Dictionary while enumerating it throws.
                var invalidDefineList = new List<Guid>(
                   from keyValuePair in this.customMethodDefineDic
                   where
                        keyValuePair.Value.TableType == false
                        && (this.revitModel.GetDefine<ModelDefine>(keyValuePair.Value.DefineGuid) == null)
                   select keyValuePair.Key);

                // Instances share their key with their define (InstanceGuid), so this picks the
                // instances belonging to the invalid defines. Their model items' MethodItemId is
                // reset to 0 before the instance is removed, while the items can still be reached.
                foreach (MethodInstance definevalue in this.customMethodInstanceDic.Values.Where(definevalue => invalidDefineList.Contains(definevalue.InstanceGuid)))
                {
                    // Each used item is read by index; only model items are reset, and items whose
                    // model element cannot be found are skipped.
                    for (var i = 0; i < definevalue.GetAllUsedMethodItems().Count; i++)
                    {
                        MethodItem methodItem = definevalue.GetAllUsedMethodItems()[i];
                        if (methodItem.IsModelItem)
                        {
                            ModelInstance modelInstance =
                                this.revitModel.GetComponent<ModelInstance>(methodItem.ModelElementUniqueId);
                            if (modelInstance != null)
                            {
                                modelInstance.MethodItemId = 0;
                            }
                        }

                    }
                }

                // Dictionary.Remove returns false for a missing key rather than throwing, so a
                // define with no matching instance is still removed cleanly.
                foreach (Guid defineKey in invalidDefineList)
                {
                    this.customMethodInstanceDic.Remove(defineKey);
                    this.customMethodDefineDic.Remove(defineKey);
                }

            }
            else
            {
                // The auto side uses the same rule and order of steps: collect the keys, reset the
                // MethodItemId values, then remove.
                var invalidDefineList = new List<Guid>(
                   from keyValuePair in this.autoMethodDefineDic
                   where
                        keyValuePair.Value.TableType == false
                        && (this.revitModel.GetDefine<ModelDefine>(keyValuePair.Value.DefineGuid) == null)
                   select keyValuePair.Key);

                foreach (MethodInstance definevalue in this.autoMethodInstanceDic.Values.Where(definevalue => invalidDefineList.Contains(definevalue.InstanceGuid)))
                {
                    for (var i = 0; i < definevalue.GetAllUsedMethodItems().Count; i++)
                    {
                        MethodItem methodItem = definevalue.GetAllUsedMethodItems()[i];
                        if (methodItem.IsModelItem)
                        {
                            ModelInstance modelInstance =
                                this.revitModel.GetComponent<ModelInstance>(methodItem.ModelElementUniqueId);
                            if (modelInstance != null)
                            {
                                modelInstance.MethodItemId = 0;
                            }
                        }

                    }
                }

                // Both dictionaries are pruned with the same key, keeping define and instance on
                // the auto side in step.
                foreach (Guid defineKey in invalidDefineList)
                {
                    this.autoMethodInstanceDic.Remove(defineKey);
                    this.autoMethodDefineDic.Remove(defineKey);
                }
            }
        }

        //RemoveInvalidMethodInstance
        public void ClearInvalidMethodInstance(bool isAuto)
        {
            // Drops instances whose InstanceGuid no longer resolves to any model component. Their
            // defines stay, and no MethodItemId is reset, unlike in ClearInvalidMethodDefine.
            if (isAuto == false)
            {
                // The keys are collected first so that the removal loop does not change the
                // dictionary while it is being enumerated.
                var invalidInstanceList = new List<Guid>(
                  from keyValuePair in this.customMethodInstanceDic
                  where this.revitModel.GetComponent(keyValuePair.Value.InstanceGuid) == null
                  select keyValuePair.Key);

                foreach (var invaildvalue in invalidInstanceList)
                {
                    this.customMethodInstanceDic.Remove(invaildvalue);
                }
            }
            else
            {
                var invalidInstanceList = new List<Guid>(
                 from keyValuePair in this.autoMethodInstanceDic
                 where this.revitModel.GetComponent(keyValuePair.Value.InstanceGuid) == null
                 select keyValuePair.Key);

                foreach (var invaildvalue in invalidInstanceList)
                {
                    this.autoMethodInstanceDic.Remove(invaildvalue);
                }
            }
        }

        //clear all methodInstance、methodDefine and ModelInstance.MethodItemId
        public void ClearAllMethodDefine()
        {
            // Empties both sides of instances and defines. The SWL list and the id counters are
            // left as they are.
            this.autoMethodInstanceDic.Clear();
            this.customMethodInstanceDic.Clear();
            this.autoMethodDefineDic.Clear();
            this.customMethodDefineDic.Clear();
            var modelComponentManager = this.revitModel.GetComponentManager<IModelComponentManager>();
            // Every model component instance gets MethodItemId 0, whether or not a method used it.
            modelComponentManager.GetAllComponentInstances().ToList().ForEach(count => count.MethodItemId = 0);
        }

        //删除所有方法实例
        public void ClearAllMethodInstance()
        {
            // The define dictionaries keep their entries, and no MethodItemId is reset.
            this.autoMethodInstanceDic.Clear();
            this.customMethodInstanceDic.Clear();
        }

        //删除所有自动建模
        public void ClearAutoMethod()
        {
            // Only the auto side is emptied; custom defines and instances remain.
            this.autoMethodInstanceDic.Clear();
            this.autoMethodDefineDic.Clear();
        }
        #endregion


        #region methodSwl功能
        public void AddMethodSwl(MethodSwl methodSwl)
        {
            // Any Id already on the object is overwritten. With nextSwlId at 3 the entry gets 3
            // and the counter becomes 4.
            methodSwl.Id = GetNextSwlMethodItemId();
            this.MethodSwlList.Add(methodSwl);
        }

        //服务器读取接口(外部所添加的SWL方法器都是碎筋方法器)
        public void AddMethodSwlOnLoad(MethodSwl methodSwl)
        {
            // Used to turn a matching method instance's InstanceGuid into the table's Id.
            var tableComponentManager = this.revitModel.GetComponentManager<ITableComponentManager>();

            // The method instance is looked up in the dictionary that matches the object's IsAuto
            // flag, by comparing SettingID with InstanceGuid. If several entries match, the last one
            // enumerated sets TableId. If none matches, or the matching instance's table is no
            // longer in the model, TableId keeps its incoming value.
            foreach (var table in customMethodInstanceDic)
            {
                // Only custom instances can match a non-auto entry; the test on IsAuto stops an
                // auto entry from taking a TableId from the custom side.
                if (methodSwl.SettingID == table.Value.InstanceGuid && !methodSwl.IsAuto)
                {
                    var tableInstance = tableComponentManager.GetComponentInstance(table.Value.InstanceGuid);
                    if (tableInstance == null)
                    {
                        // A match whose table is missing does not stop the search; a later match
                        // with a table can still set TableId.
                        continue;
                    }
                    methodSwl.TableId = tableInstance.Id;
                }
            }
            foreach (var table in autoMethodInstanceDic)
            {
                // Mirror of the custom loop for entries flagged IsAuto.
                if (methodSwl.SettingID == table.Value.InstanceGuid && methodSwl.IsAuto)
                {
                    var tableInstance = tableComponentManager.GetComponentInstance(table.Value.InstanceGuid);
                    if (tableInstance == null)
                    {
                        continue;
                    }
                    methodSwl.TableId = tableInstance.Id;
                }
            }

            // Loaded entries always get a new id from this manager.
            methodSwl.Id = GetNextSwlMethodItemId();
            this.MethodSwlList.Add(methodSwl);
        }

        public IList<MethodSwl> GetAllMethodSwl()
        {
            // Returns the stored list itself, so changes made by the caller change the manager's
            // SWL list.
            return this.MethodSwlList;
        }

        public void ClearMethodSwl()
        {
            // nextSwlId is not reset, so entries added after a clear keep counting from where the
            // sequence stopped.
            this.MethodSwlList.Clear();
        }
        #endregion
    }
}
