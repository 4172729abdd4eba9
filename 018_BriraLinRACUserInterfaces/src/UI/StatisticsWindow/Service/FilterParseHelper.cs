/*
 * Turns the nested statistics filter dictionary into the checkable node collections the statistics
 * window binds to, and writes checked flags back into that dictionary. The outer keys name filter
 * categories and are compared against fixed literals; for the component and level categories the
 * second-level keys are component group GUID strings and the innermost keys are component names
 * mapped to a checked flag. ParseFilterDictionary reads both layerNames and the selected Revit
 * model's component descriptors, while SetComponentBhList only updates flags in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterViewModels;
using System.Collections.ObjectModel;
using BriraLin.RAC.Core.DB.ComponentStructure;
using BriraLin.RAC.Core.Core.RevitModel;
using System.Runtime.InteropServices;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Service
{
    public class FilterParseHelper
    {
        /// <summary>
        /// Builds all five output collections in two passes: the first handles the layer, component
        /// and quantity categories, the second the level-display category, so componentBmNodes
        /// holds the first pass's entries followed by the second's. Keys matching no literal are
        /// ignored, and an output stays empty when its category is absent.
        /// </summary>
        public static void ParseFilterDictionary(
            IDictionary<string, IDictionary<string, IDictionary<string, bool>>> statisticsFilter,
            IDictionary<string, bool> layerNames, out ObservableCollection<LayerCheckableNode> layerNodes, 
            out ObservableCollection<ComponentNameCheckableNode> componentNameNodes, 
            out ObservableCollection<ComponentBhCheckableNode> componentBmNodes,
            out ObservableCollection<GroupCheckableNode> groupNodes, 
            out ObservableCollection<LayerCheckableTreeNode> firstLevelNodes)
        {
            List<string> keys = new List<string>(statisticsFilter.Keys);
            layerNodes = new ObservableCollection<LayerCheckableNode>();
            componentNameNodes = new ObservableCollection<ComponentNameCheckableNode>();
            componentBmNodes = new ObservableCollection<ComponentBhCheckableNode>();
            groupNodes = new ObservableCollection<GroupCheckableNode>();
            firstLevelNodes = new ObservableCollection<LayerCheckableTreeNode>();
            foreach(string key in keys)
            {
                IDictionary<string, IDictionary<string, bool>> filterDic;
                statisticsFilter.TryGetValue(key, out filterDic);
                if (key == "按图层过滤")
                {
                    // The layer category builds its nodes from layerNames, not from its own entry
                    // in statisticsFilter.
                    foreach (string levelName in layerNames.Keys)
                    {
                        LayerCheckableNode layerNode = new LayerCheckableNode(levelName);
                        layerNodes.Add(layerNode);
                    }
                }
                else if (key == "按构件过滤")
                {
                    foreach (string componentG in filterDic.Keys)
                    {
                        IDictionary<string, bool> componentNode;
                        filterDic.TryGetValue(componentG, out componentNode);
                        ComponentNameCheckableNode componentNameNode = new ComponentNameCheckableNode(componentG);
                        foreach (string componentName in componentNode.Keys)
                        {
                            IRevitModelService service = CymeFen.RevitService.RevitServices.GetRevitModelService();
                            RevitModel selectRevitModel = service.GetSelectRevit() as RevitModel;
                            // The descriptor is looked up by the group key, so every name under
                            // one group gets the same descriptor; new Guid throws FormatException
                            // if the key is not a GUID string.
                            ComponentDescriptor comDescriptor = selectRevitModel.GetComponentDescriptor(new Guid(componentG));
                            ComponentNameCheckableNode node = new ComponentNameCheckableNode(componentName, componentG, comDescriptor);
                            //添加构件编号绑定
                            ComponentBhCheckableNode nodeBm = new ComponentBhCheckableNode(comDescriptor);
                            componentNameNode.Children.Add(node);
                            // One ComponentBhCheckableNode is added per component name, not per
                            // group, so a group with three names adds three nodes sharing its
                            // descriptor.
                            componentBmNodes.Add(nodeBm);
                        }
                        componentNameNodes.Add(componentNameNode);
                    }
                    
                }
                else if (key == "按工程量过滤")
                {
                    foreach (string groupName in filterDic.Keys)
                    {
                        GroupCheckableNode groupNode = new GroupCheckableNode(groupName);
                        groupNodes.Add(groupNode);
                    }
                }
            }
            //层级显示
            foreach (string key in keys)
            {
                IDictionary<string, IDictionary<string, bool>> filterDic = null;
                statisticsFilter.TryGetValue(key, out filterDic);
                if (key == "按层级显示")
                {
                    foreach (string levelName in layerNames.Keys)
                    {
                        // Each layer gets its own full copy of the component-group subtree, so
                        // with 2 layers and one group of 3 names this adds 2 tree roots and 6 more
                        // entries to componentBmNodes.
                        LayerCheckableTreeNode firstLevelNode = new LayerCheckableTreeNode(levelName);
                        IRevitModelService service = CymeFen.RevitService.RevitServices.GetRevitModelService();
                        RevitModel selectRevitModel = service.GetSelectRevit() as RevitModel;
                        foreach (string comGName in filterDic.Keys)
                        {
                            IDictionary<string, bool> componentNames = null;
                            filterDic.TryGetValue(comGName, out componentNames);
                            ComponentNameCheckableNode comNameNode = new ComponentNameCheckableNode(comGName);
                            // componentNames comes straight from the dictionary, so a group key
                            // mapped to a null inner dictionary throws here.
                            foreach (string conName in componentNames.Keys)
                            {
                                
                                ComponentDescriptor comDescriptor = selectRevitModel.GetComponentDescriptor(new Guid(comGName));
                                ComponentNameCheckableNode node = new ComponentNameCheckableNode(conName, comGName, comDescriptor);
                                //添加构件编号绑定
                                ComponentBhCheckableNode nodeBm = new ComponentBhCheckableNode(comDescriptor);
                                comNameNode.Children.Add(node);
                                componentBmNodes.Add(nodeBm);
                            }
                            firstLevelNode.Children.Add(comNameNode);
                        }
                        firstLevelNodes.Add(firstLevelNode);
                    }
                    
                }
            }
        }
        /// <summary>
        /// Sets each flag under componentName to true exactly when its key appears in
        /// componentBmList, in every category that has an entry for that group; categories without
        /// one are skipped. For example, with componentBmList ["A"] an entry {A: false, B: true}
        /// becomes {A: true, B: false}.
        /// </summary>
        public static void SetComponentBhList(IDictionary<string, IDictionary<string, IDictionary<string, bool>>> statisticsFilter,
            List<string> componentBmList, string levelName, string componentName)
        {
            List<string> keys = new List<string>(statisticsFilter.Keys);
            foreach (string key in keys)
            {
                if(key == "按层级显示")
                {
                    IDictionary<string, IDictionary<string, bool>> filterDic;
                    statisticsFilter.TryGetValue(key, out filterDic);
                    IDictionary<string, bool> comNameLower;
                    filterDic.TryGetValue(componentName, out comNameLower);
                    if (comNameLower == null)
                    {
                        continue;
                    }
                    // Iterating over a copied key list lets the loop assign into comNameLower
                    // without enumerating the dictionary it is changing.
                    foreach(string str in new List<string>(comNameLower.Keys))
                    {
                        comNameLower[str] = componentBmList.Contains(str);
                    }
                }
                else
                {
                    // Every other category is updated by the same rule; a category key whose value
                    // is null makes the TryGetValue call on filterDic throw.
                    IDictionary<string, IDictionary<string, bool>> filterDic;
                    statisticsFilter.TryGetValue(key, out filterDic);
                    IDictionary<string, bool> comNameLower;
                    filterDic.TryGetValue(componentName, out comNameLower);
                    if (comNameLower == null)
                    {
                        continue;
                    }
                    foreach (string str in new List<string>(comNameLower.Keys))
                    {
                        comNameLower[str] = componentBmList.Contains(str);
                    }
                }
            }
        }
    }
}
