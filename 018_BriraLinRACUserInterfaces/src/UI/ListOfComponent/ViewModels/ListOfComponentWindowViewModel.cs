using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ListOfComponent.Models;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels
{
    /// <summary>
    /// A node of the component list: a layer, a component class on it, or a component define of
    /// that class (Define set).
    /// </summary>
    public class ComponentListNode : SelectableTreeNode
    {
        public string Name { get; set; }

        public ComponentDefine Define { get; set; }
    }

    /// <summary>
    /// The component list's model: the current model's component defines by layer and component
    /// class, the statistic of the chosen define (its components' calculated quantities) and its
    /// bill or quota methods as text.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ListOfComponentWindowViewModel : NotificationObject
    {
        private readonly IRevitModelManager revitModelManager;
        private readonly IComponentGroupManager componentGroupManager;
        private StatisticWindow statistic;
        private ModeDefine mode;
        private string methodText;

        [ImportingConstructor]
        public ListOfComponentWindowViewModel(IRevitModelManager revitModelManager, IComponentGroupManager componentGroupManager)
        {
            this.revitModelManager = revitModelManager;
            this.componentGroupManager = componentGroupManager;
            Nodes = new ObservableCollection<ComponentListNode>();
        }

        public ObservableCollection<ComponentListNode> Nodes { get; private set; }

        /// <summary>
        /// The statistic the list shows.
        /// </summary>
        public StatisticWindow Statistic
        {
            get { return statistic; }
            private set
            {
                statistic = value;
                RaisePropertyChanged(() => Statistic);
            }
        }

        /// <summary>
        /// The methods of the shown define in the method panel's mode, one item a line.
        /// </summary>
        public string MethodText
        {
            get { return methodText; }
            private set
            {
                methodText = value;
                RaisePropertyChanged(() => MethodText);
            }
        }

        private IRevitModel Model
        {
            get { return revitModelManager.CurrentModel; }
        }

        /// <summary>
        /// Builds the tree of the model's defines (layers in the project's order, classes by
        /// name) and shows the statistic given, its define chosen.
        /// </summary>
        public void Initialize(StatisticWindow statisticWindow)
        {
            Nodes.Clear();
            var defines = Model.ModelComponentManager.GetAllComponentDefines();
            foreach (var layer in Model.ProjLayerMgr.Layers)
            {
                var layerNode = new ComponentListNode { Name = layer.Name };
                foreach (var byType in defines.Where(d => d.LayerId == layer.Id).GroupBy(d => d.TypeId))
                {
                    var componentClass = componentGroupManager.GetComponent(byType.Key);
                    var typeNode = new ComponentListNode { Name = componentClass == null ? string.Empty : componentClass.Name };
                    foreach (var define in byType.OrderBy(d => d.Name))
                    {
                        typeNode.Children.Add(new ComponentListNode { Name = define.Name, Define = define, IsSelected = statisticWindow.Define == define });
                    }
                    layerNode.Children.Add(typeNode);
                }
                if (layerNode.HasChild) Nodes.Add(layerNode);
            }
            Statistic = statisticWindow;
            SetTextBoxModel(mode);
        }

        /// <summary>
        /// Shows the methods of the mode: bill (Qd) or quota (De) methods of the define, or of
        /// its components in the instance mode.
        /// </summary>
        public void SetTextBoxModel(ModeDefine modeDefine)
        {
            mode = modeDefine;
            var define = Statistic == null ? null : Statistic.Define;
            if (define == null)
            {
                MethodText = string.Empty;
                return;
            }
            var isQd = mode == ModeDefine.QdDefine || mode == ModeDefine.QdInstance || mode == ModeDefine.QdParam;
            var methods = isQd ? Model.QdMethodManager : Model.DeMethodManager;
            IEnumerable<MethodBase> owned;
            if (mode == ModeDefine.QdInstance || mode == ModeDefine.DeInstance)
            {
                owned = Model.ModelComponentManager.GetComponentInstances(define)
                    .Select(instance => methods.GetMethodInstance(instance.Guid, false) ?? methods.GetMethodInstance(instance.Guid, true))
                    .Where(method => method != null);
            }
            else
            {
                owned = new MethodBase[] { methods.GetMethodDefine(define.Id, false) ?? methods.GetMethodDefine(define.Id, true) }.Where(method => method != null);
            }
            MethodText = string.Join("\n", owned.SelectMany(method => method.GetCurrentMethodItems())
                .Select(item => string.Format("{0} {1} {2}", item.NumberText, item.Name, item.Unit)).Distinct());
        }

        /// <summary>
        /// Checks the chosen node: when it is a define, the statistic shows that define's
        /// quantities and the method text its methods.
        /// </summary>
        public Task CheckAndCreateAsync()
        {
            var node = Nodes.Select(n => n.SelectedNode).OfType<ComponentListNode>().FirstOrDefault();
            if (node != null && node.Define != null)
            {
                Statistic.Show(node.Define, ElemStaticInfo.Of(node.Define, Model));
                SetTextBoxModel(mode);
            }
            return Task.FromResult(0);
        }
    }
}
