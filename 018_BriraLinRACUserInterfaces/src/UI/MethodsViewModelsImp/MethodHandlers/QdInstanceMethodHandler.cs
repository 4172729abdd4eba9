/*
 * Manages method data for one ModelInstance. All loading and saving goes through
 * QdInstanceMethodFactory.Instance, and qd and de output lists are cached per the fixed sxlx
 * string. LoadMethodDatas returns the stored list. When nothing stored is current, it also adds a
 * default method built from the first cached qd output. SaveMethodDatas(list) stores the whole
 * list and sets the instance's QdgclGd value to 0 when no entry is visible. The template overload
 * saves only checked (Gx) entries and then removes unchecked ones from the template's own list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers
{
    /// <summary>
    /// Supplies MethodHandlerBase with the instance's type, sxlx and manager, and gives no
    /// ComponentDefine.
    /// </summary>
    public class QdInstanceMethodHandler : MethodHandlerBase, IMethodHandler
    {
        /// <summary>
        /// 模型实例合同段
        /// </summary>
        private readonly string _sxlx;
        /// <summary>
        /// 清单工程量
        /// </summary>
        private List<MethodData.OutputInfo> _qdgclMethodDatas;
        /// <summary>
        /// 清单辅助工程量
        /// </summary>
        private List<MethodData.OutputInfo> _qdfzgclMethodDatas;
        /// <summary>
        /// 单价工程量
        /// </summary>
        private List<MethodData.OutputInfo> _djgclMethodDatas;
        /// <summary>
        /// 单价辅助工程量
        /// </summary>
        private List<MethodData.OutputInfo> _djfzgclMethodDatas;
        /// <summary>
        /// 模型实例
        /// </summary>
        private readonly ModelInstance _modelInstance;
        /// <summary>
        /// 获取构件类型
        /// </summary>
        public override ComponentType ComponentType
        {
            get
            {
                // Read from the wrapped instance on every call, so a handler built with a null
                // instance throws here.
                return _modelInstance.Type;
            }
        }
        /// <summary>
        /// 模型实例类型
        /// </summary>
        public override string Sxlx
        {
            get
            {
                return _sxlx;
            }
        }
        /// <summary>
        /// 构件的定义
        /// </summary>
        public override ComponentDefine ComponentDefine
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// 当前方法管理器 用于执行当前的方法
        /// </summary>
        public override IMethodManager CurrentMethodManager
        {
            get
            {
                // This is the same shared manager that LoadMethodDatas and SaveMethodDatas call
                // directly, so both paths act on one store.
                return QdInstanceMethodFactory.Instance;
            }
        }
        /// <summary>
        /// 获取清单工程量输出信息
        /// </summary>
        public List<MethodData.OutputInfo> LoadQdOutputInfos()
        {
            // Lazy cache keyed only by the readonly _sxlx, so one load serves the handler's whole
            // lifetime; a null result is reloaded on each call.
            if (_qdgclMethodDatas == null)
            {
                _qdgclMethodDatas = QdOutputInfo.LoadQdgclOutputInfos(_sxlx);
            }
            return _qdgclMethodDatas;
        }
        /// <summary>
        /// 获取清单工程量输出信息
        /// </summary>
        public List<MethodData.OutputInfo> LoadAllQdOutputInfos()
        {
            // Not cached: every call loads the outputs of all sxlx values again.
            return QdOutputInfo.LoadAllQdgclOutputInfos();
        }
        /// <summary>
        /// 获取单价工程量输出信息
        /// </summary>
        public List<MethodData.OutputInfo> LoadDeOutputInfos()
        {
            // Same lazy caching as LoadQdOutputInfos, but for de outputs of _sxlx.
            if (_djgclMethodDatas == null)
            {
                _djgclMethodDatas = DeOutputInfo.LoadDeOutputInfos(_sxlx);
            }
            return _djgclMethodDatas;
        }
        /// <summary>
        /// 获取单价工程量输出信息
        /// </summary>
        public List<MethodData.OutputInfo> LoadAllDeOutputInfos()
        {
            return DeOutputInfo.LoadAllDeOutputInfos();
        }

        /// <summary>
        /// 加载当前方法列表
        /// </summary>
        public List<MethodDataBase> LoadMethodDatas()
        {
            var methodDatas = QdInstanceMethodFactory.Instance.LoadMethodDatas(_modelInstance);
            // Seeding runs when the factory has no list or every stored entry is not current.
            // Entries that are not current are kept, and the default is appended after them.
            // Example: two stored entries, both not current, give a result of three entries.
            if (methodDatas == null || methodDatas.All(data => data.IsNotCurrent()))
            {
                var output = LoadQdOutputInfos().FirstOrDefault();
                // With no qd output for this sxlx, nothing is seeded and the stored list, possibly
                // null, is returned unchanged.
                if (output != null)
                {
                    if (methodDatas == null)
                    {
                        methodDatas = new List<MethodDataBase>();
                    }
                    string opName = output.ProjectName;
                    // First throws InvalidOperationException when no declared method's Name equals
                    // the output's ProjectName.
                    var op = QdInstanceMethodFactory.Instance.MethodDeclares.First(m => m.Name == opName);
                    var method = op.Method;
                    var methodData = MethodDataUtil.NewMethodData(method);
                    methodData.Output = output;
                    methodData.GetNumber();
                    methodData.CurrentMethodManager = QdInstanceMethodFactory.Instance;
                    // Number and Index are fixed at 1 after GetNumber runs, so the seeded entry is
                    // always numbered 1.
                    methodData.Number = 1;
                    methodData.Index = 1;
                    methodData.Order = method.Sorting;
                    methodDatas.Add(methodData);
                }
            }
            return methodDatas;
        }

        /// <summary>
        /// 保存当前方法列表
        /// </summary>
        public void SaveMethodDatas(List<MethodDataBase> methodDatas)
        {
            // The list is saved before the visibility check. An empty list counts as "none
            // visible" because All is true on empty input, so QdgclGd is then set to 0. A null
            // list makes All throw.
            QdInstanceMethodFactory.Instance.SaveMethodDatas(_modelInstance, methodDatas);
            if (methodDatas.All(data => !data.IsVisible()))
            {
                DbUtil.UpdateComponentInstanceQdgclGd(_modelInstance, 0);
            }
        }
        /// <summary>
        /// 保存当前勾选方法
        /// </summary>
        private bool SaveGxMethodDatas(ModelInstance modelInstance, List<MethodDataBase> methodDatas)
        {
            // ToList forces every checked entry to be saved before Any runs; without it, Any would
            // stop at the first true result and skip later saves. Preview wrappers go through
            // SaveMethodDataPreview, and every other entry goes through SaveMethodDataInstance.
            bool anySaved = methodDatas.Where(data => data.IsGx()).Select(data => data is MethodDataQdPreview || data is MethodDataDePreview ? SaveMethodDatasHandler.SaveMethodDataPreview(modelInstance, data, true) : SaveMethodDatasHandler.SaveMethodDataInstance(modelInstance, data, true)).ToList().Any(r => r);
            // Runs after saving and changes the caller's list in place, so the template keeps only
            // checked entries.
            methodDatas.RemoveAll(data => !data.IsGx());
            return anySaved;
        }
        /// <summary>
        /// 保存方法信息
        /// </summary>
        public void SaveMethodDatas(IMethodTemplateManager methodManager, MethodTemplateBase methodTemplate)
        {
            // Any other template type is ignored, and the bool from SaveGxMethodDatas is not used.
            if (methodTemplate is QdInstanceMethodTemplate)
            {
                SaveGxMethodDatas(_modelInstance, ((QdInstanceMethodTemplate)methodTemplate).MethodDatas);
            }
        }

        /// <summary>
        /// 模型实例信息
        /// </summary>
        public ModelInstance ModelInstance
        {
            get
            {
                return _modelInstance;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public QdInstanceMethodHandler(ModelInstance modelInstance, string sxlx)
        {
            // Both values are stored without checks; _sxlx is also the cache key for the output
            // lists.
            _sxlx = sxlx;
            _modelInstance = modelInstance;
        }
    }
}
