/*
 * Builds a tree of component types and their method sets for a batch of model instances, then
 * writes the chosen method set onto every instance. Initialize must be called with the instances
 * first: it groups them by ComponentTypeId and fills PreviewTreeDatas with one node per type. A
 * tree selection arriving through SelectedTreeNodeChangedCommand picks the method processor. Save
 * then copies that processor's method set onto each instance, so a method set node must have been
 * selected before Save runs.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodsForInstances.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.ObjectModel;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.UserControls;
using BriraLin.RAC.Core.DB.MethodApply;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsForInstances
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class AddInsMethodsViewModel : NotificationObject
    {
        /// <summary>
        /// Created once in the constructor; each Initialize clears and refills this same instance,
        /// so bindings to it stay valid.
        /// </summary>
        public ObservableCollection<SelectableTreeNode> PreviewTreeDatas
        {
            get;
            set;
        }

        /// <summary>
        /// Null until a method set node is selected; the window checks it before calling Save.
        /// </summary>
        public IMethodsProcesser MethodViewModel
        {
            get
            {
                return this.methodsProcesser;
            }
        }

        private bool control = true;

        private IMethodsProcesser methodsProcesser;

        public bool MethodControlEnable
        {
            get
            {
                return this.control;
            }
            set
            {
                this.control = value;
            }
        }

        private BriraLin.RAC.UserInterfaces.Common.SelectableTreeNode selectedTreeNode;


        private IList<ModelInstance> ModelInstanceList;

        public IRevitModelManager RevitModelManager
        {
            get
            {
                return this.revitModelManager;
            }
        }

        public IComponentGroupManager ComponentGroupManager
        {
            get
            {
                return this.componentGroupManager;
            }
        }

        private IRevitModelManager revitModelManager;

        private IComponentGroupManager componentGroupManager;

        public DelegateCommand<SelectableTreeNode> SelectedTreeNodeChangedCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Only a MethodSetViewModel changes the processor, and each pick builds a fresh
        /// DefaultMethodViewModel. Selecting a type node, or null, keeps whatever method set was
        /// picked before.
        /// </summary>
        private void OnMethodSelected(BriraLin.RAC.UserInterfaces.Common.SelectableTreeNode node)
        {
            var methodSet = node as MethodSetViewModel;
            if (methodSet != null)
                this.methodsProcesser = new DefaultMethodViewModel(methodSet.MethodSetModel);
        }

        private Dictionary<string, ComponentTypeNode> ComponentTypeNodeDic;

        private Dictionary<string, List<ModelInstance>> TypeOfModelInstance;

        public void Initialize(IList<ModelInstance> modelInstanceList)
        {
            this.ModelInstanceList = modelInstanceList;
            ComponentTypeNodeDic = new Dictionary<string, ComponentTypeNode>();
            // Group keys are distinct, so the Add below never meets a duplicate key. A null
            // ComponentTypeId would still make Dictionary.Add throw.
            var list = from m in ModelInstanceList
                       group m by m.ComponentTypeId into g
                       select g;
            list.ToList().ForEach(delegate(IGrouping<string, ModelInstance> l)
            {
                // GetModels supplies the method sets for this type. The query that wraps each one
                // in a MethodSetViewModel is deferred and is handed to the node unenumerated.
                var type = GetModels(l.Key,false);
                var svm = from t in type
                          select new MethodSetViewModel() { MethodSetModel = t };
                this.ComponentTypeNodeDic.Add(l.Key, new ComponentTypeNode(l.Key, svm));
            });

            // This pass builds the per-type instance lists in input order. It ends up with exactly
            // the keys of ComponentTypeNodeDic, so the lookup in the next loop always finds a
            // node.
            TypeOfModelInstance = new Dictionary<string, List<ModelInstance>>();
            foreach (var modelInstance in this.ModelInstanceList)
            {
                if (this.TypeOfModelInstance.ContainsKey(modelInstance.ComponentTypeId))
                {
                    this.TypeOfModelInstance[modelInstance.ComponentTypeId].Add(modelInstance);
                    continue;
                }
                this.TypeOfModelInstance.Add(modelInstance.ComponentTypeId, new List<ModelInstance>
                {
                    modelInstance
                });
            }
            // Example: instances of types A, B, A give two roots, A and B, in the order the
            // dictionary enumerates its keys.
            this.PreviewTreeDatas.Clear();
            foreach (var modelChildrens in (from d in this.TypeOfModelInstance
                                            select this.ComponentTypeNodeDic[d.Key]).ToList<ComponentTypeNode>())
            {
                if (modelChildrens != null)
                {
                    this.PreviewTreeDatas.Add(modelChildrens);
                }
            }
        }

        public void Save()
        {
            // Each instance gets its own new MethodAssignment, but all of them point to the one
            // MethodSetModel object held by the processor. The processor then adjusts each
            // instance through DealWithRefProWhenPack, so the processor must not be null here.
            for (int i = 0; i < this.ModelInstanceList.Count; i++)
            {
                this.ModelInstanceList[i].MethodAssignment = new MethodAssignment();
                this.ModelInstanceList[i].MethodAssignment.MethodSet = this.methodsProcesser.MethodSetModel;
                methodsProcesser.DealWithRefProWhenPack(ModelInstanceList[i]);
            }
        }

        private void OnSelectEvent()
        {
            // Built in the constructor so the command exists before the window forwards any tree
            // selection to it.
            this.SelectedTreeNodeChangedCommand = new DelegateCommand<BriraLin.RAC.UserInterfaces.Common.SelectableTreeNode>(delegate(SelectableTreeNode node)
            {
                this.OnMethodSelected(node);
            });
        }

        public AddInsMethodsViewModel()
        {
            this.PreviewTreeDatas = new ObservableCollection<SelectableTreeNode>();
            this.revitModelManager = Singleton<IRevitModelManager>.Instance;
            // Reads the add-in's component group manager at construction time. It relies on the
            // singleton already existing.
            this.componentGroupManager = Singleton<IComponentGroupManager>.Instance;
            this.OnSelectEvent();
        }
    }
}
