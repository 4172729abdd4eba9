using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers
{
    /// <summary>
    /// The methods (做法) of the current project's component instances of one kind, bill (清单) or quota (定额): the
    /// project model's method manager of that kind, the method templates the screens assign from, and an instance's
    /// method made of a template's items.
    /// </summary>
    public abstract class InstanceMethodFactory : IMethodManager
    {
        private readonly IRevitModelManager revitModelManager;
        private readonly ICalDbDataManager calDbDataManager;

        protected InstanceMethodFactory(IRevitModelManager revitModelManager, ICalDbDataManager calDbDataManager)
        {
            this.revitModelManager = revitModelManager;
            this.calDbDataManager = calDbDataManager;
        }

        /// <summary>
        /// The current project model.
        /// </summary>
        public IRevitModel Model
        {
            get { return revitModelManager.CurrentModel; }
        }

        /// <summary>
        /// The current project model's method manager of this kind.
        /// </summary>
        public abstract IMethodManager Methods { get; }

        /// <summary>
        /// Where the templates are kept: the project's own templates once it has some of this kind, else those of the
        /// rule database in use (as the method upkeep screens read them).
        /// </summary>
        public IMethodTemplateManager TemplateManager
        {
            get
            {
                var own = Model.MethodTemplateManager;
                if (own != null && HasTemplates(own))
                {
                    return own;
                }
                var working = calDbDataManager == null ? null : calDbDataManager.GetActiveDbData(ModeMap.WORKING);
                return working == null || working.MethodTemplateManager == null ? own : working.MethodTemplateManager;
            }
        }

        protected abstract bool HasTemplates(IMethodTemplateManager templates);

        /// <summary>
        /// The templates of a component type in <see cref="TemplateManager"/>, of parameter or graph components.
        /// </summary>
        public abstract IList<MethodTemplateBase> GetTemplates(ComponentType componentType, bool isParam);

        /// <summary>
        /// The template of this kind of a component type with the given name, or null.
        /// </summary>
        public MethodTemplateBase GetTemplate(ComponentType componentType, string name)
        {
            return GetTemplates(componentType, false).Concat(GetTemplates(componentType, true)).FirstOrDefault(t => t.Name == name);
        }

        /// <summary>
        /// The method of an instance made of a template's items, with ids of the instance's dispatcher and of this
        /// kind's manager.
        /// </summary>
        public abstract MethodInstance CreateMethodInstance(MethodTemplateBase template, ModelInstance instance);

        /// <summary>
        /// Makes the instance's own (not automatic) method of the template, in place of the one it had.
        /// </summary>
        public MethodInstance AssignMethod(MethodTemplateBase template, ModelInstance instance)
        {
            var method = CreateMethodInstance(template, instance);
            RemoveOwnMethod(instance);
            Methods.AddMethodInstance(method, false);
            return method;
        }

        /// <summary>
        /// Drops the instance's own (not automatic) method, if it has one.
        /// </summary>
        public void RemoveOwnMethod(ModelInstance instance)
        {
            if (!Methods.CheckMethodOfInstanceIsEmpty(instance.Guid, false))
            {
                Methods.RemoveMethodInstance(instance.Guid, false);
            }
        }

        /// <summary>
        /// The method the instance's quantities are taken with: its own, else its automatic one; null without.
        /// </summary>
        public MethodInstance GetMethod(ModelInstance instance)
        {
            return Methods.GetMethodInstance(instance.Guid, false) ?? Methods.GetMethodInstance(instance.Guid, true);
        }

        protected MethodInstance NewMethod(ModelInstance instance)
        {
            return new MethodInstance
            {
                Id = instance.IdDispatcher.GetId<MethodInstance>(),
                InstanceGuid = instance.Guid,
                IsAuto = false
            };
        }

        /// <summary>
        /// A new item in use, with the next item and shown ids of this kind's manager.
        /// </summary>
        protected T NewItem<T>(string numberText, string name, string unit, string expression, bool isCs)
            where T : MethodItemBase, new()
        {
            return new T
            {
                UniqueId = Guid.NewGuid(),
                Id = Methods.GetNextMethodItemId(),
                ShowId = Methods.GetNextMethodItemShowId(),
                IsInUse = true,
                NumberText = numberText,
                Name = name,
                Unit = unit,
                Expression = expression,
                IsCs = isCs
            };
        }

        #region IMethodManager: the model's manager of this kind

        public IList<ComponentInstance> FailedInstances
        {
            get { return Methods.FailedInstances; }
        }

        public void AddMethodInstance(MethodInstance instance, bool isRoot)
        {
            Methods.AddMethodInstance(instance, isRoot);
        }

        public void RemoveMethodInstance(Guid instId, bool isRoot)
        {
            Methods.RemoveMethodInstance(instId, isRoot);
        }

        public MethodInstance GetMethodInstance(Guid instId, bool isRoot)
        {
            return Methods.GetMethodInstance(instId, isRoot);
        }

        public bool CheckMethodOfInstanceIsEmpty(Guid instId, bool isRoot)
        {
            return Methods.CheckMethodOfInstanceIsEmpty(instId, isRoot);
        }

        public IList<MethodInstance> GetAllMethodInstance(bool isRoot)
        {
            return Methods.GetAllMethodInstance(isRoot);
        }

        public void AddMethodDefine(MethodDefine define, bool isRoot)
        {
            Methods.AddMethodDefine(define, isRoot);
        }

        public void RemoveMethodDefine(Guid defId, bool isRoot)
        {
            Methods.RemoveMethodDefine(defId, isRoot);
        }

        public MethodDefine GetMethodDefine(Guid defId, bool isRoot)
        {
            return Methods.GetMethodDefine(defId, isRoot);
        }

        public IList<MethodDefine> GetAllMethodDefine(bool isRoot)
        {
            return Methods.GetAllMethodDefine(isRoot);
        }

        public IList<ComponentInstance> GetAllInstancesWithoutMethod(bool isRoot)
        {
            return Methods.GetAllInstancesWithoutMethod(isRoot);
        }

        public int GetNextMethodItemId()
        {
            return Methods.GetNextMethodItemId();
        }

        public int GetNextMethodItemShowId()
        {
            return Methods.GetNextMethodItemShowId();
        }

        public void SetNextMethodItemId(int id)
        {
            Methods.SetNextMethodItemId(id);
        }

        public void SetNextMethodItemShowId(int id)
        {
            Methods.SetNextMethodItemShowId(id);
        }

        public int GetNextSwlMethodItemId()
        {
            return Methods.GetNextSwlMethodItemId();
        }

        public void SetNextSwlMethodItemId(int id)
        {
            Methods.SetNextSwlMethodItemId(id);
        }

        public void ClearInvalidMethodDefine(bool isRoot)
        {
            Methods.ClearInvalidMethodDefine(isRoot);
        }

        public void ClearInvalidMethodInstance(bool isRoot)
        {
            Methods.ClearInvalidMethodInstance(isRoot);
        }

        public void ClearAllMethodDefine()
        {
            Methods.ClearAllMethodDefine();
        }

        public void ClearAllMethodInstance()
        {
            Methods.ClearAllMethodInstance();
        }

        public void ClearAutoMethod()
        {
            Methods.ClearAutoMethod();
        }

        public void AddMethodSwl(MethodSwl methodSwl)
        {
            Methods.AddMethodSwl(methodSwl);
        }

        public void AddMethodSwlOnLoad(MethodSwl methodSwl)
        {
            Methods.AddMethodSwlOnLoad(methodSwl);
        }

        public IList<MethodSwl> GetAllMethodSwl()
        {
            return Methods.GetAllMethodSwl();
        }

        public void ClearMethodSwl()
        {
            Methods.ClearMethodSwl();
        }

        #endregion
    }
}
