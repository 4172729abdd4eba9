/*
 * Keeps an in-memory store of work-method templates in two modes, bill (Qd) and definition (De),
 * with each mode's templates grouped by the component type that the injected component group
 * manager resolves from the template's component name. Bill templates own three child maps: one
 * bill item, a list of norm items and a list of features. Definition templates own one norm item,
 * and all children are keyed by method item id, with a template pointing at its children through
 * its Ids. Add methods fill missing ids from two counters held on the instance and fill missing
 * Sorting values; for templates they also fetch a property-type mark through the context registry
 * before storing. Get methods return sorted copies of the stored lists, while Remove and Move
 * methods change the stored objects themselves. Clear empties one mode's maps but leaves both
 * counters as they are, so ids keep rising across clears.
 */
namespace BriraLin.RAC.Impl.DataManager.MethodOfWorkManager {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using Core.Core.MethodOfWorkManager;
    using Core.DataManager.MethodOfWorkManager;
    using Core.DB;
    using Core.DB.Component.Types;
    using Core.DB.Component.Types.Dao;
    using Core.DB.Component.Types.Dao.Defaults.Impl;
    using Core.DB.Enum;
    using Core.DB.MethodOfWork;
    using Core.DB.MethodOfWork.MethodTemplate.Qd;
    using Core.DB.MethodOfWork.MethodTemplate.De;

    ///<summary>
    /// 工作方法 - 工作方法表达式管理器
    ///</summary>
    public class MethodTemplateManager : IMethodTemplateManager {
        #region 字段

        /// <summary>
        /// Bill-method templates, grouped by component type. Their child items and features are
        /// keyed by the bill item ids the template lists (Ids) in the maps below.
        /// </summary>
        private readonly IDictionary<ComponentType, IList<QdMethodTemplate>> qdMethodTemplateMap; // 清单工作方法模板映射表
        /// <summary>
        /// Holds at most one bill item per MethodItemId.
        /// </summary>
        private readonly IDictionary<int, QdMethodQdItem> qdMethodQdItemMap; // 清单工作方法清单项映射表
        /// <summary>
        /// Norm items under a bill method, one list per MethodItemId; AddQdMethodDeItem appends to
        /// the list and GetQdMethodDeItem returns a sorted copy of it.
        /// </summary>
        private readonly IDictionary<int, IList<QdMethodDeItem>> qdMethodDeItemMap; // 清单工作方法定额项映射表
        /// <summary>
        /// Features under a bill method, one list per MethodItemId, handled the same way as the
        /// norm item lists.
        /// </summary>
        private readonly IDictionary<int, IList<QdMethodFeature>> qdMethodFeatureMap; // 清单工作方法特征映射表

        /// <summary>
        /// Definition-method templates, grouped by component type. Their single norm item is keyed
        /// by MethodItemId.
        /// </summary>
        private readonly IDictionary<ComponentType, IList<DeMethodTemplate>> deMethodTemplateMap; // 定额工作方法模板映射表
        /// <summary>
        /// Filled only by AddDeMethodDeItem, and emptied by the definition Remove methods and
        /// Clear(false).
        /// </summary>
        private readonly IDictionary<int, DeMethodDeItem> deMethodDeItemMap; // 定额工作方法定额项映射表

        /// <summary>
        /// Resolves a template's ComponentName to a component class; every add, remove-by-object
        /// and move call goes through it, so templates are filed and found under the type it
        /// returns.
        /// </summary>
        private readonly BriraLin.RAC.Core.Core.ComponentManager.IComponentGroupManager componentGroupManager; //构件汇总组管理器

        /// <summary>
        /// Last id handed out by the bill counter, also raised to any larger positive MethodItemId
        /// a bill item arrives with. Bill items, norm items under bill methods and features all
        /// draw from it. It starts at 0, so the first drawn id is 1.
        /// </summary>
        private int qdMethodItemId;
        /// <summary>
        /// Definition counter, used only for definition norm items; it is independent of the bill
        /// counter, so a bill id and a definition id can be equal.
        /// </summary>
        private int deMethodItemId;

        #endregion

        /// <summary>
        /// The component type of a template: the type of the component class its component name names.
        /// </summary>
        private ComponentType ComponentTypeOf(Core.DB.MethodOfWork.MethodTemplate.MethodTemplateBase template) {
            // A name the manager does not know yields ComponentType.Null, so all templates with
            // unknown names share that one group.
            var componentClass = componentGroupManager.GetComponent(template.ComponentName);
            return componentClass == null ? ComponentType.Null : componentClass.TypeId;
        }

        /// <summary>
        /// All six maps start empty and both counters start at zero; the manager passed in is
        /// called by ComponentTypeOf on every template operation that takes a template.
        /// </summary>
        public MethodTemplateManager(BriraLin.RAC.Core.Core.ComponentManager.IComponentGroupManager manager) {
            // 初始化
            qdMethodDeItemMap = new Dictionary<int, IList<QdMethodDeItem>>();
            qdMethodQdItemMap = new Dictionary<int, QdMethodQdItem>();
            qdMethodFeatureMap = new Dictionary<int, IList<QdMethodFeature>>();
            qdMethodTemplateMap = new Dictionary<ComponentType, IList<QdMethodTemplate>>();
            deMethodTemplateMap = new Dictionary<ComponentType, IList<DeMethodTemplate>>();
            deMethodDeItemMap = new Dictionary<int, DeMethodDeItem>();
            this.componentGroupManager = manager;
        }

        /// <summary>
        /// 查询 - 清单工作方法模板全集
        /// </summary> 
        public IList<QdMethodTemplate> GetAllQdMethodTemplates() {
            IList<QdMethodTemplate> methodTemplates = new List<QdMethodTemplate>();
            // Gathers every component type's list into one new list and sorts across types by
            // Sorting, so templates of different types interleave when their Sorting values
            // overlap.
            foreach (var pair in qdMethodTemplateMap) {
                methodTemplates = methodTemplates.Concat(pair.Value).ToList();
            }
            return methodTemplates.OrderBy(m => m.Sorting).ToList();
        }

        /// <summary>
        /// 查询 - 清单工作方法模板列表
        /// </summary>
        /// <param name="componentType">构件类型</param> 
        public IList<QdMethodTemplate> GetQdMethodTemplate(ComponentType componentType) {
            // An empty list for a component type never added. The result is a new sorted list, so
            // adding to it does not change stored data.
            IList<QdMethodTemplate> methodTemplates =
                qdMethodTemplateMap.ContainsKey(componentType) ? qdMethodTemplateMap[componentType] : new List<QdMethodTemplate>();
            // OrderBy is a stable sort, so templates with equal Sorting keep the order in which
            // they were added.
            return methodTemplates == null ? methodTemplates : methodTemplates.OrderBy(m => m.Sorting).ToList();
        }

        /// <summary>
        /// 查询 - 清单工作方法模板
        /// </summary>
        /// <param name="componentType">构件类型</param> 
        /// <param name="propType">表达式类型</param> 
        public IList<QdMethodTemplate> GetQdMethodTemplate(ComponentType componentType, string propType) {
            IList<QdMethodTemplate> methodTemplates =
                qdMethodTemplateMap.ContainsKey(componentType) ? qdMethodTemplateMap[componentType] : new List<QdMethodTemplate>();
            // Keeps only templates whose PropType equals propType by ordinal string comparison; a
            // template with a null PropType never matches, and a null propType argument matches
            // nothing.
            return methodTemplates == null ? methodTemplates
                : methodTemplates.Where(m => m.PropType != null && m.PropType.Equals(propType)).OrderBy(m => m.Sorting).ToList();
        }

        /// <summary>
        /// 查询 - 清单方法清单项
        /// </summary>
        /// <param name="methodId">工作方法ID</param> 
        public QdMethodQdItem GetQdMethodQdItem(int methodId) {
            // Returns null, not an empty object, when no bill item is stored under methodId, so
            // callers must check for it.
            return qdMethodQdItemMap.ContainsKey(methodId) ? qdMethodQdItemMap[methodId] : null;
        }

        /// <summary>
        /// 查询 - 清单方法定额项
        /// </summary>
        /// <param name="methodId">工作方法ID</param> 
        public IList<QdMethodDeItem> GetQdMethodDeItem(int methodId) {
            // Items with equal Sorting keep their insertion order, since OrderBy is stable.
            IList<QdMethodDeItem> qdMethodDeItems =
                qdMethodDeItemMap.ContainsKey(methodId) ? qdMethodDeItemMap[methodId] : new List<QdMethodDeItem>();
            // An empty list when there are no items. Otherwise it returns a freshly sorted copy.
            return qdMethodDeItems == null ? qdMethodDeItems : qdMethodDeItems.OrderBy(m => m.Sorting).ToList();
        }

        /// <summary>
        /// 查询 - 清单方法特征
        /// </summary>
        /// <param name="methodId">工作方法ID</param> 
        public IList<QdMethodFeature> GetQdMethodFeature(int methodId) {
            IList<QdMethodFeature> qdMethodFeatures =
                qdMethodFeatureMap.ContainsKey(methodId) ? qdMethodFeatureMap[methodId] : new List<QdMethodFeature>();
            // As with norm items, an unknown methodId gives an empty list. The result is a sorted
            // copy whose changes do not reach the stored list, though its elements are the stored
            // feature objects.
            return qdMethodFeatures == null ? qdMethodFeatures : qdMethodFeatures.OrderBy(m => m.Sorting).ToList();
        }

        /// <summary>
        /// 增加清单工作方法模板
        /// </summary>
        /// <param name="qdMethodTemplate">清单工作方法模板</param> 
        public void AddQdMethodTemplate(QdMethodTemplate qdMethodTemplate) {
            if (qdMethodTemplate != null) {
                // Files the template under the type resolved from its component name; a template
                // whose name the manager does not know goes under ComponentType.Null.
                ComponentType componentType = ComponentTypeOf(qdMethodTemplate); // 构件类型
                IList<QdMethodTemplate> methodTemplates =
                    qdMethodTemplateMap.ContainsKey(componentType) ? qdMethodTemplateMap[componentType] : new List<QdMethodTemplate>();

                // Sorting 0 means unsorted, and the new template is put in front of every other
                // template of its component type. Example: existing values 3 and 5 give min 3, the
                // existing templates become 4 and 6, and the new one gets 2. Added to an empty
                // list, the new one gets -1.
                if (qdMethodTemplate.Sorting == 0) {
                    int min = methodTemplates.Count <= 0 ? 0 : methodTemplates.Min(m => m.Sorting);  
                    for (int counter = 0; counter < methodTemplates.Count; counter++) {
                        methodTemplates[counter].Sorting = methodTemplates[counter].Sorting + 1;
                    }
                    qdMethodTemplate.Sorting = min - 1;
                }
                                
                // The PropTypeItem service is fetched from the context registry on every add. The
                // lookup uses the component type's enum name and the template's PropType; when
                // nothing matches, PropTypeMark keeps whatever value it had.
                PropTypeItemDaoModelService propTypeItemDao = ContextRegistryFactory.GetContextRegistry().GetBean<PropTypeItemDaoModelService>();
                PropTypeItem propTypeItem = propTypeItemDao.GetRawModelByPropType(componentType.ToString(), qdMethodTemplate.PropType);
                if (propTypeItem != null) {
                    qdMethodTemplate.PropTypeMark = propTypeItem.Type2;
                }

                // There is no duplicate check, so adding the same template twice stores it twice.
                // The write-back below is needed because the first template of a type gets a
                // freshly created list.
                methodTemplates.Add(qdMethodTemplate);
                qdMethodTemplateMap[componentType] = methodTemplates;
            }
        }

        /// <summary>
        /// 增加清单方法清单项
        /// </summary>
        /// <param name="qdMethodQdItem">清单工作方法清单项</param> 
        public void AddQdMethodQdItem(QdMethodQdItem qdMethodQdItem) {
            if (qdMethodQdItem != null) {
                // An Id of zero or below counts as unassigned and draws from the bill counter.
                // Positive Ids are kept (a loaded item's), and the counter goes on after them.
                if (qdMethodQdItem.MethodItemId <= 0) {
                    qdMethodQdItem.MethodItemId = GetNextQdMethodItemId();
                }
                else {
                    // Takes the same lock as GetNextQdMethodItemId, so the raise and a draw do not
                    // interleave. Example: with the counter at 7, an item arriving with 12 sets
                    // the counter to 12 and the next drawn id is 13; an item with 5 leaves the
                    // counter at 7.
                    lock (this) {
                        qdMethodItemId = Math.Max(qdMethodItemId, qdMethodQdItem.MethodItemId);
                    }
                }
                // Only one bill item is kept per method. A second item for the same MethodItemId is
                // dropped, even though it may already have taken a new Id.
                if (!qdMethodQdItemMap.ContainsKey(qdMethodQdItem.MethodItemId)) {
                    qdMethodQdItemMap[qdMethodQdItem.MethodItemId] = qdMethodQdItem;
                }
            }
        }

        /// <summary>
        /// 增加清单方法定额项
        /// </summary>
        /// <param name="qdMethodDeItem">清单工作方法定额项</param> 
        public void AddQdMethodDeItem(QdMethodDeItem qdMethodDeItem) {
            if (qdMethodDeItem != null) {
                // A non-positive Id is replaced from the bill counter, the same one bill items
                // use, so ids drawn here never repeat a drawn bill item id. A positive Id is kept
                // and does not raise the counter.
                if (qdMethodDeItem.Id <= 0) {
                    qdMethodDeItem.Id = GetNextQdMethodItemId();
                }

                // Filed under the MethodItemId of the bill method it belongs to. That id is not
                // checked against the bill item map, so norm items may be added before or without
                // their bill item.
                int methodId = qdMethodDeItem.MethodItemId;
                IList<QdMethodDeItem> qdMethodDeItems =
                    qdMethodDeItemMap.ContainsKey(methodId) ? qdMethodDeItemMap[methodId] : new List<QdMethodDeItem>();

                // Sorting 0 puts the item last, at one more than the largest Sorting already in
                // the list, or 1 for the first item. Example: existing values 1, 2 and 4 give 5.
                if (qdMethodDeItem.Sorting == 0) {
                    int min = qdMethodDeItems.Count <= 0 ? 1 : qdMethodDeItems.Max(m => m.Sorting) + 1;  
                    qdMethodDeItem.Sorting = min;
                }

                qdMethodDeItems.Add(qdMethodDeItem);
                qdMethodDeItemMap[methodId] = qdMethodDeItems;
            }
        }

        /// <summary>
        /// 增加清单方法特征
        /// </summary>
        /// <param name="qdMethodFeature">清单工作方法特征</param> 
        public void AddQdMethodFeature(QdMethodFeature qdMethodFeature) {
            if (qdMethodFeature != null) {
                // Draws from the same bill counter as norm items, so a feature and a norm item
                // never receive the same drawn id.
                if (qdMethodFeature.Id <= 0) {
                    qdMethodFeature.Id = GetNextQdMethodItemId();
                }

                int methodId = qdMethodFeature.MethodItemId;
                IList<QdMethodFeature> qdMethodFeatures =
                    qdMethodFeatureMap.ContainsKey(methodId) ? qdMethodFeatureMap[methodId] : new List<QdMethodFeature>();
                // Same rule as for norm items: an unsorted feature goes after the largest existing
                // Sorting, and the first feature gets 1.
                if (qdMethodFeature.Sorting == 0) {
                    int min = qdMethodFeatures.Count <= 0 ? 1 : qdMethodFeatures.Max(m => m.Sorting) + 1;
                    qdMethodFeature.Sorting = min;
                }
                
                qdMethodFeatures.Add(qdMethodFeature);
                qdMethodFeatureMap[methodId] = qdMethodFeatures;
            }
        }

        /// <summary>
        /// 删除清单工作方法模板
        /// </summary>
        /// <param name="componentType">构件类型</param> 
        /// <param name="propType">表达式类型</param> 
        /// <param name="ignoreChilds">是否忽略子表记录</param> 
        public void RemoveQdMethodTemplate(ComponentType componentType, string propType, bool ignoreChilds) {
            IList<QdMethodTemplate> methodTemplates =
                qdMethodTemplateMap.ContainsKey(componentType) ? qdMethodTemplateMap[componentType] : null;
            if (methodTemplates != null) {
                // Every template of the type whose PropType equals propType is removed. The query
                // is copied with ToList first so the stored list can be changed inside the loop.
                IList<QdMethodTemplate> templatesRemove = methodTemplates.Where(m => m.PropType.Equals(propType)).ToList();
                foreach (var template in templatesRemove) {
                    methodTemplates.Remove(template);
                    // When ignoreChilds is true, the child entries keyed by the template's Ids stay in their
                    // maps and can still be read through the Get methods.
                    if (!ignoreChilds) {
                        // Each id in the template's Ids is removed from all three child maps; an
                        // id that is not present is ignored by Dictionary.Remove.
                        foreach (int id in template.Ids) qdMethodQdItemMap.Remove(id);
                        foreach (int id in template.Ids) qdMethodFeatureMap.Remove(id);
                        foreach (int id in template.Ids) qdMethodDeItemMap.Remove(id);
                    }
                }
            }
        }

        /// <summary>
        /// 删除清单工作方法模板
        /// </summary>
        /// <param name="qdMethodTemplate">清单工作方法模板</param> 
        public void RemoveQdMethodTemplate(QdMethodTemplate qdMethodTemplate) {
            if (qdMethodTemplate != null) {
                ComponentType componentType = ComponentTypeOf(qdMethodTemplate);

                // If the type has no list, the removal goes against a new empty list and has no
                // effect, but the children below are still removed.
                IList<QdMethodTemplate> methodTemplates =
                    qdMethodTemplateMap.ContainsKey(componentType) ? qdMethodTemplateMap[componentType] : new List<QdMethodTemplate>();
                // List removal uses the template's equality, so only the first matching entry is
                // removed.
                methodTemplates.Remove(qdMethodTemplate);

                // Unlike the overload taking a property type, this one always removes the children
                // listed in Ids.
                foreach (int id in qdMethodTemplate.Ids) qdMethodQdItemMap.Remove(id);
                foreach (int id in qdMethodTemplate.Ids) qdMethodFeatureMap.Remove(id);
                foreach (int id in qdMethodTemplate.Ids) qdMethodDeItemMap.Remove(id);
            }
        }

        /// <summary>
        /// 向上移动清单工作方法
        /// </summary>
        /// <param name="qdMethodTemplate">工作方法</param>
        public void MoveUpQdMethodTemplate(QdMethodTemplate qdMethodTemplate) {
            if (qdMethodTemplate != null) {
                ComponentType componentType = ComponentTypeOf(qdMethodTemplate);
                IList<QdMethodTemplate> methodTemplates =
                    qdMethodTemplateMap.ContainsKey(componentType) ? qdMethodTemplateMap[componentType] : null;
                if (methodTemplates != null) {
                    // Sorts a copy so that positions reflect display order. The templates in the
                    // copy are the stored objects, so swapping their Sorting values changes the
                    // stored order without reordering the stored list.
                    methodTemplates = methodTemplates.OrderBy(m => m.Sorting).ToList();
                    for (int index = 0; index < methodTemplates.Count; index++) {
                        QdMethodTemplate template = methodTemplates[index];
                        // Matches by PropType, not by reference, and swaps the first match past
                        // position 0 with its predecessor. A match at position 0 is skipped and
                        // the search goes on. Example: with A(1), B(2), C(3) sorted and B
                        // matching, B gets 1 and A gets 2.
                        if (template.PropType.Equals(qdMethodTemplate.PropType) && index > 0) {
                            QdMethodTemplate preTemplate = methodTemplates[index - 1];

                            int nValue = template.Sorting;
                            template.Sorting = preTemplate.Sorting;
                            preTemplate.Sorting = nValue;
                            
                            break;
                        }

                        // 同步更改特征排序值
                        QdMethodFeature feature = template.QdMethodFeature;
                        // Only templates passed before the match reach this point; each of them
                        // has its feature's Sorting set to its 1-based position. The swapped pair
                        // and every template after them are left as they were.
                        if (feature != null) {
                            feature.Sorting = index + 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 向下移动清单工作方法
        /// </summary>
        /// <param name="qdMethodTemplate">工作方法</param>
        public void MoveDownQdMethodTemplate(QdMethodTemplate qdMethodTemplate) {
            if (qdMethodTemplate != null) {
                ComponentType componentType = ComponentTypeOf(qdMethodTemplate);
                IList<QdMethodTemplate> methodTemplates =
                    qdMethodTemplateMap.ContainsKey(componentType) ? qdMethodTemplateMap[componentType] : null;
                if (methodTemplates != null) {
                    methodTemplates = methodTemplates.OrderBy(m => m.Sorting).ToList();
                    for (int index = 0; index < methodTemplates.Count; index++) {
                        QdMethodTemplate template = methodTemplates[index];
                        // Mirror of moving up: the first match that is not in last place swaps
                        // Sorting with the next template. A match in last place is skipped and the
                        // search continues.
                        if (template.PropType.Equals(qdMethodTemplate.PropType) && index < methodTemplates.Count - 1) {
                            QdMethodTemplate nextTemplate = methodTemplates[index + 1];

                            int nValue = template.Sorting;
                            template.Sorting = nextTemplate.Sorting;
                            nextTemplate.Sorting = nValue;

                            break;
                        }

                        // 同步更改特征排序值
                        QdMethodFeature feature = template.QdMethodFeature;
                        // As in moving up, only the features of templates before the match are
                        // renumbered to their 1-based positions.
                        if (feature != null) {
                            feature.Sorting = index + 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 删除清单工作方法清单项
        /// </summary>
        /// <param name="qdMethodQdItem">清单工作方法清单项</param> 
        public void RemoveQdMethodQdItem(QdMethodQdItem qdMethodQdItem) {
            if (qdMethodQdItem != null) {
                // The map holds one bill item per MethodItemId, so removing it goes by MethodItemId, not
                // by the passed object's identity.
                qdMethodQdItemMap.Remove(qdMethodQdItem.MethodItemId);
            }
        }

        /// <summary>
        /// 删除清单工作方法定额项
        /// </summary>
        /// <param name="qdMethodDeItem">清单工作方法定额项</param> 
        public void RemoveQdMethodDeItem(QdMethodDeItem qdMethodDeItem) {
            if (qdMethodDeItem != null) {
                int methodId = qdMethodDeItem.MethodItemId;
                IList<QdMethodDeItem> qdMethodDeItems =
                    qdMethodDeItemMap.ContainsKey(methodId) ? qdMethodDeItemMap[methodId] : null;
                if (qdMethodDeItems != null) {
                    // This removes the item by list equality only from the list of its own
                    // MethodItemId. The now-empty list stays in the map.
                    qdMethodDeItems.Remove(qdMethodDeItem);
                }
            }
        }

        /// <summary>
        /// 删除清单工作方法特征
        /// </summary>
        /// <param name="qdMethodFeature">清单工作方法特征</param> 
        public void RemoveQdMethodFeature(QdMethodFeature qdMethodFeature) {
            if (qdMethodFeature != null) {
                int methodId = qdMethodFeature.MethodItemId;
                IList<QdMethodFeature> qdMethodFeatures =
                    qdMethodFeatureMap.ContainsKey(methodId) ? qdMethodFeatureMap[methodId] : null;
                if (qdMethodFeatures != null) {
                    // Removes by equality from the list of the feature's own MethodItemId only, so
                    // a feature filed under another id is not found. A list emptied this way stays
                    // in the map.
                    qdMethodFeatures.Remove(qdMethodFeature);
                }
            }
        }

        /// <summary>
        /// 查询 - 定额工作方法模板全集
        /// </summary> 
        public IList<DeMethodTemplate> GetAllDeMethodTemplates() {
            IList<DeMethodTemplate> methodTemplates = new List<DeMethodTemplate>();
            foreach (var pair in deMethodTemplateMap) {
                // Collects every component type into one list sorted by Sorting, as is done for
                // bill templates.
                methodTemplates = methodTemplates.Concat(pair.Value).ToList();
            }
            return methodTemplates.OrderBy(m => m.Sorting).ToList();
        }

        /// <summary>
        /// 查询 - 定额工作方法模板列表
        /// </summary>
        /// <param name="componentType">构件类型</param> 
        public IList<DeMethodTemplate> GetDeMethodTemplate(ComponentType componentType) {
            IList<DeMethodTemplate> methodTemplates =
                deMethodTemplateMap.ContainsKey(componentType) ? deMethodTemplateMap[componentType] : new List<DeMethodTemplate>();
            // An unknown component type gives an empty list; the result is a sorted copy of the
            // stored list.
            return methodTemplates == null ? methodTemplates : methodTemplates.OrderBy(m => m.Sorting).ToList();
        }

        /// <summary>
        /// 查询 - 定额工作方法模板
        /// </summary>
        /// <param name="componentType">构件类型</param> 
        /// <param name="propType">表达式类型</param> 
        public IList<DeMethodTemplate> GetDeMethodTemplate(ComponentType componentType, string propType) {
            IList<DeMethodTemplate> methodTemplates =
                deMethodTemplateMap.ContainsKey(componentType) ? deMethodTemplateMap[componentType] : new List<DeMethodTemplate>();
            // Filters by ordinal PropType equality, and a null PropType never matches.
            return methodTemplates == null ? methodTemplates
                : methodTemplates.Where(m => m.PropType != null && m.PropType.Equals(propType)).OrderBy(m => m.Sorting).ToList();
        }

        /// <summary>
        /// 查询 - 定额方法定额项
        /// </summary>
        /// <param name="methodId">工作方法ID</param> 
        public DeMethodDeItem GetDeMethodDeItem(int methodId) {
            // Returns null when no norm item is stored under methodId.
            return deMethodDeItemMap.ContainsKey(methodId) ? deMethodDeItemMap[methodId] : null;
        }

        /// <summary>
        /// 增加定额工作方法模板
        /// </summary>
        /// <param name="deMethodTemplate">定额工作方法模板</param> 
        public void AddDeMethodTemplate(DeMethodTemplate deMethodTemplate) {
            if (deMethodTemplate != null) {
                ComponentType componentType = ComponentTypeOf(deMethodTemplate); // 构件类型
                IList<DeMethodTemplate> methodTemplates =
                    deMethodTemplateMap.ContainsKey(componentType) ? deMethodTemplateMap[componentType] : new List<DeMethodTemplate>();

                // Same rule as for bill templates: an unsorted definition template goes in front
                // and the others shift up by one. Example: existing values 2 and 4 give min 2, the
                // existing templates become 3 and 5, and the new one gets 1; an empty list gives
                // -1.
                if (deMethodTemplate.Sorting == 0) {
                    int min = methodTemplates.Count <= 0 ? 0 : methodTemplates.Min(m => m.Sorting);  
                    for (int counter = 0; counter < methodTemplates.Count; counter++) {
                        methodTemplates[counter].Sorting = methodTemplates[counter].Sorting + 1;
                    }
                    deMethodTemplate.Sorting = min - 1;
                }

                // Looks up the property-type mark the same way as for bill templates, using the
                // enum name and the PropType.
                PropTypeItemDaoModelService propTypeItemDao = ContextRegistryFactory.GetContextRegistry().GetBean<PropTypeItemDaoModelService>();
                PropTypeItem propTypeItem = propTypeItemDao.GetRawModelByPropType(componentType.ToString(), deMethodTemplate.PropType);
                if (propTypeItem != null) {
                    deMethodTemplate.PropTypeMark = propTypeItem.Type2;
                }

                methodTemplates.Add(deMethodTemplate);
                deMethodTemplateMap[componentType] = methodTemplates;
            }
        }

        /// <summary>
        /// 增加定额方法定额项
        /// </summary>
        /// <param name="deMethodDeItem">定额工作方法定额项</param> 
        public void AddDeMethodDeItem(DeMethodDeItem deMethodDeItem) {
            if (deMethodDeItem != null) {
                if (deMethodDeItem.MethodItemId <= 0) {
                    // Draws from the definition counter, which is separate from the bill counter.
                    deMethodDeItem.MethodItemId = GetNextDeMethodItemId();
                }
                else {
                    // A loaded item's Id is kept; the counter goes on after it.
                    lock (this) {
                        // Example: with the counter at 4, an item arriving with 9 sets the counter
                        // to 9 and the next drawn id is 10; an item arriving with 2 leaves it at
                        // 4.
                        deMethodItemId = Math.Max(deMethodItemId, deMethodDeItem.MethodItemId);
                    }
                }
                // Only one norm item is kept per definition method, and later ones for the same
                // MethodItemId are ignored.
                if (!deMethodDeItemMap.ContainsKey(deMethodDeItem.MethodItemId)) {
                    deMethodDeItemMap[deMethodDeItem.MethodItemId] = deMethodDeItem;
                }
            }
        }

        /// <summary>
        /// 删除定额工作方法模板
        /// </summary>
        /// <param name="componentType">构件类型</param> 
        /// <param name="propType">表达式类型</param> 
        /// <param name="ignoreChilds">是否忽略子表记录</param> 
        public void RemoveDeMethodTemplate(ComponentType componentType, string propType, bool ignoreChilds) {
            IList<DeMethodTemplate> methodTemplates =
                deMethodTemplateMap.ContainsKey(componentType) ? deMethodTemplateMap[componentType] : null;
            if (methodTemplates != null) {
                // Removes every matching template. Only deMethodDeItemMap holds children of
                // definition templates, so it is the only map cleaned when ignoreChilds is false.
                IList<DeMethodTemplate> templatesRemove = methodTemplates.Where(m => m.PropType.Equals(propType)).ToList();
                foreach (var template in templatesRemove) {
                    methodTemplates.Remove(template);
                    if (!ignoreChilds) {
                        foreach (int id in template.Ids) deMethodDeItemMap.Remove(id);
                    }
                }
            }
        }

        /// <summary>
        /// 删除定额工作方法模板
        /// </summary>
        /// <param name="deMethodTemplate">定额工作方法模板</param> 
        public void RemoveDeMethodTemplate(DeMethodTemplate deMethodTemplate) {
            if (deMethodTemplate != null) {
                ComponentType componentType = ComponentTypeOf(deMethodTemplate);
                // As for bill templates, an unknown type removes from a throwaway list, and the
                // norm items under Ids are removed either way.
                IList<DeMethodTemplate> methodTemplates =
                    deMethodTemplateMap.ContainsKey(componentType) ? deMethodTemplateMap[componentType] : new List<DeMethodTemplate>();
                methodTemplates.Remove(deMethodTemplate);
                foreach (int id in deMethodTemplate.Ids) deMethodDeItemMap.Remove(id);
            }
        }

        /// <summary>
        /// 向上移动定额工作方法
        /// </summary>
        /// <param name="deMethodTemplate">工作方法</param>
        public void MoveUpDeMethodTemplate(DeMethodTemplate deMethodTemplate) {
            if (deMethodTemplate != null) {
                ComponentType componentType = ComponentTypeOf(deMethodTemplate);
                IList<DeMethodTemplate> methodTemplates =
                    deMethodTemplateMap.ContainsKey(componentType) ? deMethodTemplateMap[componentType] : null;
                if (methodTemplates != null) {
                    // Works like the bill move-up on a sorted copy whose elements are the stored
                    // templates, but definition templates have no features to renumber.
                    methodTemplates = methodTemplates.OrderBy(m => m.Sorting).ToList();
                    for (int index = 0; index < methodTemplates.Count; index++) {
                        DeMethodTemplate template = methodTemplates[index];
                        if (template.PropType.Equals(deMethodTemplate.PropType) && index > 0) {
                            DeMethodTemplate preTemplate = methodTemplates[index - 1];

                            int nValue = template.Sorting;
                            template.Sorting = preTemplate.Sorting;
                            preTemplate.Sorting = nValue;

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 向下移动定额工作方法
        /// </summary>
        /// <param name="deMethodTemplate">工作方法</param>
        public void MoveDownDeMethodTemplate(DeMethodTemplate deMethodTemplate) {
            if (deMethodTemplate != null) {
                ComponentType componentType = ComponentTypeOf(deMethodTemplate);
                IList<DeMethodTemplate> methodTemplates =
                    deMethodTemplateMap.ContainsKey(componentType) ? deMethodTemplateMap[componentType] : null;
                if (methodTemplates != null) {
                    methodTemplates = methodTemplates.OrderBy(m => m.Sorting).ToList();
                    for (int index = 0; index < methodTemplates.Count; index++) {
                        DeMethodTemplate template = methodTemplates[index];
                        // The first match that is not in last place swaps Sorting with the next
                        // template; a match in last place is skipped.
                        if (template.PropType.Equals(deMethodTemplate.PropType) && index < methodTemplates.Count - 1) {
                            DeMethodTemplate nextTemplate = methodTemplates[index + 1];

                            int nValue = template.Sorting;
                            template.Sorting = nextTemplate.Sorting;
                            nextTemplate.Sorting = nValue;

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 删除定额工作方法定额项
        /// </summary>
        /// <param name="deMethodDeItem">定额工作方法定额项</param> 
        public void RemoveDeMethodDeItem(DeMethodDeItem deMethodDeItem) {
            if (deMethodDeItem != null) {
                // Removing goes by MethodItemId, so any norm item stored under that method is dropped,
                // even if it is not the one passed in.
                deMethodDeItemMap.Remove(deMethodDeItem.MethodItemId);
            }
        }

        /// <summary>
        /// 获取下一个模板项ID (线程安全)
        /// </summary>
        /// <param name="mode"> 模式</param>
        public int GetNextMethodItemId(Mode mode) {
            // Mode.Qd draws from the bill counter, and any other Mode draws from the definition
            // counter.
            return GetNextMethodItemId(mode == Mode.Qd);
        }

        /// <summary>
        /// 获取下一个模板项ID (线程安全)
        /// </summary>
        /// <param name="mode">是否是清单类型</param>
        public int GetNextMethodItemId(bool mode) {
            // True selects the bill counter and false the definition counter; each draw raises the
            // chosen counter by one.
            return mode ? GetNextQdMethodItemId() : GetNextDeMethodItemId();
        }

        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="mode"> 模式</param>
        public void Clear(bool mode) {
            // True clears all four bill maps and false clears the two definition maps. Neither
            // counter is reset, so ids drawn after a clear continue from the previous values.
            if (mode) {
                qdMethodDeItemMap.Clear();
                qdMethodQdItemMap.Clear();
                qdMethodFeatureMap.Clear();
                qdMethodTemplateMap.Clear();
            } else {
                deMethodTemplateMap.Clear();
                deMethodDeItemMap.Clear();
            }
        }

        /// <summary>
        /// 是否为空
        /// </summary>
        public bool IsEmpty() {
            // Looks only at the template maps, so leftover child entries do not count. A component
            // type whose list was emptied by removals keeps its key, so the store is then not
            // counted as empty.
            return qdMethodTemplateMap.Count == 0 && deMethodTemplateMap.Count == 0;
        }

        /// <summary>
        /// 获取下一个清单模板项ID (线程安全)
        /// </summary>
        public int GetNextQdMethodItemId() {
            // Increments before returning, under the instance lock, so concurrent callers receive
            // distinct ids and the first id is 1.
            lock (this) {
                return ++qdMethodItemId;
            }
        }

        /// <summary>
        /// 获取下一个定额模板项ID (线程安全)
        /// </summary>
        public int GetNextDeMethodItemId() {
            // Same as the bill counter, but it serves only definition norm items.
            lock (this) {
                return ++deMethodItemId;
            }
        }
    }
}
