/*
 * Previews and applies qd methods for one ModelInstance in two modes. The "same type" mode uses
 * the instance's own stored checked preview entries, and the "all type" mode uses
 * DbUtil.GetAllSxwsMethodInfos. Each mode needs its Load call first; otherwise its field stays
 * null and Procedure does nothing. Both the view call and the confirm call run Procedure, so
 * viewing already writes to storage; confirming also binds export data to the instance. Procedure
 * saves the entries whose output names start with "qdgcl" and deletes stored previews missing from
 * the new list. It sets QdgclGd to 0 when no qdgcl entry remains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers
{
    /// <summary>
    /// Keeps per-mode method lists as state between the Load, view and Confirm calls for one
    /// instance.
    /// </summary>
    public class QdInstanceMethodPreviewer : IMethodPreviewer
    {
        /// <summary>
        /// 万能装配引擎管理器
        /// </summary>
        private IRevitModelManager _revitModelManager;
        /// <summary>
        /// 同层同类构件实例相同的方法管理数据
        /// </summary>
        private List<MethodDataBase> _sameTypeMethodDatas;
        /// <summary>
        /// 全部数据都相同的方法管理数据
        /// </summary>
        private List<MethodDataBase> _allTypeMethodDatas;
        /// <summary>
        /// 实例对象
        /// </summary>
        private ModelInstance _modelInstance;

        /// <summary>
        /// 万能装配引擎管理器
        /// </summary>
        public IRevitModelManager RevitModelManager
        {
            get
            {
                return _revitModelManager;
            }
        }

        /// <summary>
        /// 当前执行方法的管理器
        /// </summary>
        public IMethodManager CurrentMethodManager
        {
            get
            {
                return QdInstanceMethodFactory.Instance;
            }
        }

        /// <summary>
        /// 加载同层同类构件实例相同的方法
        /// </summary>
        public void LoadSameTypeMethodDatas()
        {
            var methodDatas = CurrentMethodManager.LoadMethodDatas(_modelInstance);
            if (methodDatas != null)
            {
                // RemoveAll changes the list the manager returned. After it, only
                // MethodDataQdPreview entries are kept, unwrapped to their inner data. Example:
                // [checked preview, unchecked preview, checked plain] gives one inner entry.
                methodDatas.RemoveAll(data => data.IsNotGx());
                _sameTypeMethodDatas = methodDatas.OfType<MethodDataQdPreview>().Select(gy => gy.MethodDataBase).ToList();
            }
            else
            {
                // methodDatas is null on this branch, so the field becomes null and later
                // Procedure calls skip all work.
                _sameTypeMethodDatas = methodDatas;
            }
        }

        /// <summary>
        /// 加载同层同类构件实例相同的方法
        /// </summary>
        public List<MethodDataBase> LoadSameTypeMethodViewDatas()
        {
            // Procedure saves before returning, so opening this view persists the same-type
            // methods.
            return SetViewMethodDatas(_sameTypeMethodDatas);
        }

        /// <summary>
        /// 同层同类构件实例相同确认事件
        /// </summary>
        public void ConfirmSameTypeMode()
        {
            /* 保存当前应用的方法 */
            Procedure(_sameTypeMethodDatas);
            /* 匹配当前构件 */
            TaskListHandler.BindExportDateToInstances(_modelInstance);
        }

        /// <summary>
        /// 加载全部数据都相同的方法
        /// </summary>
        public void LoadAllMethodDatas()
        {
            // Every entry is cast directly to MethodDataQdPreview, so any other type throws
            // InvalidCastException. Unlike the same-type load, nothing is filtered by Gx.
            _allTypeMethodDatas = DbUtil.GetAllSxwsMethodInfos(_modelInstance).Select(m => (MethodDataBase)((MethodDataQdPreview)m).MethodDataBase).ToList();
        }

        /// <summary>
        /// 加载全部数据都相同的方法
        /// </summary>
        public List<MethodDataBase> LoadAllMethodViewDatas()
        {
            return SetViewMethodDatas(_allTypeMethodDatas);
        }

        /// <summary>
        /// 全部数据都相同的确认事件
        /// </summary>
        public void ConfirmAllTypeMode()
        {
            /* 保存当前应用的方法 */
            Procedure(_allTypeMethodDatas);
            /* 匹配当前构件 */
            TaskListHandler.BindExportDateToInstances(_modelInstance);
        }

        /// <summary>
        /// 设置页面预算信息
        /// </summary>
        /// <param name="methodDatas">方法集合</param>
        private List<MethodDataBase> SetViewMethodDatas(List<MethodDataBase> methodDatas)
        {
            /* 计算工程量
             * 更新工程量视图
             * 计算定额参数
             * 更新参数视图 */
            Procedure(methodDatas);
            // Returns the same list object it was given, null included.
            return methodDatas;
        }

        /// <summary>
        /// 计算汇总工程量和计算参数
        /// </summary>
        /// <param name="methodDatas">方法集合</param>
        private void Procedure(List<MethodDataBase> methodDatas)
        {
            /* 保存当前应用清单的方法 */
            if (methodDatas != null)
            {
                // Becomes true only when some entry's output name starts with "qdgcl"; it decides
                // the QdgclGd reset below.
                bool hasQdgcl = false;
                methodDatas.ForEach(data =>
                                        {
                                            // Only "qdgcl"-prefixed entries are saved here. The
                                            // others are not saved, but their names still keep
                                            // matching stored previews from being deleted.
                                            if (data.GetOutputMethodName().StartsWith("qdgcl"))
                                            {
                                                hasQdgcl = true;
                                                if (data is MethodDataQdPreview)
                                                {
                                                    // Preview wrappers are unwrapped so the factory
                                                    // always stores the inner MethodDataBase.
                                                    QdInstanceMethodFactory.Instance.SaveMethodInstance(_modelInstance, ((MethodDataQdPreview)data).MethodDataBase);
                                                }
                                                else
                                                {
                                                    QdInstanceMethodFactory.Instance.SaveMethodInstance(_modelInstance, data);
                                                }
                                            }
                                        });
                // Reloaded after the saves above, keeping stored preview entries only.
                var remove = CurrentMethodManager.LoadMethodDatas(_modelInstance).Where(data => data is MethodDataQdPreview).ToList();
                    // Keeps stored previews whose output name matches no entry in the new list.
                    // Example: stored qdgclA and qdgclB with new list [qdgclA] gives remove =
                    // [qdgclB].
                    remove = remove.Where(data => methodDatas.All(d => data.GetOutputMethodName() != d.GetOutputMethodName())).ToList();
                // If any removed method was a "qdgcl" output, the marker is reset only when the
                // new list saves none.
                if (remove.Any(d => d.GetOutputMethodName().StartsWith("qdgcl")) && !methodDatas.Any(d => d.GetOutputMethodName().StartsWith("qdgcl")))
                {
                    hasQdgcl = false;
                }
                // The cast cannot fail because of the filter above. Each association is cancelled
                // on the inner data before its stored entry is deleted by output name.
                remove.ForEach(data => { MethodDataUtil.CancelAssociation(((MethodDataQdPreview)data).MethodDataBase, null, _modelInstance); CurrentMethodManager.DeleteMethodData(_modelInstance, data.GetOutputMethodName()); });
                if (!hasQdgcl)
                {
                    // With an empty list nothing is saved, every stored preview is removed, and
                    // QdgclGd is set to 0.
                    DbUtil.UpdateComponentInstanceQdgclGd(_modelInstance, 0);
                }
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="modelInstance">模型实例</param>
        public QdInstanceMethodPreviewer(ModelInstance modelInstance)
        {
            // Only the instance is set; both method lists stay null until their Load methods run.
            _modelInstance = modelInstance;
        }
    }
}
