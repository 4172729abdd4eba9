/*
 * Turns an IStatisticsFilter into three checkable lists (layers, component names and Bh codes) for
 * a filter panel, then uses the checked entries to grow a list of keys. TreeViewsInit must run
 * first: it stores the filter, builds all three lists and subscribes to the static node events,
 * and every member except the constructor and plain accessors relies on what it sets. Checking a
 * name rebuilds the Bh list so it holds only codes of checked names. The search only toggles the
 * visibility of listed Bh nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterViewModels
{
    /// <summary>
    /// MEF exports this class with the NonShared policy, so each import gets its own instance, and
    /// each instance subscribes separately to the static node events.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ListFilterControlViewModel : NotificationObject
    {
        private ObservableCollection<LayerCheckableNode> _layerNodes;
        public ObservableCollection<LayerCheckableNode> LayerNodes
        {
            get { return _layerNodes; }
            set
            {
                _layerNodes = value;
                RaisePropertyChanged("LayerNodes");
            }
        }
        private ObservableCollection<ComponentNameCheckableNode> _componentNameNodes;
        public ObservableCollection<ComponentNameCheckableNode> ComponentNameNodes
        {
            get { return _componentNameNodes; }
            set
            {
                _componentNameNodes = value;
                RaisePropertyChanged("ComponentNameNodes");
            }
        }
        private ObservableCollection<ComponentBhCheckableNode> _componentBhNodes;
        public ObservableCollection<ComponentBhCheckableNode> ComponentBhNodes
        {
            get { return _componentBhNodes; }
            set
            {
                _componentBhNodes = value;
                RaisePropertyChanged("ComponentBhNodes");
            }
        }
        /// <summary>
        /// Holds every Bh node built by TreeViewsInit, whether or not its name is checked, and is
        /// replaced on each call.
        /// </summary>
        private ObservableCollection<ComponentBhCheckableNode> _searchBhNodes;
        /// <summary>
        /// Text matched by SearchCommand; setting it only raises change notification, and the list
        /// is filtered only when the command runs.
        /// </summary>
        private string _searchBh;
        public string SearchBh
        {
            get { return _searchBh; }
            set
            {
                _searchBh = value;
                RaisePropertyChanged("SearchBh");
            }
        }

        private ICommand _searchCommand;
        public ICommand SearchCommand
        {
            get { return _searchCommand; }
            set
            {
                _searchCommand = value;
                RaisePropertyChanged("SearchCommand");
            }
        }


        private ICommand _layerSelectAll;
        public ICommand LayerSelectAll
        {
            get { return _layerSelectAll; }
            set
            {
                _layerSelectAll = value;
                RaisePropertyChanged("LayerSelectAll");
            }
        }

        private ICommand _layerClearAll;
        public ICommand LayerClearAll
        {
            get { return _layerClearAll; }
            set
            {
                _layerClearAll = value;
                RaisePropertyChanged("LayerClearAll");
            }
        }

        private ICommand _componentNameSelectAll;
        public ICommand ComponentNameSelectAll
        {
            get { return _componentNameSelectAll; }
            set
            {
                _componentNameSelectAll = value;
                RaisePropertyChanged("ComponentNameSelectAll");
            }
        }

        private ICommand _componentNameClearAll;
        public ICommand ComponentNameClearAll
        {
            get { return _componentNameClearAll; }
            set
            {
                _componentNameClearAll = value;
                RaisePropertyChanged("ComponentNameClearAll");
            }
        }
        private ICommand _componentBhSelectAll;
        public ICommand ComponentBhSelectAll
        {
            get { return _componentBhSelectAll; }
            set
            {
                _componentBhSelectAll = value;
                RaisePropertyChanged("ComponentBhSelectAll");
            }
        }

        private ICommand _componentBhClearAll;
        public ICommand ComponentBhClearAll
        {
            get { return _componentBhClearAll; }
            set
            {
                _componentBhClearAll = value;
                RaisePropertyChanged("ComponentBhClearAll");
            }
        }

        /// <summary>
        /// Set only by TreeViewsInit and null until then, so any method that reads it earlier
        /// throws a NullReferenceException.
        /// </summary>
        private IStatisticsFilter _statisticsFilter;
        public IStatisticsFilter StatisticsFilter
        {
            get { return _statisticsFilter; }
            private set
            {
                 _statisticsFilter = value;
            }
        }
        public void TreeViewsInit(IStatisticsFilter statistisFilter)
        {
            StatisticsFilter = statistisFilter;
            // The handlers attach to static events; any handler this instance attached earlier is
            // removed first, so each runs once per change.
            LayerCheckableNode.SomethingChanged -= new System.Action(LayerCheckableNodeOnSomethingChanged);
            LayerCheckableNode.SomethingChanged += new System.Action(LayerCheckableNodeOnSomethingChanged);
            LayerNodes = new ObservableCollection<LayerCheckableNode>();
            // Layers are listed in key order, and a node starts checked only when its key is
            // already in FilterByLayer.
            foreach (KeyValuePair<string, string> pair in StatisticsFilter.Layers.OrderBy(x => x.Key))
            {
                var newNode = new LayerCheckableNode();
                newNode.Name = pair.Key;
                if (StatisticsFilter.FilterByLayer.Contains(pair.Key))
                {
                    newNode.IsChecked = true;
                }
                else
                {
                    newNode.IsChecked = false;
                }
                LayerNodes.Add(newNode);
            }
            // Because the event is static, a name node changing in any instance's list makes every
            // subscribed view model rebuild its Bh list.
            ComponentNameCheckableNode.SomethingChanged -= new System.Action(ComponentNameCheckableNodeOnSomethingChanged);
            ComponentNameCheckableNode.SomethingChanged += new System.Action(ComponentNameCheckableNodeOnSomethingChanged);
            ComponentNameNodes = new ObservableCollection<ComponentNameCheckableNode>();
            foreach (KeyValuePair<string, string> pair in StatisticsFilter.ComponentNames.OrderBy(x => x.Key))
            {
                var newNode = new ComponentNameCheckableNode();
                newNode.Name = pair.Key;
                if (StatisticsFilter.FilterByComponentName.Contains(pair.Key))
                {
                    newNode.IsChecked = true;
                }
                else
                {
                    newNode.IsChecked = false;
                }
                ComponentNameNodes.Add(newNode);
            }
            ComponentBhNodes = new ObservableCollection<ComponentBhCheckableNode>();
            _searchBhNodes = new ObservableCollection<ComponentBhCheckableNode>();
            // Every code is kept for search, but only codes whose name is checked are listed.
            foreach (KeyValuePair<string, string> pair in StatisticsFilter.ComponentBhs.OrderBy(x => x.Key))
            {
                var newNode = new ComponentBhCheckableNode();
                newNode.Name = pair.Key;
                if (StatisticsFilter.FilterByComponentBh.Contains(pair.Key))
                {
                    newNode.IsChecked = true;
                }
                else
                {
                    newNode.IsChecked = false;
                }
                // The Bh entry's value is matched against the names of name nodes, using the first
                // match. A code whose value names no node, or an unchecked one, is kept only in
                // _searchBhNodes. Example: codes B1 mapped to N1 and B2 mapped to N2, with only N1
                // checked, list B1 alone.
                var nameNode = ComponentNameNodes.FirstOrDefault(x => x.Name == pair.Value);
                if (nameNode != null && nameNode.IsChecked)
                {
                    ComponentBhNodes.Add(newNode);
                }
                _searchBhNodes.Add(newNode);
            }
        }


        /// <summary>
        /// Runs on every name-node change through the static event. It assigns a fresh collection,
        /// raising the ComponentBhNodes change, then fills it with new nodes. Checks are read again
        /// from FilterByComponentBh rather than from the previous nodes, and each new node starts
        /// Visible, so an earlier search stops applying until SearchCommand runs again.
        /// </summary>
        public void ComponentNameCheckableNodeOnSomethingChanged()
        {
            ComponentBhNodes = new ObservableCollection<ComponentBhCheckableNode>();
            foreach (KeyValuePair<string, string> pair in StatisticsFilter.ComponentBhs.OrderBy(x => x.Key))
            {
                var node = ComponentNameNodes.FirstOrDefault(x => x.Name == pair.Value);
                if (node != null && node.IsChecked)
                {
                    var newNode = new ComponentBhCheckableNode();
                    newNode.Name = pair.Key;
                    if (StatisticsFilter.FilterByComponentBh.Contains(pair.Key))
                    {
                        newNode.IsChecked = true;
                    }
                    else
                    {
                        newNode.IsChecked = false;
                    }
                    ComponentBhNodes.Add(newNode);
                }
            }
        }

        private void LayerCheckableNodeOnSomethingChanged()
        {
        }

        /// <summary>
        /// True when nothing in any list is checked; empty lists count as unchecked, because All
        /// returns true for no elements. Only listed Bh nodes are examined, not codes left out
        /// because their name is unchecked.
        /// </summary>
        public bool IsFilterEmpty()
        {
            return LayerNodes.All(x => x.IsChecked == false) && ComponentNameNodes.All(x => x.IsChecked == false) &&
                   ComponentBhNodes.All(x => x.IsChecked == false);
        }
        
        /// <summary>
        /// Appends to keysToView in place. For each checked node whose name is also in the matching
        /// FilterBy set, the value mapped to that name is appended if any key of its EqualSets
        /// entry is already in the list. Example: keysToView ["k1"], EqualSets["L1"] = ["k1","k2"]
        /// and Layers["L1"] = "v1" give ["k1","v1"].
        /// </summary>
        public void FilterDatas(List<string> keysToView)
        {
            foreach (LayerCheckableNode node in LayerNodes)
            {
                if (node.IsChecked)
                {
                    if (StatisticsFilter.FilterByLayer.Contains(node.Name))
                    {
                        if (StatisticsFilter.EqualSets[node.Name].Any(x=>keysToView.Contains(x)))
                        {
                            keysToView.Add(StatisticsFilter.Layers[node.Name]);
                        }
                    }
                }
            }
            // Runs after the layer loop and sees the values it appended, so the loop order changes
            // the result; a value already present can be appended again.
            foreach (ComponentNameCheckableNode node in ComponentNameNodes)
            {
                if (node.IsChecked)
                {
                    if (StatisticsFilter.FilterByComponentName.Contains(node.Name))
                    {
                        if (StatisticsFilter.EqualSets[node.Name].Any(x => keysToView.Contains(x)))
                        {
                            keysToView.Add(StatisticsFilter.ComponentNames[node.Name]);
                        }
                    }
                }
            }
            // Only listed Bh nodes are scanned; a node collapsed by the search still counts if it
            // is checked.
            foreach (ComponentBhCheckableNode node in ComponentBhNodes)
            {
                if (node.IsChecked)
                {
                    if (StatisticsFilter.FilterByComponentBh.Contains(node.Name))
                    {
                        if (StatisticsFilter.EqualSets[node.Name].Any(x => keysToView.Contains(x)))
                        {
                            keysToView.Add(StatisticsFilter.ComponentBhs[node.Name]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Case-insensitive substring match using ToLower and IndexOf; a null SearchBh or a node
        /// with a null Name collapses the node. Example: SearchBh "ab" keeps "XAB1" visible and
        /// collapses "X1". Checks are left unchanged, so collapsed nodes still feed FilterDatas.
        /// </summary>
        private void SearchCommandExecute()
        {
            foreach (ComponentBhCheckableNode card in ComponentBhNodes)
            {
                if (card.Name != null && (SearchBh != null && card.Name.ToLower().IndexOf(SearchBh.ToLower()) >=0))
                {
                    card.IsVisible = Visibility.Visible;
                }
                else
                {
                    card.IsVisible = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Commands are created once, with no CanExecute predicate, so they are always enabled;
        /// they loop over lists built by TreeViewsInit and throw if run before it.
        /// </summary>
        public ListFilterControlViewModel()
        {
            LayerSelectAll = new DelegateCommand(LayerSelectAllCommandExecute);
            LayerClearAll = new DelegateCommand(LayerClearAllCommandExecute);
            ComponentNameSelectAll = new DelegateCommand(ComponentNameSelectAllCommandExecute);
            ComponentNameClearAll = new DelegateCommand(ComponentNameClearAllCommandExecute);
            ComponentBhSelectAll = new DelegateCommand(ComponentBhSelectAllCommandExecute);
            ComponentBhClearAll = new DelegateCommand(ComponentBhClearAllCommandExecute);
            SearchCommand = new DelegateCommand(SearchCommandExecute);
        }


        private void ComponentBhClearAllCommandExecute()
        {
            foreach (ComponentBhCheckableNode node in ComponentBhNodes)
            {
                node.IsChecked = false;
            }
        }

        /// <summary>
        /// Acts only on the codes currently listed, not on codes whose name is unchecked.
        /// </summary>
        private void ComponentBhSelectAllCommandExecute()
        {
            foreach (ComponentBhCheckableNode node in ComponentBhNodes)
            {
                node.IsChecked = true;
            }
        }

        private void ComponentNameClearAllCommandExecute()
        {
            foreach (ComponentNameCheckableNode node in ComponentNameNodes)
            {
                node.IsChecked = false;
            }
        }

        private void ComponentNameSelectAllCommandExecute()
        {
            foreach (ComponentNameCheckableNode node in ComponentNameNodes)
            {
                node.IsChecked = true;
            }
        }

        private void LayerClearAllCommandExecute()
        {
            foreach (LayerCheckableNode node in LayerNodes)
            {
                node.IsChecked = false;
            }
        }

        /// <summary>
        /// Sets IsChecked on every layer node, just as the name and Bh commands do for their own
        /// lists.
        /// </summary>
        private void LayerSelectAllCommandExecute()
        {
            foreach (LayerCheckableNode node in LayerNodes)
            {
                node.IsChecked = true;
            }
        }

    }
}
